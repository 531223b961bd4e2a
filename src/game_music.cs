using UnityEngine;

public class game_music : MonoBehaviour
{
    public GameObject music_start;
    public GameObject music_start_button;
    bool is_touch;
    // Start is called before the first frame update
    void Start()
    {
       



    }
    /// <summary>
    /// Flips the flag: both objects are shown when it becomes true and hidden otherwise. It starts
    /// false, so the first tap shows them.
    /// </summary>
    public void touch() {
        if (!is_touch) {
            is_touch = true;
        }
        else {
            is_touch = false;
        }
        
        if (is_touch) {
            music_start.SetActive(true);
            music_start_button.SetActive (true);
            return;
        }
        music_start.SetActive(false);
        music_start_button.SetActive (false);
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
