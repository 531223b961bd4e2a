/*
 * Opens the message box's sub-screens and switches to the game scene. Each open method takes one
 * assigned prefab through the same three steps: Instantiate, SetActive(true), then
 * SetParent(transform, false). None of them keeps a reference to the clone or checks whether one
 * is already open, so every call adds another copy under this object. SceneChange sets the static
 * gaming flag before loading the scene so the flag can still be read after the switch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏界面顶部的消息信箱
/// </summary>
public partial class message : MonoBehaviour 
{
    /// <summary>
    /// Each prefab field must be assigned in the Inspector; Instantiate throws if its source is
    /// null, and the screen then never opens.
    /// </summary>
    public GameObject tuiguangma;//推广码预设
	public GameObject tuigangshouyi;//推广收益预设
    public GameObject tixianobj;//游戏内提现预设体
    public GameObject zijinbiandongobj;//游戏内资金变动预设体
    public GameObject xitonggonggaoobj;//游戏系统公告预设体
    public GameObject banbenfankuiobj;//版本反馈预设体
    public GameObject yutianneirongobj;//玩法探秘预设体
    public GameObject tuichudengluobj;//退出登录预设体
    public GameObject banbenxinxiobj;//版本信息预设体
    public GameObject tuanduishouyi;//团队收益
    public GameObject gaozjizijimingxi;//高级资金
    public Canvas canvas;
    /// <summary>
    /// 跳转到高级资金明细界面
    /// </summary>
    public void gaojizijimingxi()
    {
        // The clone starts at the scene root and is only moved under this object by the SetParent
        // call below.
        GameObject screen = Instantiate(gaozjizijimingxi);
        // Activating the clone means the prefab itself may be saved inactive and still open
        // visibly.
        screen.SetActive(true);
        // Passing false keeps the prefab's own local position, rotation and scale, so the screen
        // lays out relative to this parent instead of holding its old world placement.
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到团队收益界面
    /// </summary>
    public void tuandui()
    {
        GameObject screen = Instantiate(tuanduishouyi);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到推广码界面
    /// </summary>
    public void tuiguang()
    {
        GameObject screen = Instantiate(tuiguangma);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到推广收益界面
    /// </summary>
    public void guikuangmingxi()
    {
        GameObject screen = Instantiate(tuigangshouyi);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到游戏内提现界面
    /// </summary>
    public void tixian()
    {
        GameObject screen = Instantiate(tixianobj);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到游戏资金变动
    /// </summary>
    public void zijibiandong()
    {
        GameObject screen = Instantiate(zijinbiandongobj);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到游戏系统公告
    /// </summary>
    public void titonggonggao()
    {
        GameObject screen = Instantiate(xitonggonggaoobj);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到游戏版本反馈
    /// </summary>
    public void banbenfankui()
    {
        GameObject screen = Instantiate(banbenfankuiobj);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到游戏玩法探秘
    /// </summary>
    public void yitianneirong()
    {
        GameObject screen = Instantiate(yutianneirongobj);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到退出登录
    /// </summary>
    public void tuichudenglu()
    {
        GameObject screen = Instantiate(tuichudengluobj);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
    /// <summary>
    /// 跳转到版本信息
    /// </summary>
    public void banbenxinxi()
    {
        GameObject screen = Instantiate(banbenxinxiobj);
        screen.SetActive(true);
        screen.transform.SetParent(transform, false);
    }
	/// <summary>
	/// Being static, the value stays in memory when the scene is unloaded, and every instance
	/// shares it.
	/// </summary>
	public static bool gaming = false;
    /// <summary>
    /// 加载游戏游戏界面
    /// </summary>
    public void SceneChange()
    {
        // This is set before LoadScene because any code after that call runs while the scene
        // switch is already under way.
        gaming = true;
        // The scene name must match a scene in the build settings exactly, or the load fails.
        SceneManager.LoadScene("game_start");
    }
    void Start()
    {
       
    }
   

    // Update is called once per frame
    void Update () {

	}
}
