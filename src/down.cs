using UnityEngine;
using UnityEngine.UI;
public class down : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Sets this object's Text to a fixed label at start. A Text component is required.
        transform.GetComponent<Text>().text = "下一页";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
