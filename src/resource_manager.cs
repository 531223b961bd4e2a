/*
 * Loads assets from Resources by folder prefix and caches each one it finds, one cache per folder,
 * so repeat requests return the same object. Each public method picks a folder and its cache and
 * calls load.
 */
using System.Collections.Generic;
using UnityEngine;

public class resource_manager
{
    /// <summary>
    /// While this is false, loads go through Resources.Load. When it is true, load returns null for
    /// anything not already cached.
    /// </summary>
    static bool usingAssetBundle = false;
    const string small_UI = "small_UI/";
    const string move_UI = "move_UI/";
    const string game_UI = "game_UI/";
    const string ipt = "ipt/";
    const string music = "music/";
    static Dictionary<string, Object> small_UI_prefabs_res = new Dictionary<string, Object>();
    static Dictionary<string, Object> move_ui_prefabs_res = new Dictionary<string, Object>();
    static Dictionary<string, Object> game_ui_prefabs_res = new Dictionary<string, Object>();
    static Dictionary<string, Object> ipt_prefabs_res = new Dictionary<string, Object>();
    static Dictionary<string, Object> sound_res = new Dictionary<string, Object>();
    const string sound_root = "music/";


    public static GameObject ipt_prefab(string name)
    {
        return load<GameObject>(ipt_prefabs_res,ipt,name);
    }
    public static GameObject load_prefab(string name)
    {
        return load<GameObject>(small_UI_prefabs_res,small_UI, name);
    }
    public static GameObject load_move_prefab(string name)
    {
        return load<GameObject>(move_ui_prefabs_res,move_UI, name);
    }
    public static GameObject load_game_prefab(string name)
    {
        return load<GameObject>(game_ui_prefabs_res, game_UI, name);
    }
    public static AudioClip load_sound(string name)
    {
        return load<AudioClip>(sound_res, sound_root, name);
    }

    static T load<T>(Dictionary<string, Object> res_set,string path, string name) where T : Object
    {
        // Keys are full paths. For example, load_prefab("add_coin") looks up small_UI/add_coin.
        name = path + name;
        if (res_set.ContainsKey(name))
        {
            return (T)res_set[name];
        }
        if (usingAssetBundle)
        {
        }
        else
        {
            T o = Resources.Load<T>(name);
            // Missing assets are not cached, so each later call tries Resources.Load again and
            // again returns null.
            if (o)
            {
                res_set.Add(name, o);
            }
            return o;
        }
        return null;
    }
}
