using UnityEngine;
using UnityEngine.UI;
public class xiaojiantou : MonoBehaviour
{
    public Image localTriangle;
    public bool Expand { get; set; }
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Image assigned in the Inspector with the one on this object.
        localTriangle = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
