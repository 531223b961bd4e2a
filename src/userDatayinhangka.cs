/*
 * Bank card form with an SMS code countdown. numberOfYanzhen requests a code for the entered phone
 * number. When the bankyanzhenxingxi reply contains 收, a 60-second countdown runs on YanZhen and
 * blocks further requests. addBankCard sends the form through HttpWork.account. A messageBack
 * reply marking success removes the form and passes the entered values on through three events.
 */
using UnityEngine;
using UnityEngine.UI;

public class userDatayinhangka : MonoBehaviour {
    public InputField bank_ID;
    public InputField bank_name;
    public InputField peoplename;
    public Text message;
    public InputField phonenumber;

    public InputField code;
    public Text YanZhen;

    public Text YanZhenMessage;

    /// <summary>
    /// True while the countdown runs; sendsuccess and numberOfYanzhen do nothing while it is set.
    /// </summary>
    private bool touch;
    private int number = 60;
    void Start()
    {
        Singleton<event_manager>.Instance.add_listener("messageBack", messageBack);
        Singleton<event_manager>.Instance.add_listener("bankyanzhenxingxi", bankyanzhenxingxi);
    }

    public void bankyanzhenxingxi(string name, System.Object udata)
    {
        if (YanZhenMessage == null)
        {
            return;
        }
        string content = (string)udata;
        YanZhenMessage.text = content;
        // Each pass tests the whole string, so the result is the same as one Contains test. An
        // empty reply starts no countdown.
        for (int i = 0; i < content.Length; i++)
        {
            if (content.Contains("收"))
            {
                
                sendsuccess();
                return;
            }
            else
            {
                continue;
            }
        }
    }
    private void sendsuccess()
    {
        if (touch)
        {
            return;
        }
        touch = true;
        if (YanZhen == null)
        {
            return;
        }
        YanZhen.text = number.ToString();
        // timer first runs one second later and then every second, so the label counts down from
        // 60 and shows 重发 after 60 ticks.
        InvokeRepeating("timer", 1, 1);
    }
    public void timer()
    {
        number = number - 1;
        YanZhen.text = number.ToString();
        if (number == 0)
        {
            YanZhen.text = "重发";
            CancelInvoke("timer");
            // Resetting number and touch lets the next code request start a fresh 60-second
            // countdown.
            number = 60;
            touch = false;
        }
    }



    public void numberOfYanzhen()
    {
        if (touch)
        {
            return;
        }
        HttpWork.instance.phoneNumber(phonenumber.text, "2");
    }

    public void messageBack(string name, System.Object udata)
    {
        message.text = (string)udata;
        if ((string)udata == "success")
        {
            // Destroy takes effect at the end of the frame, so the input fields can still be read
            // for the events dispatched after it.
            Destroy(gameObject);
            Singleton<event_manager>.Instance.dispatch_event("cardNumber", peoplename.text);
            Singleton<event_manager>.Instance.dispatch_event("KaiHuYinHang", bank_ID.text);
            Singleton<event_manager>.Instance.dispatch_event("PeopleName", bank_name.text);
        }
        string content = (string)udata;
        for (int i = 0; i < content.Length; i++)
        {

            if (content.Contains("功") || content.Contains("c"))
            {
                Destroy(gameObject);
                Singleton<event_manager>.Instance.dispatch_event("cardNumber", peoplename.text);
                Singleton<event_manager>.Instance.dispatch_event("KaiHuYinHang", bank_ID.text);
                Singleton<event_manager>.Instance.dispatch_event("PeopleName", bank_name.text);
                Invoke("success",2);
                return;
            }
            else
            {
                continue;
            }
        }
    }

    public void success()
    {
        Destroy(gameObject);
    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("messageBack", messageBack);
        Singleton<event_manager>.Instance.remove_listener("bankyanzhenxingxi", bankyanzhenxingxi);
    }
    public void addBankCard()
    {
        HttpWork.instance.account(peoplename.text, bank_ID.text, "0", bank_name.text, "0", phonenumber.text, code.text);
    }
}
