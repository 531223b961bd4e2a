using UnityEngine;

public class Start_move : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Removes this object on the first frame the shared flag is true. game_start.Awake also
        // sets it.
        if (game_start.start)
        {
            Destroy(gameObject);
        }
	}

    public void Satrt_move()
    {
        //开始第一个动画
        game_start.start = true;
    }
}
