/*
 * Main account screen. Awake sets PersonMessage.scee to 2, forces landscape, registers listeners
 * for id, phone and money events and requests the server version. Start fills the texts from
 * cached PersonMessage values when all five checked fields are present, and the event handlers
 * overwrite them as replies arrive. versioninit compares the server version with
 * Application.version and opens the gengxin_yes prefab under Canvas when the server's version is
 * higher.
 */
using UnityEngine;
using UnityEngine.UI;

public class userdata : MonoBehaviour {

    /// <summary>
    /// id
    /// </summary>
    public Text id;
    /// <summary>
    /// 电话
    /// </summary>
    public Text phone;
    /// <summary>
    /// 总额
    /// </summary>
    public Text total_money;
    /// <summary>
    /// 今日金额
    /// </summary>
    public Text today_money;
    /// <summary>
    /// /最低提现额度
    /// </summary>
    public Text min_money;

    /// <summary>
    /// Awake runs before Start, so these listeners are in place before the version request below
    /// and before Start reads the cached values.
    /// </summary>
    private void Awake()
    {
        Singleton<PersonMessage>.Instance.scee = 2;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Singleton<event_manager>.Instance.add_listener("version", versioninit);
        Singleton<event_manager>.Instance.add_listener("person_data_total_money", person_data_total_money);
        // The person_data_user_money event feeds min_money through person_data_day_money.
        Singleton<event_manager>.Instance.add_listener("person_data_user_money", person_data_day_money);
        Singleton<event_manager>.Instance.add_listener("person_data_today_money", person_data_today_money);
        Singleton<event_manager>.Instance.add_listener("person_id", person_id);
        Singleton<event_manager>.Instance.add_listener("person_phone", person_phone);
        HttpWork.instance.version();

    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("version", versioninit);
        Singleton<event_manager>.Instance.remove_listener("person_phone", person_phone);
        Singleton<event_manager>.Instance.remove_listener("person_id", person_id);
        Singleton<event_manager>.Instance.remove_listener("person_data_total_money", person_data_total_money);
        Singleton<event_manager>.Instance.remove_listener("person_data_user_money", person_data_day_money);
        Singleton<event_manager>.Instance.remove_listener("person_data_today_money", person_data_today_money);
    }

    public void person_phone(string name, System.Object udata)
    {
        phone.text = "手机号：" + (string)udata;
    }
    public void person_id(string name, System.Object udata)
    {
        id.text ="用户名："+ (string)udata;
    }
    public void person_data_today_money(string name, System.Object udata)
    {
        // Each money handler returns without writing when its Text field is unassigned.
        if (today_money == null)
        {
            return;
        }
        today_money.text = (string)udata;
    }
    public void person_data_day_money(string name, System.Object udata)
    {
        if (min_money == null)
        {
            return;
        }
        min_money.text = (string)udata;
    }
    public void person_data_total_money(string name, System.Object udata)
    {
        if (total_money == null)
        {
            return;
        }
        total_money.text = (string)udata;
    }
    void Start () {
        // If any of these cached values is null, the fields keep their scene text until the events
        // fill them.
        if (Singleton<PersonMessage>.Instance.username == null ||
            Singleton<PersonMessage>.Instance.phone == null ||
            Singleton<PersonMessage>.Instance.total_money == null ||
            Singleton<PersonMessage>.Instance.money == null ||
            Singleton<PersonMessage>.Instance.cash_min == null)
        {
            return;
        }
        id.text = "用户名：" + Singleton<PersonMessage>.Instance.username;
        phone.text = "手机号：" + Singleton<PersonMessage>.Instance.phone;
        total_money.text = Singleton<PersonMessage>.Instance.amount_money;
        today_money.text = Singleton<PersonMessage>.Instance.money;
        min_money.text = Singleton<PersonMessage>.Instance.total_money;
    }

    //资讯版本更新
    public void versioninit(string obj1, System.Object udata)
    {
        // A version string of length 0 or 1 becomes 1.0.0. System.Version needs at least a major
        // and a minor part and would throw on a string such as "2".
        if (Singleton<VersionMseeage>.Instance.version.Length <= 1)
        {
            Singleton<VersionMseeage>.Instance.version = "1.0.0";
        }
        //服务器传递版本
        print("VersionMseeage.Instance.version:" + Singleton<VersionMseeage>.Instance.version);
        //当前游戏版本
        print("Application.version:" + Application.version);
        System.Version server_version = new System.Version(Singleton<VersionMseeage>.Instance.version);
        System.Version version = new System.Version(Application.version);
        // Example: server 1.2.0 against app 1.1.5 compares as greater, so the update prompt is
        // shown. Equal or older server versions show nothing.
        if (server_version <= version)
        {
        }
        else
        {
            //提示目前不是最新版本
            GameObject show = resource_manager.load_prefab("gengxin_yes");
            GameObject.Instantiate(show, GameObject.Find("Canvas").transform);
        }
    }

    void Update () {
		
	}
}
