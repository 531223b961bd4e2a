using UnityEngine;
using System.Runtime;
/// <summary>
/// Component singleton. It reuses an instance already in the scene, or creates an object named
/// after T on first access.
/// </summary>
public class single<T>:MonoBehaviour where T:Component {

    private static T _instance;
    
    public static T Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    GameObject obj = new GameObject();
                    _instance = (T)obj.AddComponent(typeof(T));
                    // DontSave keeps the created object out of saved scenes.
                    obj.hideFlags = HideFlags.DontSave;
                    obj.name = typeof(T).Name;
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// The first instance survives scene loads, also when Instance found it before this Awake. A
    /// later copy destroys its whole GameObject, not just this component.
    /// </summary>
    public virtual void Awake() {
        DontDestroyOnLoad(gameObject);
        if (_instance == null) {
            _instance = this as T;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }
}
