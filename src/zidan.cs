using UnityEngine;

public class zidan : MonoBehaviour {
    float number;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (!game_start.start)
        {
            transform.GetComponent<Rigidbody2D>().isKinematic = false;
        }
        number += Time.deltaTime;
        if(number >= 10)
        {
               Destroy(gameObject);
        }
        // Velocity is reset every frame, so the object always falls at 250 and is destroyed after
        // 10 seconds.
        transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -250);
    }
}
