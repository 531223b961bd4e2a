/*
 * Runs a registration panel. Start subscribes four event_manager handlers, and OnDestroy removes
 * them. registerPeople sends the form fields to HttpWork.instance.registerNumber, and
 * numberOfYanzhen requests a verification code for the phone number. Replies arrive as events: a
 * code reply containing a set character starts a 60-second countdown on the resend button. A
 * failure reply is shown in rigestmessage, and when it contains another set character, the panel
 * closes after 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class register : MonoBehaviour {
    public GameObject zhuchechenggongobj;
    public InputField phoneNumber;
    public InputField yanZhenMa;
    public InputField huiYuanID;
    public InputField peopleName;
    public InputField peopleNumber;
    public InputField tuiJianMa;
    public InputField yaoQingMa;
    public InputField passWord;
    public Text zhuce;
    /// <summary>
    /// This is static, so every panel shares the in-progress flag. registerPeople sets it before
    /// sending, and zhucheFail clears it.
    /// </summary>
    public static bool is_zhuce = false;
    public Text yanzhen;
    public Text yanZhenButton;
    /// <summary>
    /// This is static as well. While a countdown runs, no panel can request another code; timer
    /// clears it at zero, and OnDestroy when the panel goes with its countdown.
    /// </summary>
    static bool touch;
    public Text rigestmessage;
    /// <summary>
    /// Countdown seconds. timer lowers this once per second and resets it to 60 when it reaches
    /// zero.
    /// </summary>
    public int number = 60;
    public void shut () {
        Debug.Log (111);
        Destroy (gameObject);
    }

    // Start is called before the first frame update
    void Start () {
        Singleton<event_manager>.Instance.add_listener ("registersucess", zhuchechenggong);
        Singleton<event_manager>.Instance.add_listener ("registerfail", zhucheFail);
        Singleton<event_manager>.Instance.add_listener ("phone_Message", phone_Message);
        Singleton<event_manager>.Instance.add_listener ("yanzhenxingxi", yanzhenxingxi);

    }
    private void OnDestroy () {
        touch = false;
        Singleton<event_manager>.Instance.remove_listener ("yanzhenxingxi", yanzhenxingxi);
        Singleton<event_manager>.Instance.remove_listener ("registersucess", zhuchechenggong);
        Singleton<event_manager>.Instance.remove_listener ("registerfail", zhucheFail);
        Singleton<event_manager>.Instance.remove_listener ("phone_Message", phone_Message);
    }
    public void yanzhenxingxi (string name, object udata) {

        string yanzhenxixi = (string) udata;
        // Contains checks the whole string, so the loop either calls sendsuccess on its first pass
        // or ends with no effect. An empty reply skips the loop entirely.
        for (int i = 0; i < yanzhenxixi.Length; i++) {
            if (yanzhenxixi.Contains ("收")) {
                sendsuccess ();
                return;
            }
        }
    }
    public void phone_Message (string name, object udata) {
        if (yanzhen == null) {
            return;
        }
        yanzhen.text = (string) udata;
    }
    public void zhucheFail (string name, object udata) {
        is_zhuce = false;
        string zhuchefail = (string) udata;
        rigestmessage.text = zhuchefail;
        for (int i = 0; i < zhuchefail.Length; i++) {
            if (zhuchefail.Contains ("功")) {
                // The close waits 2 seconds, so the reply stays visible in rigestmessage for that
                // time.
                Invoke ("success", 2f);

            }
        }
    }
    public void success () {
        Destroy (gameObject);
    }
    public void zhuchechenggong (string name, object udata) {
        // Places the new object under this panel and keeps its local layout, because
        // worldPositionStays is false.
        GameObject obj = Instantiate (zhuchechenggongobj);       
        obj.SetActive (true);
        obj.transform.SetParent (this.transform, false);
    }
    public void registerPeople () {
        // Ignores repeat taps while a registration request is pending.
        if (is_zhuce) {
            return;
        }
        is_zhuce = true;
        
        HttpWork.instance.registerNumber (phoneNumber.text, yanZhenMa.text, huiYuanID.text, peopleName.text, peopleNumber.text, tuiJianMa.text, yaoQingMa.text, passWord.text);

    }
    public void numberOfYanzhen () {

        if (touch) {
            return;
        }
        yanzhen.GetComponent<CanvasGroup> ().alpha = 1;
        // This only shows the yanzhen text and sends the request. The countdown starts later, when
        // the yanzhenxingxi reply arrives.
        HttpWork.instance.phoneNumber (phoneNumber.text, "2");
    }
    public void sendsuccess () {
        // touch is static, so the method returns if a countdown is already running on any panel.
        if (touch) {
            return;
        }
        touch = true;

        // If the button is missing, touch stays true and no timer will clear it until OnDestroy.
        if (yanZhenButton == null) {
            return;
        }
        yanZhenButton.text = number.ToString ();
        // The button shows 60 at once and the first tick comes after one second. It then shows 59,
        // 58 and so on down to 0. At 0 the button shows the resend label and the countdown state
        // resets.
        InvokeRepeating ("timer", 1, 1);
    }
    public void timer () {

        number = number - 1;

        yanZhenButton.text = number.ToString ();

        if (number == 0) {
            yanZhenButton.text = "重发";
            
            CancelInvoke ("timer");
            number = 60;
            touch = false;
        }
    }
    // Update is called once per frame
    void Update () {

        // Skips the update when the label is not assigned or has been destroyed.
        if (zhuce == null) {
            return;
        }
        if (is_zhuce) {
            zhuce.text = "正在注册";
        } else {
            zhuce.text = "快速注册";
        }
    }
}
