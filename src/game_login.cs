/*
 * Drives the login screen: Start restarts the sound_manage network link and subscribes to
 * "loginmessage", whose replies appear in the message text. login checks the fields, stores the
 * credentials in PersonMessage and calls HttpWork.loginNumber, while the static is_touch flag
 * blocks repeat taps for one second. The register, wangjimima and zhucechenggong methods
 * instantiate their panel prefabs as children of this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class game_login : MonoBehaviour
{
    public GameObject zhucexingxi, wangjimima_obj;
    /// <summary>
    /// Static, so every instance shares the same tap lock; timer clears it one second after login.
    /// </summary>
    public static bool is_touch = false;
    public Transform registerobj;
    public GameObject zhucechengongobj;
    public IEnumerator r;
    public Text message;
    public Text logig;
    public InputField username;
    public InputField userpassword;
    public int[] arr = { 1, 2 };
    void Awake()
    {
        GL.Clear(false, true, Color.black);

        Singleton<PersonMessage>.Instance.scee = 1;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    void Start()
    {

        single<sound_manage>.Instance.stopnetinit();
        single<sound_manage>.Instance.netinit();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Singleton<event_manager>.Instance.add_listener("loginmessage", loginmessage);
        // When the is_login flag in PersonMessage is false, the message text shows the
        // network-error prompt asking to log in again.
        if (!Singleton<PersonMessage>.Instance.is_login)
        {
            message.text = "网络异常,请重新登陆";
        }
    }
    public void click()
    {

    }
    void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("loginmessage", loginmessage);
    }
    public void loginmessage(string name, object udata)
    {
        if (message == null)
        {
            return;
        }
        message.text = (string)udata;
        for (var i = 0; i < message.text.Length; i++)
        {
            // A reply containing "功" switches the second label to the logging-in status.
            if (message.text.Contains("功"))
            {
                logig.text = "正在登陆...";
            }
        }

    }
    public void register()
    {
        GameObject my_object = Instantiate(zhucexingxi);
        my_object.SetActive(true);
        // Passing false keeps the prefab's local layout rather than its world position under the
        // new parent.
        my_object.transform.SetParent(gameObject.transform, false);


    }
    public void wangjimima()
    {
        GameObject my_object = Instantiate(wangjimima_obj);
        my_object.SetActive(true);
        my_object.transform.SetParent(gameObject.transform, false);
    }
    public void zhucechenggong()
    {
        GameObject my_object = Instantiate(zhucechengongobj);
        my_object.SetActive(true);
        my_object.transform.SetParent(gameObject.transform, false);
        my_object.AddComponent<dengru>();
    }
    public void login()
    {
        // An empty account or password stops here, before the lock is taken, so no request goes
        // out.
        if (username.text.Length <= 0 || userpassword.text.Length <= 0)
        {
            message.text = "账号或密码不能为空";
            return;
        }
        if (is_touch)
        {
            return;
        }
        is_touch = true;
        Singleton<PersonMessage>.Instance.is_login = true;
        

        Singleton<PersonMessage>.Instance.user_zhaghao = username.text;
        Singleton<PersonMessage>.Instance.user_mima = userpassword.text;
        HttpWork.instance.loginNumber(username.text, userpassword.text);
        Debug.Log(username.text);
        Invoke("timer", 1f);
    }
    public void timer()
    {
        is_touch = false;
    }
    // Update is called once per frame
    void Update()
    {

    }


}
