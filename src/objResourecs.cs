using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Opens popup prefabs from small_UI and parents each one to the object named Canvas.
/// </summary>
public class objResourecs : MonoBehaviour {
    public static objResourecs _instance;

    /// <summary>
    /// Lazy lookup that returns null when no objResourecs is in the scene.
    /// </summary>
    public static objResourecs instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(objResourecs)) as objResourecs;
            }
            return _instance;
        }
    }
    public void MakeIPt() {

    }
    public void makeIpt() {

    }
    /// <summary>
    /// Every opener follows the same pattern. A prefab name missing from small_UI makes Instantiate
    /// throw, and so does having no active object named Canvas.
    /// </summary>
    public void zhifuao_goggao() {
        GameObject gget = resource_manager.load_prefab("zhifuao_goggao");
        // Each call creates another instance, so two taps stack two copies of the popup.
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void gotogerenshezhi() {
        GameObject gget = resource_manager.load_prefab("gotogerenshezhi");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void Addpassword() {
        GameObject gget = resource_manager.load_prefab("TIANJIAMIMA");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void shezhitixianmima() {

    }
    public void gerenshezhi() {
        GameObject gget = resource_manager.load_prefab("gerenzhongxin");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void tixianmima() {
        GameObject gget = resource_manager.load_prefab("xitianmima");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void makePersonData() {
        GameObject gget = resource_manager.load_prefab("tishishezhi");
        Instantiate(gget, GameObject.Find("Canvas").transform);

    }
    public void getMoneySuccess() {
        GameObject gget = resource_manager.load_prefab("tixiansuccess");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void messageReturn() {
        GameObject gget = resource_manager.load_prefab("fankuiSuccess");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void moneyPasswordChange() {
        GameObject gget = resource_manager.load_prefab("xiugaitixianmima");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void loginPasswordChange() {
        GameObject gget = resource_manager.load_prefab("xiugaidengrumima");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void completeZhiFuBao() {
        GameObject gget = resource_manager.load_prefab("tianjiazhifubaochenggong");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void addZhiFuBaoId() {
        // The space, the number and the letter case are part of the asset name passed to
        // Resources.Load.
        GameObject gget = resource_manager.load_prefab("TianjiazHIFUbAO 1");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void addZhiFuBao() {
        GameObject gget = resource_manager.load_prefab("yijingtianjiazhifubao");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void bank_list() {
        GameObject gget = resource_manager.load_prefab("yijingtianjiayinhangka");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void addbankCard() {
        GameObject gget = resource_manager.load_prefab("tianjiayinhangka");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void add_coin() {
        GameObject gget = resource_manager.load_prefab("add_coin");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void successJoinBank() {
        // The trailing " 1" is part of the asset name.
        GameObject gget = resource_manager.load_prefab("tianjiachenggong 1");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void moneyPassword() {
        GameObject gget = resource_manager.load_prefab("tianjiatixianmima");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void successZhiFuBao() {

    }
    public void successGetMoney() {
        GameObject gget = resource_manager.load_prefab("tixianchenggong");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void inPassWord() {
        GameObject gget = resource_manager.load_prefab("tixianshurumima");
        Instantiate(gget, GameObject.Find("Canvas").transform);
    }
    public void changeLoginPassWord() {

    }
    public void changeMoneyPassWord() {

    }
}
