using UnityEngine;

/// <summary>
/// Lazily created singleton for plain classes. T needs a public parameterless constructor, and
/// every Instance read returns that same object.
/// </summary>
public abstract class Singleton<T> where T:new()// Singleton模式的类，只可以在一个地方调用
{
    private static T _instance;
    private static object mutex = new object();
    public static T Instance
    {
        get
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both saw null from creating two instances.
            if (_instance == null)
            {
                lock (mutex)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                    }
                }
            }
            return _instance;
        }
    }
}
/// <summary>
/// MonoBehaviour singleton. It reuses an instance already in the scene, or else creates one on a
/// new hidden GameObject.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : Component// 继承MonoBehavior的Singleton类
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;//查找是否已经存在实例对象
                if (_instance == null)
                {
                    GameObject obj = new GameObject();  //创建一个实例对象并挂载该脚本
                    _instance = (T)obj.AddComponent(typeof(T));
                    // HideAndDontSave keeps the created object out of the hierarchy, keeps it out
                    // of saved scenes, and keeps it across scene loads.
                    obj.hideFlags = HideFlags.HideAndDontSave;
                    obj.name = typeof(T).Name;
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// The first Awake claims the slot, unless Instance already found this copy, and survives scene
    /// loads; any later copy destroys its own GameObject. Overrides must call base.Awake.
    /// </summary>
    public virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (_instance == null)
        {
            _instance = this as T;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);  //避免重复创建
        }
    }
}
