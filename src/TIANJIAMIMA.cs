using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Withdrawal-password form. It removes itself two seconds after a reply that counts as success.
/// </summary>
public class TIANJIAMIMA : MonoBehaviour
{
    public InputField newPassWord;
    public InputField againWord;
    public Text message;
    // Use this for initialization
    void Start()
    {
        Singleton<event_manager>.Instance.add_listener("AddPassWord", tixianyanzhenma);
    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("AddPassWord", tixianyanzhenma);
    }
    /// <summary>
    /// udata is the reply text and is shown as is. A reply containing "功" or "c" makes is_cash "1",
    /// dispatches "TianJiaTiXianMiMa" and schedules success in 2 s; an empty reply does nothing.
    /// </summary>
    public void tixianyanzhenma(string name, object udata)
    {
        message.text = (string)udata;
        for (int i = 0; i < message.text.Length; i++)
        {
            if (message.text.Contains("功") || message.text.Contains("c"))
            {
                Singleton<PersonMessage>.Instance.is_cash = "1";
                Singleton<event_manager>.Instance.dispatch_event("TianJiaTiXianMiMa", null);
                Invoke("success", 2f);
                return;
            }
        }
    }
    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the delayed close.
    /// </summary>
    public void success()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Both fields must match before anything is sent; the reply comes back through "AddPassWord".
    /// </summary>
    public void changePassWord()
    {
        if (newPassWord.text != againWord.text)
        {
            message.text = "输入密码不一致";
            return;
        }
        HttpWork.instance.AddMima(newPassWord.text);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
