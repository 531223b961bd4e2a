/*
 * Walks this object back and forth between lift_obj and right_obj while game_start.start is true,
 * mirroring it at each turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class people_move : MonoBehaviour {

    public Transform lift_obj;
    public Transform right_obj;

    int direction = -1;
    float timeframe;
    public Canvas canvas;
    public int speed = 40;
  // Use this for initialization
	void Start () {
        // Screens narrower than 1000 pixels halve the speed to 20.
        if(Screen.width < 1000)
        {
            speed = 20;
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(!game_start.start)
        {
            return;
        }

        if (transform.position.x <= lift_obj.position.x)
        {
            direction = 1;
            // Flipping the x scale mirrors the sprite to face the new direction.
            transform.localScale = new Vector3(-1,1,1);
        }
        if (transform.position.x >= right_obj.position.x)
        {
            direction = -1;
            transform.localScale = new Vector3(1, 1, 1);
        }

        transform.Translate(new Vector3(speed * Time.deltaTime * direction, 0, 0));
        timeframe += Time.deltaTime;
	}
}
