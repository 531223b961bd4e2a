using UnityEngine;
using UnityEngine.UI;
public class tuiduishouyi1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Sets a fixed label on this object's Text at start. A Text component is required.
        transform.GetComponent<Text>().text = "团队收益";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
