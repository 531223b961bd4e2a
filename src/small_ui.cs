/*
 * Button handlers for leaving a scene. chage_out and shutOut log out through HttpWork.instance and
 * load game_login. logi_Scee loads zx and restarts the periodic online call, and chage_Scee loads
 * gerenzhongx. Before leaving, the first three reset shared state in TiXian, gerenzhongxin,
 * message, PersonMessage, BankMessage and ZhiFuBaoMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class small_ui : MonoBehaviour
{

   
    void Start () {
        
    }

 
    void Update () {

    }

    public void chage_out () {
        TiXian.isback = false;
        gerenzhongxin.isback = false;
        // Clearing gaming lets message.commesage show its popup again.
        message.gaming = false;
        Singleton<PersonMessage>.Instance.type = null;
        Singleton<BankMessage>.Instance.is_bank = false;
        Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao = false;
        Singleton<ZhiFuBaoMessage>.Instance.user_id = null;
        Singleton<BankMessage>.Instance.user_id = null;
        HttpWork.instance.loginOut();
        SceneManager.LoadScene("game_login");
        // SceneManager.LoadScene switches scenes only at the end of the frame, so these later
        // lines still run. stop_music stops the clip only while music_is_play is 1.
        single<sound_manage>.Instance.stop_music();
        Singleton<PersonMessage>.Instance.is_playing = false;
    }
    public void logi_Scee() {
        TiXian.isback = false;
        gerenzhongxin.isback = false;
        message.gaming = false;
        Singleton<PersonMessage>.Instance.type = null;
        Singleton<BankMessage>.Instance.is_bank = false;
        Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao = false;
        Singleton<ZhiFuBaoMessage>.Instance.user_id = null;
        Singleton<BankMessage>.Instance.user_id = null;
        single<sound_manage>.Instance.stop_music();
        Singleton<PersonMessage>.Instance.is_playing = false;
        // Restarts sound_manage.timer every 5 seconds. It calls HttpWork.instance.online only
        // while PersonMessage.scee is 2 or 3.
        single<sound_manage>.Instance.netinit();
        SceneManager.LoadScene("zx");
    }
    public void chage_Scee() {
        SceneManager.LoadScene("gerenzhongx");
    }
    public void shutOut() {
        TiXian.isback = false;
        gerenzhongxin.isback = false;
        message.gaming = false;
        Singleton<PersonMessage>.Instance.type = null;
        Singleton<BankMessage>.Instance.is_bank = false;
        Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao = false;
        Singleton<ZhiFuBaoMessage>.Instance.user_id = null;
        Singleton<BankMessage>.Instance.user_id = null;
        HttpWork.instance.loginOut();
        SceneManager.LoadScene("game_login");
        single<sound_manage>.Instance.stop_music();
        Singleton<PersonMessage>.Instance.is_playing = false;
    }
    public void gengxin() {
        Debug.Log(Singleton<VersionMseeage>.Instance.down);
        // Opens the down link from VersionMseeage through Application.OpenURL.
        WWW www = new WWW(Singleton<VersionMseeage>.Instance.down);
        Application.OpenURL(www.url);
    }

    public void shut () {
        Destroy (gameObject);
    }
    public void gotoshezhi() {
        objResourecs.instance.gerenshezhi();
    }
}
