/*
 * Personal-center screen. It shows the username and phone from PersonMessage, relabels the
 * withdrawal-password button when a TianJiaTiXianMiMa event arrives, and logs the user out. Name
 * and phone are read right after getUserInfo is requested, so they show whatever PersonMessage
 * holds at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class gerenzhongxin : MonoBehaviour {

    public Text ID;
    public Text Phone;
    public Text isFirst;



    public static bool isback;

    // Start is called before the first frame update
    void Start () {

        isback = true;
        Singleton<event_manager>.Instance.add_listener ("TianJiaTiXianMiMa", TianJiaTiXianMiMa);
        HttpWork.instance.getUserInfo ();

        ID.text = "用户名：" + Singleton<PersonMessage>.Instance.username;
        Phone.text = "手机号：" + Singleton<PersonMessage>.Instance.phone;
    }
    void OnDestroy ()
    {
        Singleton<event_manager>.Instance.remove_listener ("TianJiaTiXianMiMa", TianJiaTiXianMiMa);
    }
    public void TianJiaTiXianMiMa (string name, object udata)
    {
        // A null is_cash leaves the label unchanged. A "0" anywhere in it selects the add label,
        // and anything else selects the change label.
        if (Singleton<PersonMessage>.Instance.is_cash == null)
            return;
        if (Singleton<PersonMessage>.Instance.is_cash.Contains ("0"))
            isFirst.text = "添加提现密码";
        else
            isFirst.text = "修改提现密码";
    }
    public void exitLogin () {
        // Logout resets the login flag, both screens' isback flags and the bound-account state in
        // the shared singletons, then loads the login scene.
        PlayerPrefs.SetInt ("is_login", 0);//改变关键信息
        TiXian.isback = false;
        isback = false;
        message.gaming=false;
        Singleton<PersonMessage>.Instance.type = null;

        Singleton<BankMessage>.Instance.is_bank = false;
        Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao = false;
        Singleton<ZhiFuBaoMessage>.Instance.user_id = null;
        Singleton<BankMessage>.Instance.user_id = null;
        HttpWork.instance.loginOut ();

        UnityEngine.SceneManagement.SceneManager.LoadScene ("game_login");
        single<sound_manage>.Instance.stop_music ();
        Singleton<PersonMessage>.Instance.is_playing = false;
    }

    // Update is called once per frame
    void Update () {

    }
}
