/*
 * Form for changing the login password with a phone code, built like the withdrawal-password form.
 * YanZhen requests a code, and a loginyanzhenma reply containing "收" starts a 60-second countdown
 * on yanZhenButton. changePassWord sends HttpWork.passwordChange once both password fields match.
 * The wordChange reply is shown, and a success reply closes the form after two seconds; this form
 * changes no shared singleton state.
 */
using UnityEngine;
using UnityEngine.UI;

public class userDataChangeloginPass : MonoBehaviour {
	public InputField phoneNumber;
    public InputField YanZhenMa;
    public InputField newPassWord;
    public InputField againWord;
	public Text message;
	public Text yanzhenY;
    public Text yanZhenButton;
    public bool touch=false;
    private int number = 60;
    // Start is called before the first frame update
    void Start () {
		Singleton<event_manager>.Instance.add_listener("wordChange",wordChange);
		Singleton<event_manager>.Instance.add_listener("phone",phone_Message);
        Singleton<event_manager>.Instance.add_listener("loginyanzhenma",loginyanzhenma);
    }
    public void loginyanzhenma (string name, object udata)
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
        // Here touch is set after the timer starts. Nothing else runs within the call, so the
        // countdown still cannot start twice.
        InvokeRepeating("timer",1.0f,1.0f);
        yanZhenButton.text = number.ToString();
        touch = true;
    }
    //验证码信息
    public void phone_Message(string name,object udata){
        // phone replies go to yanzhenY and never start the countdown.
        yanzhenY.text = (string)udata;
    }
	public void wordChange(string name,object udata)
	{
		message.text = (string)udata;
        int i;
        for (i = 0; i < message.text.Length; i++) {
            // The success test is a substring match, so any reply containing "c" also closes the
            // form.
            if (message.text.Contains ("功")|| message.text.Contains("c")) {
                Invoke("success",2.0f);
                return;
            }
        }
        
	}
    public void success(){
        Destroy(gameObject);
    }
    //获取验证码
    public void YanZhen () {
        if (touch)
            return;

        HttpWork.instance.phoneNumber (phoneNumber.text, "2");
    }

    public void timer () {
        number--;

        yanZhenButton.text = number.ToString ();
        // Clearing touch at 0 lets YanZhen send again, and resetting number makes the next
        // countdown start at 60.
        if (number == 0) {
            touch = false;
            yanZhenButton.text = "重发";
            CancelInvoke ("timer");
            number = 60;
        }
    }
    public void changePassWord()
    {
        if (newPassWord.text != againWord.text) {
            message.text = "输入密码不一致";
            return; 
        }
        HttpWork.instance.passwordChange (phoneNumber.text,YanZhenMa.text,newPassWord.text);
    }
	  void OnDestroy () {
        Singleton<event_manager>.Instance.remove_listener ("wordChange",wordChange);
        Singleton<event_manager>.Instance.remove_listener ("phone",phone_Message);
        Singleton<event_manager>.Instance.remove_listener ("loginyanzhenma",loginyanzhenma);
    }
}
