/*
 * Drives a withdrawal screen. Two Image toggles mark the chosen payout method by holding the yes
 * or no sprite. event_manager listeners fill in the totals and account details. GetMoney checks
 * the typed amount before it opens the password step. Start registers five listeners and OnDestroy
 * removes the same five, so each handler can run only while the object exists. Start also requests
 * account and user info and sets the static isback flag, which gerenzhongxin.exitLogin clears.
 * GetMoney reads shared singleton state in PersonMessage, BankMessage and ZhiFuBaoMessage, and on
 * success it writes tixianmoney and account into PersonMessage for the next step.
 */
using UnityEngine;
using UnityEngine.UI;

public class TiXian : MonoBehaviour {

    public InputField text;
    /// <summary>
    /// The image whose sprite is yes marks the selected method, and zhifbao and yinhangka always
    /// set the two images to opposite sprites.
    /// </summary>
    public Image zhifubao;
    public Image yinghanka;

    /// <summary>
    /// GetMoney compares these by reference, so the selection state lives only in which sprite each
    /// of the two Images holds.
    /// </summary>
    public Sprite yes;
    public Sprite no;

    public Text Total;
    public Text moneyToGet;

    public Text zhifubaoxingxi;
    public Text yinhangkaxingxi;

    public Text zhifbaoID;
    public Text yinhaokaID;
    public Text cash_money;

    public Text message;
    public Text textmessage;
    public Text text1message;

    /// <summary>
    /// Set in Start and cleared by gerenzhongxin.exitLogin on logout.
    /// </summary>
    public static bool isback = false;
    //限制重复点击
    public static bool touch;
    // Start is called before the first frame update
    void Awake () {

    }
    void Start () {
        // The bank card starts selected, matching what yinhangka sets.
        yinghanka.sprite = yes;
        zhifubao.sprite = no;

        Singleton<event_manager>.Instance.add_listener ("tixianjinbi", tixianjinbi);
        Singleton<event_manager>.Instance.add_listener ("zhifubaoxingxi", ZhiFuBaoXingXi);
        Singleton<event_manager>.Instance.add_listener ("yinhangkaxingxi", YinHangXingXi);
        Singleton<event_manager>.Instance.add_listener ("xitian", TiXi);
        Singleton<event_manager>.Instance.add_listener("CashMoney", CashMoney);

        // The listeners are registered before these requests, so any reply event dispatched for
        // them finds a handler.
        HttpWork.instance.account();
        isback = true;
        HttpWork.instance.getUserInfo();

    }
    public void tixianjinbi (string name, object udata)
    {
        // The null check also catches a Text that has been destroyed, because Unity objects
        // compare equal to null once destroyed.
        if (Total == null)
            return;
        Total.text = "总金额：" + Singleton<PersonMessage>.Instance.amount_money;
    }
    public void CashMoney (string name, object udata)
    {
        if (cash_money == null)
            return;
        cash_money.text = "可提现金额:" + Singleton<PersonMessage>.Instance.total_money;
    }
    public void TiXi (string name, object udata)
    {
    }
    void OnDestroy ()
    {
        Singleton<event_manager>.Instance.remove_listener ("tixianjinbi", tixianjinbi);
        Singleton<event_manager>.Instance.remove_listener ("CashMoney", CashMoney);
        Singleton<event_manager>.Instance.remove_listener ("zhifubaoxingxi", ZhiFuBaoXingXi);
        Singleton<event_manager>.Instance.remove_listener ("yinhangkaxingxi", YinHangXingXi);
        Singleton<event_manager>.Instance.remove_listener ("xitian", TiXi);
    }
    public void ZhiFuBaoXingXi (string name, object udata)
    {
        if (zhifubaoxingxi == null)
            return;
        // udata must be a string, because any other type throws InvalidCastException at this cast.
        zhifubaoxingxi.text = (string)udata;
    }
    public void YinHangXingXi (string name, object udata)
    {
        if (yinhangkaxingxi == null)
            return;
        yinhangkaxingxi.text = (string)udata;
    }

    public void timer ()
    {
        touch = false;
    }

    public void GetMoney ()
    {
        Debug.Log ("this.message.text:" + text.text);

        // Clears any earlier error before the checks below write a new one.
        this.message.text = " ";
        Debug.Log ("BankMessage.Instance.is_bank:" + Singleton<BankMessage>.Instance.is_bank);
        Debug.Log ("BankMessage.Instance:" + Singleton<BankMessage>.Instance.bank_name);

        Debug.Log ("ZhiFuBaoMessage.Instance.is_zhifubao:" + Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao);
        //判断会员提现密码
        if (Singleton<BankMessage>.Instance.is_bank && yinghanka.sprite == yes && Singleton<PersonMessage>.Instance.is_cash != null && Singleton<PersonMessage>.Instance.is_cash.Contains ("0")) {
            // gerenzhongxin labels an is_cash containing "0" as the add-password state, and
            // userDataChangeMoneyWord sets it to "1" once a password is set. So a bound, selected
            // method with no password goes to the add-password screen first.
            objResourecs.instance.Addpassword ();
            return;
        } else if (Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao && zhifubao.sprite == yes && Singleton<PersonMessage>.Instance.is_cash != null && Singleton<PersonMessage>.Instance.is_cash.Contains ("0")) {
            objResourecs.instance.Addpassword ();
            return;
        }

        Debug.Log (Singleton<PersonMessage>.Instance.is_cash);
        // With neither method bound, the user is sent to the settings screen to add one.
        if (Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao == false && Singleton<BankMessage>.Instance.is_bank == false) {
            Debug.Log ("PersonMessage.Instance.is_cash = 0");
            objResourecs.instance.gotogerenshezhi ();
            return;
        }

        Debug.Log ("BankMessage.Instance.account");
        // A null cash_min becomes "0" before any amount check parses it.
        if (Singleton<PersonMessage>.Instance.cash_min == null) {
            Singleton<PersonMessage>.Instance.cash_min = "0";
        }
        // yinghanka showing no means zhifubao is selected, and the next branch handles the bank
        // card. The final else runs only when neither image holds no.
        if (yinghanka.sprite == no) {
            Debug.Log ("支付提现");
            // The null check is on user_id, while the account stored below comes from id.
            if (Singleton<ZhiFuBaoMessage>.Instance.user_id == null) {
                Debug.Log ("ZhiFuBaoMessage.Instance.id == null");
                objResourecs.instance.gotogerenshezhi ();
                return;
            }
            //个人设置
            if (Singleton<PersonMessage>.Instance.is_cash == null) {
                objResourecs.instance.Addpassword ();
                return;
            }
            // Rejects the placeholder text, an empty field, text that is not a whole number, or an
            // amount below cash_min.
            if (text.text.Contains ("输入提现金额") || text.text.Length < 1 || !int.TryParse (text.text, out int money) || money < int.Parse (Singleton<PersonMessage>.Instance.cash_min) || text.text == null) {
                // Example with cash_min "100": "50" stops here. "150" passes here but fails the
                // multiple-of-100 check. "200" passes both.
                this.message.text = "提取金额不得小于:" + Singleton<PersonMessage>.Instance.cash_min;
                return;
            }
            //判断金额
            else if ((int.Parse (text.text) % 100) != 0) {
                this.message.text = "输入金额必须为100的倍数";
                return;
            }
            // Stored in the shared PersonMessage so the amount and account outlive this screen for
            // the step that follows.
            Singleton<PersonMessage>.Instance.tixianmoney = text.text;
            Singleton<PersonMessage>.Instance.account = Singleton<ZhiFuBaoMessage>.Instance.id;
            //显示输入提现密码界面
            objResourecs.instance.tixianmima ();

        } else if (zhifubao.sprite == no) {
            Debug.Log ("银行提现");
            if (Singleton<BankMessage>.Instance.user_id == null) {
                Debug.Log ("BankMessage.Instance.id == null");
                objResourecs.instance.gotogerenshezhi ();
                return;
            }
            //个人设置
            if (Singleton<PersonMessage>.Instance.is_cash == null) {
                objResourecs.instance.Addpassword ();
                return;
            }
            //判断提现最少
            if (text.text.Contains ("输入提现金额") || text.text.Length < 1 || !int.TryParse (text.text, out int money) || money < int.Parse (Singleton<PersonMessage>.Instance.cash_min) || text.text == null) {
                this.message.text = "提取金额不得小于:" + Singleton<PersonMessage>.Instance.cash_min;
                return;
            }
            //判断金额
            else if ((int.Parse (text.text) % 100) != 0) {
                this.message.text = "输入金额必须为100的倍数";
                return;
            }
            // The bank branch validates the amount, then stores BankMessage.id as the account.
            int amount = int.Parse (text.text);
            Debug.Log (amount);
            Debug.Log (Singleton<PersonMessage>.Instance.cash_min);
            if (text.text.Contains ("输入提现金额") || text.text.Length < 1 || !int.TryParse (text.text, out money) || money < int.Parse (Singleton<PersonMessage>.Instance.cash_min) || text.text == null) {
                this.message.text = "提取金额不得小于:" + Singleton<PersonMessage>.Instance.cash_min;
                return;
            }
            else if ((int.Parse (text.text) % 100) != 0) {
                this.message.text = "输入金额必须为100的倍数";
                return;
            }
            // Same hand-off as the other branch, but with the bank account's id.
            Singleton<PersonMessage>.Instance.tixianmoney = text.text;
            Singleton<PersonMessage>.Instance.account = Singleton<BankMessage>.Instance.id;
            //显示输入提现密码界面
            objResourecs.instance.tixianmima ();

        }else{
        // This branch only reports amount errors and opens no password screen.
        int amount = int.Parse (text.text);
        Debug.Log (amount);
        Debug.Log (Singleton<PersonMessage>.Instance.cash_min);
        //判断提现最少
        if (Singleton<PersonMessage>.Instance.cash_min == null) {
            Singleton<PersonMessage>.Instance.cash_min = "0";
        }

        if (amount < int.Parse (Singleton<PersonMessage>.Instance.cash_min)) {
            this.message.text = "提取金额不得小于:" + Singleton<PersonMessage>.Instance.cash_min;
            return;
        }
        //判断金额
        else if ((int.Parse (text.text) % 100) != 0) {
            this.message.text = "输入金额必须为100的倍数";
            return;
        }
        }

    }

    /// <summary>
    /// Button handlers; setting one image to yes and the other to no keeps exactly one method
    /// selected.
    /// </summary>
    public void zhifbao ()
    {
        zhifubao.sprite = yes;
        yinghanka.sprite = no;
    }

    public void yinhangka ()
    {
        yinghanka.sprite = yes;
        zhifubao.sprite = no;
    }

    // Update is called once per frame
    void Update () {
        // Checked every frame, so textmessage is blanked again whenever text1message is non-empty.
        if (text1message.text.Length >= 1)
            textmessage.text = string.Empty;
    }
}
