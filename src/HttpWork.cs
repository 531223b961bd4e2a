/*
 * Sends the app's account, wallet, team, advertisement and message requests to one HTTP API
 * through Unity coroutines, and turns each JSON reply into shared singleton state and named
 * events. Each public method builds a query string or WWWForm and starts a private coroutine. The
 * coroutine adds a bearer header from Singleton<game_ui>.Instance.token (except login, register,
 * SMS and forgot-password), waits on the WWW request and parses the reply with JsonUtility. On a
 * transport error most coroutines still parse the error body and, on status 401, show the
 * "game_out" prefab and stop play. On success they fill PersonMessage, BankMessage,
 * ZhiFuBaoMessage or VersionMseeage and dispatch events. A successful login stores the token first
 * and then chains getUserInfo, recommend, advertisement and account, so the later requests depend
 * on that order.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Derives from MonoBehaviour so it can run the request coroutines. Those coroutines belong to this
/// component, so disabling or destroying its GameObject stops any request still in flight.
/// </summary>
public class HttpWork : MonoBehaviour
{


  
    /// <summary>
    /// Every endpoint field below is built by joining a path onto this base when the object is
    /// created, so changing it moves all requests at once.
    /// </summary>
    private const string url = "http://api.service.example";     //当前服务器地址
    public bool is_playing = false;                  //是否开始播放
    /// <summary>
    /// Cached by loginNumber so that sendLogin, which runs later, can write the credentials into
    /// PlayerPrefs once the reply reports success. If loginNumber is called twice before the first
    /// reply arrives, both replies save the values of the second call.
    /// </summary>
    string username;                                 //获得用户名
    string password;                                 //获得密码 
    /// <summary>
    /// Index of the next advertisement that Advertisementimg announces. It advances by one per
    /// successful reply and returns to 0 once it reaches the length of the returned list.
    /// </summary>
    int number;                                      //循环计数器


    #region 地址
    /// <summary>
    /// Used by phoneNumber through SendPost; the reply is broadcast to every verification-code
    /// listener.
    /// </summary>
    private string phone_url = url + "/api/send-sms";       //获取短信验证码地址
    private string register_url = url + "/api/register";   //用户注册地址
    private string login_url = url + "/api/login";        //用户登录地址
    private string usermessage_url = url + "/api/user-info"; //用户基本信息
    private string massageReturn_url = url + "/api/feedback-add";  //意见反馈
    private string message_url = url + "/api/feedback";            //意见反馈列表
    private string version_url = url + "/api/version";              //版本更新
    /// <summary>
    /// Same path as fund_url; Recommend tells the two apart by adding type=2 to the query.
    /// </summary>
    private string recommend_url = url + "/api/fund-details";   //推荐记录
    /// <summary>
    /// Shared by three coroutines. Advertisement and Advertisementimg send a GET because they pass
    /// null post data. moneytoperson sends a POST because it passes form data.
    /// </summary>
    private string advertisement_url = url + "/api/ad";           //广告
    private string password_change_url = url + "/api/modify/password";  //用户密码修改
    private string money_password_change_url = url + "/api/modify/cash-out-password"; //取款密码修改
    private string account_url = url + "/api/account";        //交易账户信息
    private string article_url = url + "/api/article";        //关于文章
    private string notice_url = url + "/api/notice";        //系统消息
    private string getmoney_url = url + "/api/cash";        //用户提现
    private string forget_url = url + "/api/forget-password";      //用户忘记密码
    /// <summary>
    /// Requested with type=1 by AdmmentMoney and with no type by getadmoney, so the same endpoint
    /// yields both lists.
    /// </summary>
    private string fund_url = url + "/api/fund-details";          //资金明细
    private string team_list_url = url + "/api/team";       //团队成员
    private string team_money_url = url + "/api/team/details"; //团队收益
    /// <summary>
    /// Used by both loginOut and jiechu, which send identical requests.
    /// </summary>
    private string loginout = url + "/api/logout";   //退出身份
    private string add_mima_url = url + "/api/save-cash-out-password"; //添加取现密码
    /// <summary>
    /// The query string is already part of this address, so online passes it through unchanged.
    /// </summary>
    private string online_url = url + "/api/is_online?is_online=1";  //验证是否是登录型号
    #endregion

    //单例模式
    public static HttpWork _instance;
    /// <summary>
    /// Looked up lazily with FindObjectOfType and cached in _instance. Unity's overloaded null
    /// check treats a destroyed component as null, so the lookup runs again after the cached object
    /// is destroyed. If no HttpWork exists in the loaded scenes, this returns null and the chained
    /// calls below such as instance.account() throw.
    /// </summary>
    public static HttpWork instance
    {
        get
        {
            if (_instance == null)
            {

                _instance = FindObjectOfType(typeof(HttpWork)) as HttpWork;



            }
            return _instance;
        }

    }

    void Start()
    {

    }

    void OnDestroy()
    {

    }

    public void online()
    {

        // The method name is overloaded. This call picks the IEnumerator overload because it takes
        // a string argument.
        StartCoroutine(online(online_url));

    }

    /// <summary>
    /// Acts only when the request fails. The error body is parsed into online_obj, and any reaction
    /// happens only while PersonMessage.scee is 2 or 3. Status 401 shows "game_out". Any other
    /// status marks the user logged out, shows "net_out" and sends a fixed text on "loginmessage".
    /// A successful reply is not read at all.
    /// </summary>
    IEnumerator online(string url)
    {

        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        // Passing null as post data makes WWW issue a GET that carries the Authorization header.
        WWW www = new WWW(url, null, header);

        // Suspends this coroutine until the request finishes; the code after it runs on a later
        // frame.
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            Debug.Log(www.error);
            online_obj obj = new online_obj();
            // FromJsonOverwrite only sets the fields present in the body. Any other field keeps
            // the value from the freshly constructed object, so an unexpected body leaves status
            // at its default and falls into the non-401 branch.
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (Singleton<PersonMessage>.Instance.scee == 2 || Singleton<PersonMessage>.Instance.scee == 3)
            {
                if (obj.status == 401)
                {
                    Singleton<PersonMessage>.Instance.out_message = obj.message;
                    GameObject prefab = resource_manager.load_prefab("game_out");
                    GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                    // Network sound is stopped and game_start.start is cleared together with the
                    // popup. The same three steps repeat in every 401 handler in this class.
                    single<sound_manage>.Instance.stopnetinit();
                    game_start.start = false;
                }
                else
                {
                    Singleton<PersonMessage>.Instance.is_login = false;
                    Singleton<PersonMessage>.Instance.out_message = obj.message;
                    GameObject prefab = resource_manager.load_prefab("net_out");
                    GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                    game_start.start = false;
                    Singleton<event_manager>.Instance.dispatch_event("loginmessage", "网络中断,请重新登陆");
                }
            }

        }



    }

    /// <summary>
    /// 添加取现密码
    /// </summary>
    /// <param name="mima"></param>
    public void AddMima(string mima)
    {

        WWWForm wForm = new WWWForm();
        wForm.AddField("cash_out_password", mima);
        StartCoroutine(add_mima(add_mima_url, wForm));

    }

    /// <summary>
    /// The 401 check appears twice. In the error branch it shows the "game_out" popup. In a
    /// successful reply it switches to the login scene. Either way, a successful reply still ends
    /// by dispatching "AddPassWord" with the server message.
    /// </summary>
    IEnumerator add_mima(string url, WWWForm mima)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, mima.data, header);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            // bank_obj is used here only to read status and message out of the error body. The
            // same pattern recurs in most error branches below.
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }
        }
        else
        {
            Debug.Log(www.text);
            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                // SceneManager.LoadScene takes effect on the next frame, so the two dispatches
                // after it still reach listeners in the current scene.
                SceneManager.LoadScene("game_login");
                Singleton<event_manager>.Instance.dispatch_event("loginmessage", obj.message);

            }
            Singleton<event_manager>.Instance.dispatch_event("AddPassWord", obj.message);
        }



    }
    /// <summary>
    /// 请求成员列表
    /// </summary>
    public void teamList(string page)
    {

        StartCoroutine(team_List(team_list_url, page));

    }

    /// <summary>
    /// The page string is appended to the query exactly as given. For example, "3" requests
    /// url?page=3.
    /// </summary>
    IEnumerator team_List(string url, string page)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url + "?" + "page=" + page, null, header);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;

            }
        }
        else
        {
            Debug.Log(www.text);
            team_list obj = new team_list();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // Listeners of "tuanduicontent" receive the whole parsed team_list object, not only
            // its data.
            Singleton<event_manager>.Instance.dispatch_event("tuanduicontent", obj);
        }



    }

    /// <summary>
    /// 团队收益
    /// </summary>
    /// <param name="page"></param>
    public void team_money(string page)
    {
        StartCoroutine(teamMoney(team_money_url, page));
    }
    /// <summary>
    /// Mirrors team_List but reads team_money and dispatches "tuanduishouyi".
    /// </summary>
    IEnumerator teamMoney(string url, string page)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url + "?" + "page=" + page, null, header);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;

            }

        }
        else
        {
            Debug.Log(www.text);
            team_money obj = new team_money();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Singleton<event_manager>.Instance.dispatch_event("tuanduishouyi", obj);
        }


    }
    /// <summary>
    /// 注册
    /// </summary>
    public void regist()
    {



    }
    /// <summary>
    /// 退出身份
    /// </summary>
    public void loginOut()
    {
        StartCoroutine(loginOut(loginout));
    }
    /// <summary>
    /// 解除身份
    /// </summary>
    public void jiechu()
    {
        // Starts the same request as loginOut, so the server cannot tell the two calls apart.
        StartCoroutine(loginOut(loginout));
    }

    /// <summary>
    /// Only logs the outcome. No local token, PlayerPrefs entry or singleton is cleared here.
    /// </summary>
    IEnumerator loginOut(string url)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);

        WWW www = new WWW(url, null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            Debug.Log(www.text);




        }
    }
    /// <summary>
    /// 广告赚钱
    /// </summary>
    /// <param name="ad_id">广告Id</param>
    /// <param name="money">费用</param>
    public void MoneyToPerson(string ad_id, string money)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("ad_id", ad_id);
        wForm.AddField("money", money);
        // Posts the ad id and amount to the advertisement address; moneytoperson reads the reply.
        StartCoroutine(moneytoperson(advertisement_url, wForm));


    }

    /// <summary>
    /// The outcome is reported only through PersonMessage.today_most_money; no event is dispatched.
    /// Error replies leave that field unchanged.
    /// </summary>
    IEnumerator moneytoperson(string url, WWWForm form)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, form.data, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);

            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // When the message contains the fixed daily-limit phrase, only that phrase is stored,
            // so any text around it is dropped. Every other message is stored whole.
            if (obj.message.Contains("今日收益已满"))
            {


                Singleton<PersonMessage>.Instance.today_most_money = "今日收益已满";
            }
            else
            {
                Singleton<PersonMessage>.Instance.today_most_money = obj.message;

            }

        }
    }
    //广告
    public void AdmmentMoney(string page)
    {
        // Resolves to the two-argument IEnumerator overload of the same name, which adds type=1 to
        // the fund query.
        StartCoroutine(AdmmentMoney(fund_url, page));
    }
    public void GetAdMoney(string page)
    {
        // Requests the same fund address without a type, and the result goes to "zijingcontent"
        // instead of "guanggao".
        StartCoroutine(getadmoney(fund_url, page));
    }

    /// <summary>
    /// 资金提现发送
    /// </summary>
    /// <param name="Money"></param>
    /// <param name="user_account_id"></param>
    /// <param name="cash_out_password"></param>
    public void GetMoney(string Money, string user_account_id, string cash_out_password)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("money", Money);
        wForm.AddField("user_account_id", user_account_id);
        wForm.AddField("cash_out_password", cash_out_password);

        // The form carries amount, account id and cash-out password as given; GetMoneyToPerson
        // refreshes user info and accounts afterwards.
        StartCoroutine(GetMoneyToPerson(getmoney_url, wForm));

    }
    /// <summary>
    /// 忘记密码发送
    /// </summary>
    /// <param name="username"></param>
    /// <param name="phone"></param>
    /// <param name="code"></param>
    /// <param name="password"></param>
    public void Forget(string username, string phone, string code, string password)
    {
        WWWForm wForm = new WWWForm();

        wForm.AddField("username", username);
        wForm.AddField("phone", phone);
        wForm.AddField("code", code);
        wForm.AddField("password", password);
        // Sent without an Authorization header, since ForgetPassword posts the form directly.
        StartCoroutine(ForgetPassword(forget_url, wForm));
    }
    /// <summary>
    /// 用户注册
    /// </summary>
    /// <param name="phone"></param>
    /// <param name="code"></param>
    /// <param name="username"></param>
    /// <param name="fullname"></param>
    /// <param name="id_card"></param>
    /// <param name="recommend_code"></param>
    /// <param name="activation_code"></param>
    /// <param name="password"></param>
    public void registerNumber(string phone, string code, string username, string fullname, string id_card, string recommend_code, string activation_code, string password)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("phone", phone);
        wForm.AddField("code", code);
        wForm.AddField("username", username);
        // The server field is full_name, while the parameter is fullname.
        wForm.AddField("full_name", fullname);
        wForm.AddField("id_card", id_card);
        wForm.AddField("recommend_code", recommend_code);
        wForm.AddField("activation_code", activation_code);
        wForm.AddField("password", password);

        // Sent without an Authorization header; SendRegister reports the result through
        // "registerfail" whatever the outcome.
        StartCoroutine(SendRegister(register_url, wForm));
    }
    /// <summary>
    /// 获得用户基本信息
    /// </summary>
    public void getUserInfo()
    {

        // Each call also starts a version request, because getuserinfo calls version before
        // building its own request.
        StartCoroutine(getuserinfo(usermessage_url));

    }

    /// <summary>
    /// 发送意见反馈
    /// </summary>
    /// <param name="content">意见内容</param>
    public void massageReturn(string content)
    {

        WWWForm wForm = new WWWForm();
        wForm.AddField("content", content);
        StartCoroutine(massagereturn(massageReturn_url, wForm));

    }

    /// <summary>
    /// 意见反馈列表
    /// </summary>
    public void messagelist()
    {
        // Starts the IEnumerator overload with the same name; the page is fixed at 1 inside it.
        StartCoroutine(messagelist(message_url));
    }

    /// <summary>
    /// 版本更新
    /// </summary>
    public void version()
    {

        StartCoroutine(Version(version_url));

    }

    /// <summary>
    /// 用户登录
    /// </summary>
    /// <param name="username">用户账户</param>
    /// <param name="passwpord">用户密码</param>
    public void loginNumber(string username, string passwpord)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("username", username);
        wForm.AddField("password", passwpord);
        // The credentials are stored on the instance before the request starts, so they are
        // already set when sendLogin reads them after the reply.
        this.username = username;
        this.password = passwpord;
        StartCoroutine(sendLogin(login_url, wForm));
    }
    /// <summary>
    /// 短信验证码
    /// </summary>
    /// <param name="phone">验证码发送号码</param>
    /// <param name="type">发送类型  login为登录  credentials为密码修改</param>
    public void phoneNumber(string phone, string type)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("phone", phone);
        wForm.AddField("type", type);
        // The type value is forwarded unchanged; the documented values are login and credentials.
        StartCoroutine(SendPost(phone_url, wForm));
    }

    /// <summary>
    /// 我的推荐
    /// </summary>
    /// <param name="page">请求页面</param>
    public void recommend(string page)
    {
        StartCoroutine(Recommend(recommend_url, page));
    }

    /// <summary>
    /// 关于我们
    /// </summary>
    public void article()
    {
        StartCoroutine(Article(article_url));
    }
    /// <summary>
    /// 系统消息
    /// </summary>
    public void notice(string page)
    {
        // The page is appended as ?page= by Notice.
        StartCoroutine(Notice(notice_url, page));
    }




    public void advertisement()
    {
        // Fetches the full advertisement list and announces every entry, while ad_timing announces
        // one entry per call.
        StartCoroutine(Advertisement(advertisement_url));
    }
    /// <summary>
    /// 发送广告请求,切换到下一条广告
    /// </summary>
    public void ad_timing()
    {
        // Each call announces only the entry at the number index and then moves the index forward,
        // so repeated calls cycle through the list.
        StartCoroutine(Advertisementimg(advertisement_url));
    }
    /// <summary>
    /// 密码修改
    /// </summary>
    /// <param name="phone"></param>
    /// <param name="code"></param>
    /// <param name="password"></param>
    public void passwordChange(string phone, string code, string password)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("phone", phone);
        wForm.AddField("code", code);
        wForm.AddField("password", password);
        StartCoroutine(PasswordChange(password_change_url, wForm));
    }


    /// <summary>
    /// 取款密码修改
    /// </summary>
    /// <param name="phone"></param>
    /// <param name="code"></param>
    /// <param name="cash_out_password"></param>
    public void moneyPasswordChange(string phone, string code, string cash_out_password)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("phone", phone);
        wForm.AddField("code", code);
        wForm.AddField("cash_out_password", cash_out_password);

        StartCoroutine(MoneyPasswordChange(money_password_change_url, wForm));


    }

    /// <summary>
    /// 交易账户绑定
    /// </summary>
    /// <param name="name"></param>
    /// <param name="account"></param>
    /// <param name="type"></param>
    /// <param name="bank_name"></param>
    /// <param name="id"></param>
    /// <param name="phone"></param>
    /// <param name="code"></param>
    public void account(string name, string account, string type, string bank_name, string id, string phone, string code)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("name", name);
        wForm.AddField("account", account);
        wForm.AddField("type", type);
        wForm.AddField("bank_name", bank_name);
        wForm.AddField("id", id);
        wForm.AddField("phone", phone);
        wForm.AddField("code", code);
        // Posts the binding form; Account re-fetches the account list and user info after a
        // successful reply.
        StartCoroutine(Account(account_url, wForm));

    }

    /// <summary>
    /// This parameterless overload only reads the bound accounts through AccountList.
    /// </summary>
    public void account()
    {
        StartCoroutine(AccountList(account_url));
    }


    //广告
    IEnumerator AdmmentMoney(string url, string page)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        // type=1 selects one kind of fund record on the shared endpoint; Recommend requests type=2
        // on the same path.
        WWW www = new WWW(url + "?" + "type=1" + "&page=" + page, null, header);
        Debug.Log(url + "?" + "type=1" + "&page=" + page);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            ad_money obj = new ad_money();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // Listeners receive the whole parsed ad_money object.
            Singleton<event_manager>.Instance.dispatch_event("guanggao", obj);
            Debug.Log("ad.message:" + obj.message);
        }
    }
    IEnumerator getadmoney(string url, string page)

    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);

        WWW www = new WWW(url + "?" + "page=" + page, null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            ad_money obj = new ad_money();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // Uses the same ad_money shape as AdmmentMoney but a different event, so two screens
            // can read the same endpoint separately.
            Singleton<event_manager>.Instance.dispatch_event("zijingcontent", obj);
        }



    }

    /// <summary>
    /// 交易账户信息
    /// </summary>
    /// <param name="url"></param>

    IEnumerator AccountList(string url)
    {
        // Reads the user's bound payout accounts and sorts each entry into BankMessage or
        // ZhiFuBaoMessage.
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);

        WWW www = new WWW(url, null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            // The success body is parsed again into bank_obj, so that its data array of accounts
            // can be walked.
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                SceneManager.LoadScene("game_login");
                Singleton<event_manager>.Instance.dispatch_event("loginmessage", obj.message);

            }
            // The loop runs once per returned account. An empty array changes neither singleton
            // and dispatches nothing. If two entries of the same kind come back, the later one
            // overwrites the singleton fields, and its events fire after those of the earlier one.
            for (int i = 0; i < obj.data.Length; i++)
            {
                // Any type string that contains the digit 0 counts as a bank card. For example,
                // "0" and "10" both go to BankMessage, and "1" goes to ZhiFuBaoMessage.
                if (obj.data[i].type.Contains("0"))
                {
                    Singleton<BankMessage>.Instance.is_bank = true;
                    Singleton<BankMessage>.Instance.id = obj.data[i].id;
                    Singleton<BankMessage>.Instance.user_id = obj.data[i].user_id;
                    Singleton<BankMessage>.Instance.name = obj.data[i].name;
                    Singleton<BankMessage>.Instance.type = obj.data[i].type;
                    Singleton<BankMessage>.Instance.bank_name = obj.data[i].bank_name;
                    Singleton<BankMessage>.Instance.account = obj.data[i].account;
                    Singleton<BankMessage>.Instance.created_at = obj.data[i].created_at;
                    Singleton<BankMessage>.Instance.updated_at = obj.data[i].updated_at;
                    // The account number is dispatched under two event names, presumably for
                    // listeners on different screens, along with the bank name and the holder
                    // name.
                    Singleton<event_manager>.Instance.dispatch_event("cardNumber", obj.data[i].account);
                    Singleton<event_manager>.Instance.dispatch_event("KaiHuYinHang", obj.data[i].bank_name);
                    Singleton<event_manager>.Instance.dispatch_event("PeopleName", obj.data[i].name);
                    Singleton<event_manager>.Instance.dispatch_event("yinhangkaxingxi", obj.data[i].account);

                }
                else
                {

                    // Each entry whose type lacks a 0 fills ZhiFuBaoMessage and dispatches its
                    // account and name.
                    Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao = true;
                    Singleton<ZhiFuBaoMessage>.Instance.id = obj.data[i].id;
                    Singleton<ZhiFuBaoMessage>.Instance.user_id = obj.data[i].user_id;
                    Singleton<ZhiFuBaoMessage>.Instance.name = obj.data[i].name;
                    Singleton<ZhiFuBaoMessage>.Instance.type = obj.data[i].type;
                    Singleton<ZhiFuBaoMessage>.Instance.bank_name = obj.data[i].bank_name;
                    Singleton<ZhiFuBaoMessage>.Instance.account = obj.data[i].account;
                    Singleton<ZhiFuBaoMessage>.Instance.created_at = obj.data[i].created_at;
                    Singleton<ZhiFuBaoMessage>.Instance.updated_at = obj.data[i].updated_at;
                    Singleton<event_manager>.Instance.dispatch_event("zhiFuBaoId", obj.data[i].account);
                    Singleton<event_manager>.Instance.dispatch_event("zhiFuBaoName", obj.data[i].name);
                    Singleton<event_manager>.Instance.dispatch_event("zhifubaoxingxi", obj.data[i].account);

                }
            }

        }


    }


    IEnumerator ForgetPassword(string url, WWWForm form)
    {
        // WWW with a WWWForm issues a POST that uses the form's own headers and has no bearer
        // token, since this flow runs without a login.
        WWW www = new WWW(url, form);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            // passwordreturn.is_touch is cleared only when the request fails. A successful reply
            // leaves it as it was.
            passwordreturn.is_touch = false;
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {

            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // The same server message goes to two events so that both password screens receive it.
            Singleton<event_manager>.Instance.dispatch_event("passwordchange", obj.message);
            Singleton<event_manager>.Instance.dispatch_event("zhaohuimima", obj.message);

        }
    }

    /// <summary>
    /// After a successful binding, the same message is dispatched on "messageBack" and
    /// "messageChange". Then account and getUserInfo start new requests so the singletons pick up
    /// the change.
    /// </summary>
    IEnumerator Account(string url, WWWForm form)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, form.data, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Debug.Log(obj.message);
            Singleton<event_manager>.Instance.dispatch_event("messageBack", obj.message);
            Singleton<event_manager>.Instance.dispatch_event("messageChange", obj.message);
            // These run through the instance property, which normally returns this component. Each
            // call starts an independent coroutine, so the two refreshes can finish in either
            // order.
            instance.account();


            instance.getUserInfo();
        }

    }
    /// <summary>
    /// On success, reports the server message on "tixianmessage", refreshes user info and accounts,
    /// and clears tixianmima.touch. On failure it only handles 401.
    /// </summary>
    IEnumerator GetMoneyToPerson(string url, WWWForm form)
    {


        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, form.data, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);

            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Singleton<event_manager>.Instance.dispatch_event("tixianmessage", obj.message);
            instance.getUserInfo();
            instance.account();
            // tixianmima.touch is cleared only on a successful reply.
            tixianmima.touch = false;
        }


    }
    /// <summary>
    /// Same shape as PasswordChange, but it reports on "moneywordChange" and refreshes both
    /// accounts and user info.
    /// </summary>
    IEnumerator MoneyPasswordChange(string url, WWWForm form)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, form.data, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);

            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Singleton<event_manager>.Instance.dispatch_event("moneywordChange", obj.message);
            instance.account();
            instance.getUserInfo();

        }


    }
    /// <summary>
    /// Reports on "wordChange" and refreshes only the account list.
    /// </summary>
    IEnumerator PasswordChange(string url, WWWForm form)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, form.data, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Singleton<event_manager>.Instance.dispatch_event("wordChange", obj.message);
            instance.account();

        }
    }
    /// <summary>
    /// Dispatches "right_position" with the list length, then dispatches at most one entry on
    /// "objchange": the one whose index equals number. Example with three ads: number 1 announces
    /// index 1 and becomes 2; the next call announces index 2, number reaches 3 and wraps to 0.
    /// </summary>
    IEnumerator Advertisementimg(string url)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);

        WWW www = new WWW(url, null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            online_obj obj = new online_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            ad obj = new ad();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Debug.Log("AdvertISeMent.data:``````````````");

            // A single jsondata is reused for every iteration. That works only because at most one
            // of them is dispatched before the loop breaks.
            jsondata newdata = new jsondata();

            Singleton<event_manager>.Instance.dispatch_event("right_position", obj.data.Length);

            for (int i = 0; i < obj.data.Length; i++)
            {
                newdata.id = obj.data[i].id;
                newdata.content = obj.data[i].content;
                newdata.logo = obj.data[i].logo;
                newdata.time = obj.data[i].time;
                newdata.type = obj.data[i].type;
                newdata.name = obj.data[i].name;
                newdata.money = obj.data[i].money;
                newdata.size = obj.data[i].size;

                newdata.length = obj.data.Length;
                newdata.i = i;


                // If the list has shrunk below the saved index, no entry matches. For example,
                // with number 4 and two ads, nothing is announced, number becomes 5 and wraps to
                // 0, so the following call starts again from the first ad.
                if (number == i)
                {
                    Singleton<event_manager>.Instance.dispatch_event("objchange", newdata);
                    break;
                }

            }
            number++;
            // With an empty list nothing is dispatched, and number goes from 0 to 1 and straight
            // back to 0.
            if (number >= obj.data.Length)
            {
                number = 0;
            }

        }
    }
    /// <summary>
    /// 广告
    /// </summary>
    /// <returns></returns>
    IEnumerator Advertisement(string url)
    {
        // Loads the whole advertisement list. A status of -1 is reported through "game_over" and
        // PersonMessage.game_goggao, but the entries are still announced after it.
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);

        WWW www = new WWW(url, null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            ad obj = new ad();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Debug.Log("AdvertISeMent.status:" + obj.status);
            if (obj.status == -1)
            {
                // The message is stored in the singleton before the event fires, so "game_over"
                // listeners can read it from there as well as from the passed object.
                Singleton<PersonMessage>.Instance.game_goggao = obj.message;
                Singleton<event_manager>.Instance.dispatch_event("game_over", obj);

            }

            Debug.Log("AdvertISeMent.data:``````````````");
            // The count is dispatched before the entries, so listeners can size their layout
            // before the first "objstartmove" arrives.
            Singleton<event_manager>.Instance.dispatch_event("right_position", obj.data.Length);
            for (int i = 0; i < obj.data.Length; i++)
            {
                // Unlike Advertisementimg, a new jsondata is created per entry, because every
                // entry is dispatched. Listeners that keep the object would otherwise see it
                // change.
                jsondata newdata = new jsondata();
                newdata.id = obj.data[i].id;
                newdata.content = obj.data[i].content;
                newdata.logo = obj.data[i].logo;
                newdata.time = obj.data[i].time;
                newdata.type = obj.data[i].type;
                newdata.name = obj.data[i].name;
                newdata.money = obj.data[i].money;
                newdata.size = obj.data[i].size;

                newdata.length = obj.data.Length;

                newdata.i = i;
                // For each entry, its data is sent on "objstartmove" and then its logo value on
                // "loadlogo", in list order.
                Singleton<event_manager>.Instance.dispatch_event("objstartmove", newdata);
                Singleton<event_manager>.Instance.dispatch_event("loadlogo", obj.data[i].logo);
            }
        }
    }

    /// <summary>
    /// 系统消息
    /// </summary>
    IEnumerator Notice(string url, string page)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        // The page is appended as given, for example "2" becomes ?page=2.
        WWW www = new WWW(url + "?page=" + page, null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            sys_msg obj = new sys_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // Listeners receive the whole sys_msg object.
            Singleton<event_manager>.Instance.dispatch_event("xitonggonggao", obj);
        }
    }



    /// <summary>
    /// 关于我们
    /// </summary>
    /// <returns></returns>
    IEnumerator Article(string url)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);

        // Always requests the article with id 2; no parameter selects another.
        WWW www = new WWW(url + "?id=2", null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            article obj = new article();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            Debug.Log("obj.data:" + obj.data);
            // Only the data member is dispatched, not the whole reply.
            Singleton<event_manager>.Instance.dispatch_event("guangyuwomen", obj.data);
        }
    }
    /// <summary>
    /// 我的推荐
    /// </summary>
    /// <returns></returns>
    IEnumerator Recommend(string url, string page)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        // Same path as the fund list, but with type=2. The reply is parsed into ad_money as well.
        WWW www = new WWW(url + "?" + "type=2" + "&page=" + page, null, header);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            ad_money obj = new ad_money();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // The success path has no status check, so a 401 inside a successful reply is still
            // dispatched as content.
            Singleton<event_manager>.Instance.dispatch_event("recommendconent", obj);
        }


    }

    /// <summary>
    /// 判断是否需要更新版本
    /// </summary>
    IEnumerator Version(string url)
    {
        // Called by sendLogin and by every getuserinfo run, so a single login starts this request
        // twice.
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);

        WWW www = new WWW(url, null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
            version_obj obj = new version_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // The download address and version are stored before the event fires. The "version"
            // event carries null, so listeners must read VersionMseeage.
            Singleton<VersionMseeage>.Instance.down = obj.data.download;
            Singleton<VersionMseeage>.Instance.version = obj.data.version;
            Singleton<event_manager>.Instance.dispatch_event("version", null);
        }



    }

    /// <summary>
    /// 意见反馈
    /// </summary>
    /// <param name="url"></param>
    /// <param name="form"></param>
    /// <returns></returns>

    IEnumerator massagereturn(string url, WWWForm form)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        // Logs only whether a token is present, not the token itself.
        Debug.Log("token set: " + !string.IsNullOrEmpty(Singleton<game_ui>.Instance.token));
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, form.data, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {

            Debug.Log(33333);
            cmd_msg obj = new cmd_msg();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // The server message is dispatched on "massageBack", a different name from the
            // "messageBack" used by Account.
            Singleton<event_manager>.Instance.dispatch_event("massageBack", obj.message);

        }

    }

    /// <summary>
    /// 获取意见反馈列表
    /// </summary>
    /// <param name="url">请求地址</param>
    /// <returns></returns>

    IEnumerator messagelist(string url)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();

        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        // The page is fixed at 1, and a successful reply is only logged.
        WWW www = new WWW(url + "?" + "page=1", null, header);

        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            bank_obj obj = new bank_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }

        }
        else
        {
            Debug.Log(www.text);
        }




    }

    /// <summary>
    /// 获取用户基本信息
    /// </summary>

    IEnumerator getuserinfo(string url)
    {

        Dictionary<string, string> header = new Dictionary<string, string>();
        // The version request starts first, before the user-info request, and runs alongside it.
        instance.version();
        header.Add("Authorization", "Bearer " + Singleton<game_ui>.Instance.token);
        WWW www = new WWW(url, null, header);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            online_obj obj = new online_obj();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            if (obj.status == 401)
            {
                Singleton<PersonMessage>.Instance.out_message = obj.message;
                GameObject prefab = resource_manager.load_prefab("game_out");
                GameObject.Instantiate(prefab, GameObject.Find("Canvas").transform);
                single<sound_manage>.Instance.stopnetinit();
                game_start.start = false;
            }



        }
        else
        {
            Debug.Log(www.text);
            msg_userinfo obj = new msg_userinfo();
            JsonUtility.FromJsonOverwrite(www.text, obj);
            // Copies the user fields into PersonMessage before dispatching any event, so listeners
            // can read the singleton as well as their payload.
            Singleton<PersonMessage>.Instance.id = obj.data.id;
            Singleton<PersonMessage>.Instance.username = obj.data.username;
            Singleton<PersonMessage>.Instance.phone = obj.data.phone;
            Singleton<PersonMessage>.Instance.total_money = obj.data.total_money;
            Singleton<PersonMessage>.Instance.recommend_code = obj.data.recommend_code;
            Singleton<PersonMessage>.Instance.money = obj.data.money;
            Singleton<PersonMessage>.Instance.is_cash = obj.data.is_cash;
            Debug.Log("obj.data.is_cash:" + obj.data.is_cash);
            Singleton<PersonMessage>.Instance.is_account = obj.data.is_account;
            Debug.Log("obj.data.is_account" + obj.data.is_account);
            Singleton<PersonMessage>.Instance.cash_min = obj.data.cash_min;
            Singleton<PersonMessage>.Instance.amount_money = obj.data.amount_money;
            Singleton<PersonMessage>.Instance.recommend_money = obj.data.recommend_money;
            // The payloads do not all match their event names. "total_money" and
            // "person_data_total_money" both carry amount_money, while "person_data_user_money"
            // and "tixianjinbi" carry total_money.
            Singleton<event_manager>.Instance.dispatch_event("recommend_money", obj.data.recommend_money);
            Singleton<event_manager>.Instance.dispatch_event("total_money", obj.data.amount_money);
            Debug.Log(" obj.data.amount_money:" + obj.data.amount_money);

            Singleton<event_manager>.Instance.dispatch_event("person_data_today_money", obj.data.money);
            Singleton<event_manager>.Instance.dispatch_event("person_data_total_money", obj.data.amount_money);
            Singleton<event_manager>.Instance.dispatch_event("person_data_user_money", obj.data.total_money);
            Singleton<event_manager>.Instance.dispatch_event("todaymoney", obj.data.money);
            Singleton<event_manager>.Instance.dispatch_event("person_phone", obj.data.phone);
            Singleton<event_manager>.Instance.dispatch_event("person_id", obj.data.username);
            // The scene change depends on PersonMessage.type, which sendLogin sets to "1" or "0"
            // before it requests user info. While type is null, no scene is loaded.
            if (Singleton<PersonMessage>.Instance.type == null)
            {

            }
            else if (Singleton<PersonMessage>.Instance.type.Contains("1"))
            {
                // Scene loading is skipped when TiXian.isback or gerenzhongxin.isback is set, so a
                // user-info refresh from those screens stays in place.
                if (!(TiXian.isback || gerenzhongxin.isback))
                {
                    // LoadScene takes effect on the next frame, so scee is already 2 when the new
                    // scene starts; online reacts only while scee is 2 or 3.
                    SceneManager.LoadScene("gaojihuiyuan");
                    Singleton<PersonMessage>.Instance.scee = 2;
                }




            }
            else if (Singleton<PersonMessage>.Instance.type.Contains("0"))
            {
                // This branch also stays put while message.gaming is set, a condition the "1"
                // branch does not check.
                if (!(TiXian.isback || gerenzhongxin.isback || message.gaming))
                {
                    SceneManager.LoadScene("gerenzhongx");
                    Singleton<PersonMessage>.Instance.scee = 2;
                }



            }
            // These three events fire whichever branch ran, including when no scene change
            // happened.
            Singleton<event_manager>.Instance.dispatch_event("TianJiaTiXianMiMa", null);
            Singleton<event_manager>.Instance.dispatch_event("CashMoney", Singleton<PersonMessage>.Instance.cash_min);
            Singleton<event_manager>.Instance.dispatch_event("tixianjinbi", obj.data.total_money);

        }




    }


    /// <summary>
    /// 登录IEnumerator
    /// </summary>
    /// <param name="url"></param>
    /// <param name="wForm"></param>
    /// <returns></returns>
    IEnumerator sendLogin(string url, WWWForm wForm)
    {
        // Posts the username and password form without an Authorization header, because the token
        // is only received in this reply.
        if (!string.IsNullOrEmpty(url))
        {
            WWW result = new WWW(url, wForm);
            yield return result;
            if (result.error != null)
            {
                Debug.Log("访问失败" + result.error);
                // game_login.is_touch is cleared on both paths, so the login screen can accept
                // input again whatever the outcome.
                game_login.is_touch = false;

            }
            else
            {
                game_login.is_touch = false;
                Debug.Log(result.text);
                cmd_msg obj = new cmd_msg();
                JsonUtility.FromJsonOverwrite(result.text, obj);
                // Starts the version request before the status is known, so it also runs after a
                // rejected login.
                instance.version();//发送请求，获得服务器版本
                // The server message goes to both login events before the status check, so a
                // rejection message reaches the UI too.
                Singleton<event_manager>.Instance.dispatch_event("loginmessage", obj.message);
                Singleton<event_manager>.Instance.dispatch_event("loginmessagee", obj.message);

                Debug.Log("obj.status:" + obj.status);
                // Any status other than -1 counts as success, and the block then reads
                // obj.data.token and obj.data.type.
                if (obj.status != -1)
                {
                    // Writes the username and password cached by loginNumber, and an is_login flag
                    // of 1, into PlayerPrefs.
                    PlayerPrefs.SetString("login_username", username);
                    PlayerPrefs.SetString("login_password", password);
                    PlayerPrefs.SetInt("is_login", 1);

                    // The token must be stored before the chained calls below. StartCoroutine runs
                    // each coroutine up to its first yield right away, so every one of them builds
                    // its Authorization header from this value at once.
                    Singleton<game_ui>.Instance.token = obj.data.token;
                    Debug.Log("obj.data.token received");
                    Debug.Log(obj.message);

                    // A type containing "1" is stored as "1" and anything else as "0". The type is
                    // stored before getUserInfo because getuserinfo reads it after its reply to
                    // pick the next scene. Both branches then start the same four requests.
                    if (obj.data.type.Contains("1"))
                    {
                        Singleton<PersonMessage>.Instance.type = "1";

                        instance.getUserInfo();

                        instance.recommend("1");
                        instance.advertisement();
                        instance.account();

                    }
                    else
                    {
                        Singleton<PersonMessage>.Instance.type = "0";
                        instance.getUserInfo();


                        instance.recommend("1");
                        instance.advertisement();
                        instance.account();

                    }

                    Debug.Log(obj.data.expire);
                }

            }
        }
    }

    /// <summary>
    /// 注册方法
    /// </summary>
    /// <param name="url"></param>
    /// <param name="wForm"></param>
    /// <returns></returns>
    IEnumerator SendRegister(string url, WWWForm wForm)
    {
        if (!string.IsNullOrEmpty(url))
        {
            WWW result = new WWW(url, wForm);
            yield return result;
            if (result.error != null)
            {
                // register.is_zhuce is cleared only when the request fails.
                register.is_zhuce = false;
                Debug.Log("访问失败" + result.error);

            }
            else
            {
                Debug.Log(result.text);
                cmd_msg obj = new cmd_msg();
                JsonUtility.FromJsonOverwrite(result.text, obj);
                Debug.Log(obj.status);

                // Dispatched for every parsed reply, whether or not registration succeeded, so
                // listeners must inspect the message.
                Singleton<event_manager>.Instance.dispatch_event("registerfail", obj.message);

            }
        }
    }

    /// <summary>
    /// 短信验证码方法
    /// </summary>
    /// <param name="url"></param>
    /// <param name="wForm"></param>
    /// <returns></returns>
    IEnumerator SendPost(string url, WWWForm wForm)
    {
        if (!string.IsNullOrEmpty(url))
        {
            // Posts phone and type without an Authorization header, so verification codes can be
            // requested before login.
            WWW result = new WWW(url, wForm);
            yield return result;
            if (result.error != null)
            {
                Debug.Log("访问失败" + result.error);

            }
            else
            {
                Debug.Log(result.text);
                Debug.Log(wForm.headers);
                cmd_msg obj = new cmd_msg();
                JsonUtility.FromJsonOverwrite(result.text, obj);

                // The same message goes to every verification-code listener, since the reply does
                // not say which screen asked. "zhaohuimimayanzhen" is dispatched twice, so its
                // listeners run twice per reply.
                Singleton<event_manager>.Instance.dispatch_event("phone_Message", obj.message);

                Singleton<event_manager>.Instance.dispatch_event("phone", obj.message);

                Singleton<event_manager>.Instance.dispatch_event("zhaohuimimayanzhen", obj.message);
                Debug.Log(obj.message);
                Singleton<event_manager>.Instance.dispatch_event("yanzhenma", obj.message);
                Singleton<event_manager>.Instance.dispatch_event("yanzhenxingxi", obj.message);
                Singleton<event_manager>.Instance.dispatch_event("zhaohuimimayanzhen", obj.message);
                Singleton<event_manager>.Instance.dispatch_event("loginyanzhenma", obj.message);
                Singleton<event_manager>.Instance.dispatch_event("tixianyanzhenma", obj.message);
                Singleton<event_manager>.Instance.dispatch_event("zhifubaoidyanzhenxingxi", obj.message);
                Singleton<event_manager>.Instance.dispatch_event("bankyanzhenxingxi", obj.message);

            }
        }
    }




}
