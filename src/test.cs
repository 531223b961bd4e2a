using UnityEngine;

public class test : MonoBehaviour {

    // Use this for initialization
    public frame_anim anim_com;
    public Sprite[] dead_anim;
    public Sprite[] attack_anim;
    public Sprite[] walk_anim;

    void Start () {
        // anims is assigned before play_loop, so the loop plays the walk frames.
        anim_com.anims = walk_anim;
        anim_com.duration = 0.2f;
        anim_com.play_loop();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
