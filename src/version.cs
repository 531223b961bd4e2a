/*
 * Shows the app version and checks it against the server's. Version_isright applies the same
 * short-string fallback as userdata. It then opens gengxin_no under Canvas when the server version
 * is not higher, and gengxin_yes when it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class version : MonoBehaviour {
    public static version _instance;
    /// <summary>
    /// Finds and caches the first version component in the scene on first access.
    /// </summary>
    public static version instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(version)) as version;
            }

            return _instance;
        }
    }
    public Text Version;
    void Start () {
        Version.text = "VERSION:  " + Application.version;
    }

    public void versioncomplt(string version)
    {
    }
    /// <summary>
    /// 目前是否是最新的包
    /// </summary>
    public void Version_isright()
    {
        if (Singleton<VersionMseeage>.Instance.version.Length <= 1)
        {
            Singleton<VersionMseeage>.Instance.version = "1.0.0";
        }
        //当前游戏版本
        print("Application.version:" + Application.version);
        //服务器传递版本
        print("VersionMseeage.Instance.version:" + Singleton<VersionMseeage>.Instance.version);
        System.Version server_version = new System.Version(Singleton<VersionMseeage>.Instance.version);
        System.Version version = new System.Version(Application.version);
        // System.Version compares part by part as numbers, so 1.10.0 counts as newer than 1.9.0.
        if (server_version <= version)
        {
            //提示已经是最新版本
            GameObject show = resource_manager.load_prefab("gengxin_no");
            GameObject.Instantiate(show, GameObject.Find("Canvas").transform);
        }
        else
        {
            //提示目前不是最新版本
            GameObject show = resource_manager.load_prefab("gengxin_yes");
            GameObject.Instantiate(show, GameObject.Find("Canvas").transform);
        }
    }

    void Update () {
		
	}
}
