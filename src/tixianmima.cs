/*
 * Submits a withdrawal with the stored amount, the account and the typed password, and shows the
 * reply text from the "tixianmessage" event.
 */
using UnityEngine;
using UnityEngine.UI;

public class tixianmima : MonoBehaviour {

    public Text text;
    public InputField password;
    /// <summary>
    /// Static, so it keeps its value across scene loads; nothing in this class sets it back to
    /// false.
    /// </summary>
    public static bool touch = false;
    // Use this for initialization
    void Start () {
        Singleton<event_manager>.Instance.add_listener("tixianmessage", tixianmessage);
    }

   
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("tixianmessage", tixianmessage);
    }

    public void tixianmessage(string name, object udata)
    {
        text.text = (string)udata;
    }

    public void TiXian()
    {
        // Only the first call goes through while touch stays true, so repeated taps send one
        // request.
        if (touch)
            return;

        touch = true;
        Debug.Log("PersonMessage.Instance.tixianmoney:" + Singleton<PersonMessage>.Instance.tixianmoney);
        Debug.Log("PersonMessage.Instance.account:" + Singleton<PersonMessage>.Instance.account);
        // If the amount still holds the input prompt text, 0 is sent instead.
        if (Singleton<PersonMessage>.Instance.tixianmoney.Contains("输入提现金额"))
        {
            Singleton<PersonMessage>.Instance.tixianmoney = "0";
        }
        Debug.Log(Singleton<PersonMessage>.Instance.tixianmoney);
        Debug.Log(Singleton<PersonMessage>.Instance.account);
        HttpWork.instance.GetMoney(Singleton<PersonMessage>.Instance.tixianmoney, Singleton<PersonMessage>.Instance.account, password.text);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
