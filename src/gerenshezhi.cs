using UnityEngine;
using UnityEngine.UI;
public class gerenshezhi : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Sets a fixed prompt on this object's Text at start. A Text component is required.
        transform.GetComponent<Text>().text = "请前往个人中心设置账户";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
