/*
 * On Start, sets up the AudioSources in sound_manage. If PersonMessage reports that music is not
 * yet playing, it starts or stops the background music according to the stored music_is_play
 * preference (default 1) and sets HttpWork.instance.is_playing to true.
 */
using UnityEngine;

public class game_musiv : MonoBehaviour
{
    private int music_is_play;
    AudioSource music_volume;
    bool is_playing;
    // Start is called before the first frame update
    void Start()
    {
        // init has to run before play_music, which returns early while its AudioSource is null.
        single<sound_manage>.Instance.init();
        music_is_play = PlayerPrefs.GetInt("music_is_play", 1);



          if  (music_is_play == 0 && Singleton<PersonMessage>.Instance.is_playing == false ) {
            HttpWork.instance.is_playing = true;
            single<sound_manage>.Instance.stop_music();
            return;

          }
          if (  music_is_play == 1 && Singleton<PersonMessage>.Instance.is_playing == false) {
            Debug.Log(222);
            HttpWork.instance.is_playing = true;
            single<sound_manage>.Instance.play_music(); 
              return; 
          }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
     
}
