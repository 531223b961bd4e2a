/*
 * Handles background music, a coin sound, and a periodic online call on the single<sound_manage>
 * component. init must run first to add the two AudioSources; until it has, play_music and
 * stop_music return early. netinit schedules timer, which calls HttpWork.instance.online while
 * PersonMessage.scee is 2 or 3, and stopnetinit cancels it. Start sets up the BuglyAgent exception
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_manage : single<sound_manage>
{
    AudioSource music_start;
    AudioSource coin_music;

    

    public AudioClip clip;
    int number;
    private void Start () {
        BuglyAgent.ConfigDebugMode(true);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();
        
    }
    public void stopnetinit () {
        // CancelInvoke without a name cancels every pending Invoke on this component, timer
        // included.
        CancelInvoke();
    }
    public void netinit () {
        // Pings every 5 seconds, with the first one after 5 seconds, in place of any ping already
        // running.
        CancelInvoke("timer");
        InvokeRepeating("timer", 5f, 5f);
        GL.Clear(false, true, Color.black);

        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");

        // Enable the exception hander.
        BuglyAgent.EnableExceptionHandler();

    }
    public void timer () {
        Debug.Log("222");
        GL.Clear(false, true, Color.black);
        Debug.Log("PersonMessage.Instance.scee:" + Singleton<PersonMessage>.Instance.scee);
        if (Singleton<PersonMessage>.Instance.scee == 2 || Singleton<PersonMessage>.Instance.scee == 3) {
            HttpWork.instance.online();
        }

    }
    public void init () {
        music_start = gameObject.AddComponent<AudioSource> ();
        coin_music = gameObject.AddComponent<AudioSource> ();
    }
    public void play_music () {
        if (music_start == null) {
            return;
        }
        // Loads bgm_boss through the resource_manager cache and restarts it from the beginning on
        // each call.
        music_start.clip = resource_manager.load_sound("bgm_boss");
        music_start.loop = true;
        music_start.Play();
    }
    public void stop_music () {

        // When music_is_play is 0, nothing is stopped. music.isTouch calls this before it stores
        // 0, so the check still passes there.
        int isplay = PlayerPrefs.GetInt("music_is_play", 1);
        if (isplay == 1) {
            if (music_start == null) {
                return;
            }
            AudioClip clip = resource_manager.load_sound("bgm_boss");
            music_start.clip = clip;
            music_start.Stop();
        }
    }
    public void add_coin_music () {
        AudioClip clip = resource_manager.load_sound ("choujiang2");
        coin_music.clip = clip;
        coin_music.loop = false;
        coin_music.Play ();
    }
    private void Update () {

    }
}
