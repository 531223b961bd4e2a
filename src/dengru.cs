using UnityEngine;
using UnityEngine.UI;


public class dengru : MonoBehaviour {

    // Use this for initialization
    void Start () {

        transform.GetComponent<Button>().onClick.AddListener(change);
    }

    void change()
    {
        // Clicking the button removes its own object and does nothing else.
        Destroy(gameObject);

    }

    // Update is called once per frame
    void Update () {
		
	}
}
