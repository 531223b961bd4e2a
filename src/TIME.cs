using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class TIME : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every instance. Nothing in this class sets it.
    /// </summary>
    public static string time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
