/*
 * Drives a music on/off switch. Start shows either the start object or the stop object from the
 * stored music_is_play preference. isTouch flips the state, plays or stops music through
 * sound_manage, and stores the new value.
 */
using UnityEngine;
using UnityEngine.UI;
public class music : MonoBehaviour
{
    
    public static music _instance;
    public GameObject music_start;
    public GameObject music_stop;
    bool is_touch;
    private int music_is_play;
    AudioSource music_volume;
    /// <summary>
    /// Finds the first music component in the scene on first use, and stays null if none exists.
    /// </summary>
    public static music instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(music)) as music;
            }
            return _instance;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
       
        music_is_play = PlayerPrefs.GetInt ("music_is_play", 1);
        // A stored value other than 0 or 1 leaves both objects as they are and is_touch false.
        if(music_is_play == 1)
        {
            music_stop.SetActive (false);
            music_start.SetActive (true);
            is_touch = true;
        }
        else if (music_is_play == 0) {
            music_stop.SetActive(true);
            music_start.SetActive (false);
            is_touch = false;
        }



    }
    public void isTouch() {
        Debug.Log(11);
        if (is_touch)
        {
            is_touch = false;
            music_stop.SetActive(true);
            music_start.SetActive(false);
            // stop_music reads music_is_play before the next line sets it to 0, so it still sees 1
            // and stops the clip.
            single<sound_manage>.Instance.stop_music();
            PlayerPrefs.SetInt("music_is_play",0);
            return;
           
        }
        else {
            is_touch = true;
            single<sound_manage>.Instance.play_music();
            music_stop.SetActive(false);
            music_start.SetActive(true);
            PlayerPrefs.SetInt("music_is_play",1);
            return;
        }
    }
    // Update is called once per frame
    void Update()
    {
       
    }
}
