/*
 * Opens UI panels. Most public methods load a named prefab from the small_UI resource folder
 * through resource_manager.load_prefab and instantiate it as a child of the scene object named
 * Canvas. Other classes reach the component through the static instance property.
 */
using UnityEngine;
using UnityEngine.UI;
public class objResourecs : MonoBehaviour {
    public static objResourecs _instance;

    /// <summary>
    /// Caches the first objResourecs found in the scene and returns null if none is loaded.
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
    public void zhifuao_goggao() {
        // load_prefab caches the asset by path, so later calls reuse it. Each call still creates a
        // new panel, so two calls stack two copies.
        GameObject prefab = resource_manager.load_prefab("zhifuao_goggao");
        // Requires an active object named Canvas. If the prefab path does not exist under
        // Resources, load_prefab returns null and Instantiate throws.
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void gotogerenshezhi() {
        GameObject prefab = resource_manager.load_prefab("gotogerenshezhi");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void Addpassword() {
        GameObject prefab = resource_manager.load_prefab("TIANJIAMIMA");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void shezhitixianmima() {

    }
    public void gerenshezhi() {
        // gerenshezhi opens the gerenzhongxin prefab. small_ui.gotoshezhi reaches it through
        // instance.
        GameObject prefab = resource_manager.load_prefab("gerenzhongxin");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void tixianmima() {
        GameObject prefab = resource_manager.load_prefab("xitianmima");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void makePersonData() {
        GameObject prefab = resource_manager.load_prefab("tishishezhi");
        Instantiate(prefab, GameObject.Find("Canvas").transform);

    }
    public void getMoneySuccess() {
        GameObject prefab = resource_manager.load_prefab("tixiansuccess");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void messageReturn() {
        GameObject prefab = resource_manager.load_prefab("fankuiSuccess");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void moneyPasswordChange() {
        GameObject prefab = resource_manager.load_prefab("xiugaitixianmima");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void loginPasswordChange() {
        GameObject prefab = resource_manager.load_prefab("xiugaidengrumima");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void completeZhiFuBao() {
        GameObject prefab = resource_manager.load_prefab("tianjiazhifubaochenggong");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void addZhiFuBaoId() {
        // The name is passed as it stands, space included, so the path becomes
        // small_UI/TianjiazHIFUbAO 1.
        GameObject prefab = resource_manager.load_prefab("TianjiazHIFUbAO 1");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void addZhiFuBao() {
        GameObject prefab = resource_manager.load_prefab("yijingtianjiazhifubao");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void bank_list() {
        GameObject prefab = resource_manager.load_prefab("yijingtianjiayinhangka");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void addbankCard() {
        GameObject prefab = resource_manager.load_prefab("tianjiayinhangka");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void add_coin() {
        // This only opens the add_coin panel. The coin sound is a separate call,
        // sound_manage.add_coin_music.
        GameObject prefab = resource_manager.load_prefab("add_coin");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void successJoinBank() {
        // As with addZhiFuBaoId, the trailing space and number are part of the resource path
        // small_UI/tianjiachenggong 1.
        GameObject prefab = resource_manager.load_prefab("tianjiachenggong 1");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void moneyPassword() {
        GameObject prefab = resource_manager.load_prefab("tianjiatixianmima");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void successZhiFuBao() {

    }
    public void successGetMoney() {
        GameObject prefab = resource_manager.load_prefab("tixianchenggong");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void inPassWord() {
        GameObject prefab = resource_manager.load_prefab("tixianshurumima");
        Instantiate(prefab, GameObject.Find("Canvas").transform);
    }
    public void changeLoginPassWord() {

    }
    public void changeMoneyPassWord() {

    }
}
