/*
 * Runs a password-reset panel: numberOfYanzhen asks HttpWork for a verification code, and a
 * success reply on "zhaohuimimayanzhen" starts a 60-second resend countdown. passwordChange sends
 * the form through HttpWork.Forget and holds the static is_touch lock until zhucheFail receives
 * the "zhaohuimima" reply, which also closes the panel two seconds after a success. All four
 * listeners are added in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class passwordreturn : MonoBehaviour
{
    public InputField huiYuanMing;
    public InputField phoneNumber;
    public InputField yanZhenMa;
    public InputField newPassword;
    public Text ZHaoHui;
    public Text yanZhen;
    public Text yanZhenButton;
    public Text message;
    /// <summary>
    /// Per-instance lock on the code request, held while the countdown runs.
    /// </summary>
    public bool touch;
    /// <summary>
    /// Static, so the submit lock outlives this panel and is shared with any other instance.
    /// </summary>
    public static bool is_touch = false;
    public int number = 60;
    // Start is called before the first frame update
    void Start()
    {
        Singleton<event_manager>.Instance.add_listener("passwordchange", passwordchange);
        Singleton<event_manager>.Instance.add_listener("zhaohuimima", zhaohuimima);
        Singleton<event_manager>.Instance.add_listener("zhaohuimimayanzhen", zhaohuimimayanzhen);
        // Two handlers share the "zhaohuimima" event; both are removed in OnDestroy.
        Singleton<event_manager>.Instance.add_listener("zhaohuimima", zhucheFail);
    }
    public void zhucheFail(string name, object udata)
    {
        is_touch = false;
        string msg = (string)udata;
        message.text = msg;
        for (int i = 0; i < msg.Length; i++)
        {
            // Replies containing "c" or "功" are treated as success.
            if (msg.Contains("c") || msg.Contains("功"))
            {
                Invoke("success", 2f);
            }
        }

    }
    public void success()
    {
        GameObject.Destroy(gameObject);
    }
    void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("zhaohuimimayanzhen", zhaohuimimayanzhen);
        Singleton<event_manager>.Instance.remove_listener("passwordchange", passwordchange);
        Singleton<event_manager>.Instance.remove_listener("zhaohuimima", zhaohuimima);
        Singleton<event_manager>.Instance.remove_listener("zhaohuimima", zhucheFail);
    }
    public void zhaohuimimayanzhen(string name, object udata)
    {
        if (yanZhen == null)
        {
            return;
        }
        yanZhen.text = (string)udata;
        string msg = (string)udata;
        for (var i = 0; i < msg.Length; i++)
        {
            if (msg.Contains("c") || msg.Contains("功"))
            {
                sendsuccess();
                return;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (ZHaoHui == null)
        {
            return;
        }
        if (is_touch)
        {
            ZHaoHui.text = "正在找回";
        }
        else
        {
            ZHaoHui.text = "找回密码";
        }
    }
    public void zhaohuimima(string name, object udata)
    {
    }
    public void passwordchange(string name, object udata)
    {
        if (message == null)
        {
            return;
        }
        message.text = (string)udata;

    }
    public void numberOfYanzhen()
    {
        if (touch)
        {
            return;
        }
        Debug.Log(phoneNumber.text);
        HttpWork.instance.phoneNumber(phoneNumber.text, "2");
    }
    public void sendsuccess()
    {
        if (touch)
        {
            return;
        }
        touch = true;
        yanZhenButton.text = number.ToString();
        // The first tick comes after one second and then every second; timer stops itself when
        // number reaches zero.
        InvokeRepeating("timer", 1f, 1f);
    }
    public void timer()
    {
        number--;
        yanZhenButton.text = number.ToString();
        // Example: starting at 60, the label reads 59 after one second and reaches zero after
        // sixty ticks; the button then shows the resend text, number returns to 60 and touch is
        // cleared.
        if (number == 0)
        {
            yanZhenButton.text = "重发";
            CancelInvoke("timer");
            number = 60;
            touch = false;
        }
    }
    public void passwordChange()
    {
        if (is_touch)
        {
            return;
        }
        is_touch = true;
        HttpWork.instance.Forget(huiYuanMing.text, phoneNumber.text, yanZhenMa.text, newPassword.text);
    }
    public void shut()
    {
        Debug.Log(111);
        Destroy(gameObject);
    }
}
