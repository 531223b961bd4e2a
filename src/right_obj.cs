/*
 * Moves this marker when a "right_position" event arrives, to x equal to the payload times 120.
 */
using UnityEngine;

public class right_obj : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Singleton<event_manager>.Instance.add_listener("right_position", right_position);
	}

    public void right_position(string name , object udata)
    {
        // The payload must be a boxed int: 5 places the marker at x 600.
        transform.GetComponent<RectTransform>().position = new Vector2((int)udata * 120, transform.position.y);
    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("right_position", right_position);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
