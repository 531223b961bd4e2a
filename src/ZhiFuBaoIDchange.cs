/*
 * Form for binding an account by ID and name, confirmed with a phone code. numberOfYanzhen
 * requests a code. A reply event containing "收" starts a 60-second countdown on YanZhen, and touch
 * blocks new requests until the countdown reaches 0. addBankCard submits the form through
 * HttpWork.account. The messageChange reply decides whether the form closes, and on success it
 * passes the entered ID and name on as events.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhiFuBaoIDchange : MonoBehaviour {

    public InputField zhiFuBaoID;
    public InputField zhiFuBaoName;
    public InputField phonenumber;
    public InputField code;
    public Text message;
    public Text YanZhen;
    public Text YanZhenMessage;
    private bool touch = false;
    private int number = 60;
    // Start is called before the first frame update
    void Start () {
        Singleton<event_manager>.Instance.add_listener ("messageChange", messageChange);
        Singleton<event_manager>.Instance.add_listener("zhifubaoidyanzhenxingxi", zhifubaoidyanzhenxingxi);
    }

    public void messageChange (string name, object udata)
    {
        if (message == null)
            return;

        message.text = (string)udata;
        string str = (string)udata;
        int i;
        for (i = 0; i < str.Length; i++) {
            // The loop never changes what is tested: the whole reply is checked for "功" or "c",
            // and an empty reply skips the check.
            if (str.Contains ("功")|| str.Contains("c")) {
                // Destroy takes effect at the end of the frame, so the dispatches below can still
                // read the input fields.
                Destroy (gameObject);
                Singleton<event_manager>.Instance.dispatch_event ("zhiFuBaoId", zhiFuBaoID.text);
                Singleton<event_manager>.Instance.dispatch_event ("zhiFuBaoName", zhiFuBaoName.text);
                Invoke("success",2.0f);
                return;
            }
        }
    }
    public void success(){
        Destroy(gameObject);
    }

    public void zhifubaoidyanzhenxingxi(string name,object udata){
        string str = (string)udata;
        YanZhenMessage.text = (string)udata;
        int i;
        for (i = 0; i < str.Length; i++) {
            if (str.Contains ("收")) {
                sendsuccess ();
                return;
            }
        }
    }
    void sendsuccess()
    {
        // touch stays true until timer finishes, so a second reply cannot start another
        // InvokeRepeating.
        if (touch)
            return;
        touch = true;
        if (YanZhen == null)
            return;
        YanZhen.text = number.ToString ();
        InvokeRepeating ("timer", 1.0f, 1.0f);
    }
    public void timer ()
    {
        // Example: starting at 60, the first call one second later shows 59. The 60th call reaches
        // 0, shows the resend text, stops repeating and resets the counter.
        number--;

        YanZhen.text = number.ToString ();
        if (number == 0) {
            YanZhen.text = "重发";
            CancelInvoke ("timer");
            number=60;
            touch = false;
        }
    }

    // Update is called once per frame
    void Update () {

    }

    public void numberOfYanzhen(){
        if(touch)
            return;

        HttpWork.instance.phoneNumber(phonenumber.text,"2");
    }

    void OnDestroy(){
	Singleton<event_manager>.Instance.remove_listener ("messageChange", messageChange);
	Singleton<event_manager>.Instance.remove_listener ("zhifubaoidyanzhenxingxi", zhifubaoidyanzhenxingxi); 
    }

    public void addBankCard (){
	// Unlike the argument-free call used elsewhere, this one carries the form fields and the phone
	// code.
	HttpWork.instance.account(zhiFuBaoName.text,zhiFuBaoID.text,"1","1","0",phonenumber.text,code.text);
    }
}
