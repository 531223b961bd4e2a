using UnityEngine;
using UnityEngine.UI;
public class queding : MonoBehaviour {

	// Use this for initialization
    void Start () {
        // Sets a fixed label on this object's Text at start. A Text component is required.
        transform.GetComponent<Text>().text = "确定";
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
