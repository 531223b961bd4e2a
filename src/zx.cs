using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Game-screen entry. It sets scee to 2 and locks the screen to landscape.
/// </summary>
public class zx : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Singleton<PersonMessage>.Instance.scee = 2;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Debug.Log(Singleton<PersonMessage>.Instance.user_zhaghao);
        // Logs in again with the username and password saved in PlayerPrefs under login_username
        // and login_password.
        HttpWork.instance.loginNumber(PlayerPrefs.GetString("login_username"), PlayerPrefs.GetString("login_password"));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
