/*
 * Shows the bound bank card and handles phone-code checks for it. Start registers four listeners
 * and calls HttpWork.account. The cardNumber, KaiHuYinHang and PeopleName events fill the three
 * labels, and GetAccountList repeats that request. numberOfYanzhen requests a code, and a
 * bankyanzhenxingxi reply containing "收" starts the same 60-second countdown as the other forms.
 * touch blocks new requests until the countdown ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class userDatayBank : MonoBehaviour {

    public Text card;
    public Text kaihuahang;
    public Text peoplename;
    public InputField phonenumber;
    public InputField code;

    public Text message;

    public Text YanZhen;
    public Text YanZhenMessage;
    private bool touch = false;
    private int number = 60;
    // Start is called before the first frame update
    void Start () {
        Singleton<event_manager>.Instance.add_listener ("cardNumber", cardNumber);
        Singleton<event_manager>.Instance.add_listener ("KaiHuYinHang", KaiHuYinHang);
        Singleton<event_manager>.Instance.add_listener ("PeopleName", PeopleName);
        Singleton<event_manager>.Instance.add_listener("bankyanzhenxingxi",bankyanzhenxingxi);
		HttpWork.instance.account();
    }
    public void bankyanzhenxingxi(string name,object udata){
        // Returns before the cast when the label is gone, so a reply arriving after destruction is
        // ignored.
        if (YanZhenMessage == null)
            return;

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
        // Only the first success reply starts the repeating timer, and later ones return here
        // until the countdown ends.
        if (touch)
            return;
        touch = true;
        if (YanZhen == null)
            return;
        YanZhen.text = number.ToString ();
        InvokeRepeating ("timer", 1.0f, 1.0f);
    }
    public void timer () {
        number--;

        YanZhen.text = number.ToString ();
        if (number == 0) {
            YanZhen.text = "重发";
            CancelInvoke ("timer");
            // Reset together with clearing touch, so the next code request shows a full 60-second
            // countdown.
            number=60;
            touch = false;
        }
    }

	public void numberOfYanzhen(){
        if(touch)
            return;

		HttpWork.instance.phoneNumber(phonenumber.text,"2");
	}

    /// <summary>
    /// Each label handler casts udata to string and ignores the event when its Text is unassigned
    /// or destroyed.
    /// </summary>
    public void cardNumber (string name, object udata) {
        if (card == null)
            return;

        card.text = (string) udata;
    }
    public void KaiHuYinHang (string name, object udata) {
        if (kaihuahang == null)
            return;

        kaihuahang.text = (string) udata;
    }
    public void PeopleName (string name, object udata) {
        if (peoplename == null)
            return;

        peoplename.text = (string) udata;
    }
    public void GetAccountList () {
        HttpWork.instance.account ();
    }

    void OnDestroy () {
        Singleton<event_manager>.Instance.remove_listener ("cardNumber", cardNumber);
        Singleton<event_manager>.Instance.remove_listener ("KaiHuYinHang", KaiHuYinHang);
        Singleton<event_manager>.Instance.remove_listener ("PeopleName", PeopleName);
        Singleton<event_manager>.Instance.remove_listener("bankyanzhenxingxi",bankyanzhenxingxi);
    }

    // Update is called once per frame
    void Update () {

    }
}
