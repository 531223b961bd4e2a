using UnityEngine;
using UnityEngine.UI;
public class goggao : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Reads PersonMessage.title once at start, so later changes to title are not shown.
        transform.GetComponent<Text>().text = Singleton<PersonMessage>.Instance.title;
	}
    public void click()
    {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
