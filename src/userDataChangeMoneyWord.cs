/*
 * Form for setting or changing the withdrawal password with a phone code. YanZhen requests a code,
 * and a tixianyanzhenma reply containing "收" starts a 60-second countdown on yANZHen while touch
 * blocks further requests. changePassWord sends the phone, code and new password once both
 * password fields match. The moneywordChange reply is shown, and on success it marks the password
 * as set for the other screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class userDataChangeMoneyWord : MonoBehaviour {

    public InputField phoneNumber;
    public InputField YanZhenMa;
    public InputField newPassWord;
    public InputField againWord;
    public Text message;
    public Text yANZHen;
    public Text yanZhenMessage;
    /// <summary>
    /// True while the countdown runs. It is public, so it can also be set from the Inspector.
    /// </summary>
    public bool touch = false;
    private int number = 60;
    // Start is called before the first frame update
    void Start () {
        Singleton<event_manager>.Instance.add_listener ("moneywordChange", wordChange);
        Singleton<event_manager>.Instance.add_listener ("yanzhenma", yanzhenma);
        Singleton<event_manager>.Instance.add_listener("tixianyanzhenma", tixianyanzhenma);
    }
    public void tixianyanzhenma (string name, object udata)
    {
        string str = (string)udata;
        int i;
        for (i = 0; i < str.Length; i++) {
            if (str.Contains ("收")) {
                sendsuccess ();
                return;
            }
        }
    }
    public void sendsuccess()
    {
        if (touch)
            return;
        touch = true;
        if (yANZHen == null)
            return;
        // The counter shows at once, and timer then lowers it once per second, starting one second
        // later.
        yANZHen.text = number.ToString ();
        InvokeRepeating ("timer", 1.0f, 1.0f);
    }
    void OnDestroy () {
        Singleton<event_manager>.Instance.remove_listener ("tixianyanzhenma", tixianyanzhenma);
        Singleton<event_manager>.Instance.remove_listener ("moneywordChange", wordChange);
        Singleton<event_manager>.Instance.remove_listener ("yanzhenma", yanzhenma);
    }

    public void yanzhenma (string name, object udata) {
        // Shows the code-request reply without starting the countdown.
        yanZhenMessage.text = (string) udata;
    }
    public void wordChange (string name, object udata) {
        message.text = (string) udata;
        int i;
        for (i = 0; i < message.text.Length; i++) {
            // Success replies contain "功" or "c": the password counts as set, gerenzhongxin is asked
            // to relabel, and the screen closes two seconds later.
            if (message.text.Contains ("功")|| message.text.Contains("c")) {
                // TiXian.GetMoney and gerenzhongxin test is_cash for "0", so "1" takes both
                // screens off the add-password path.
                Singleton<PersonMessage>.Instance.is_cash = "1";
                Singleton<event_manager>.Instance.dispatch_event ("TianJiaTiXianMiMa", null);
                Invoke("success",2.0f);
                return;
            }
        }

    }
    public void success(){
        Destroy(gameObject);
    }
    public void YanZhen () {
        if (touch)
            return;

        HttpWork.instance.phoneNumber (phoneNumber.text, "2");
    }
    /// <summary>
    /// Counts 60 down to 0, then shows the resend text, stops repeating and clears touch so YanZhen
    /// works again.
    /// </summary>
    public void timer () {
        number--;

        yANZHen.text = number.ToString ();
        if (number == 0) {
            yANZHen.text = "重发";
            CancelInvoke ("timer");
            number = 60;
            touch = false;
        }
    }
    public void changePassWord () {
        // Only equality is checked, so two empty fields that match pass and are sent.
        if (newPassWord.text != againWord.text) {
            message.text = "输入密码不一致";
            return;
        }
        //修改提现密码
        HttpWork.instance.moneyPasswordChange (phoneNumber.text, YanZhenMa.text, newPassWord.text);
    }
}
