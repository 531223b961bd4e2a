/*
 * Picks the first scene from the saved is_login preference: a value of 1 waits half a second,
 * loads zx and calls sound_manage netinit, and any other value loads game_login.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class login_start : MonoBehaviour
{
    void Awake()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // GetInt returns 0 when the key is missing.
        int is_login = PlayerPrefs.GetInt("is_login");
        if (is_login == 1)
        {
            GL.Clear(false, true, Color.black);
            Invoke("timer", 0.5f);
        }
        else
        {
            SceneManager.LoadScene("game_login");
        }
    }
    public void timer()
    {
        SceneManager.LoadScene("zx");
        single<sound_manage>.Instance.netinit();
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

}
