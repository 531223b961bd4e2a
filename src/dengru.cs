using UnityEngine;
using UnityEngine.UI;


public class dengru : MonoBehaviour {

    // Use this for initialization
    void Start () {

        transform.GetComponent<Button>().onClick.AddListener(change);
    }

    void change()
    {
       

    }

    // Update is called once per frame
    void Update () {
		
	}
}
