using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frame animation: shows the sprites of anims in turn on this object's Image, one every duration
/// seconds, looping once play_loop is called.
/// </summary>
public class frame_anim : MonoBehaviour {
    public Sprite[] anims;
    public float duration = 0.1f;
    bool is_playing;
    int frame_index;
    float passed_time;
    Image img;

    void Awake () {
        img = GetComponent<Image>();
    }

    public void play_loop () {
        is_playing = true;
        frame_index = 0;
        passed_time = 0;
        img.sprite = anims[0];
    }

    // Update is called once per frame
    void Update () {
        if (!is_playing) {
            return;
        }
        passed_time += Time.deltaTime;
        if (passed_time < duration) {
            return;
        }
        passed_time -= duration;
        frame_index = (frame_index + 1) % anims.Length;
        img.sprite = anims[frame_index];
    }
}
