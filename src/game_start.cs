/*
 * Sets up the main scene. It fixes landscape orientation, keeps the screen awake and raises the
 * shared start flag. It then subscribes to the money and game_over events and fires the HttpWork
 * requests whose replies fill three money labels. The static start flag is what the scrolling and
 * timing scripts read to run or pause. times counts finished ads across reloads because static
 * fields survive scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class game_start : MonoBehaviour {

    public static bool start = false;
    public Text recommendMoney;
    public Text totalMoney;
    public Text todayMoney;
    // Use this for initialization
    void Awake()
    {
        Singleton<PersonMessage>.Instance.scee = 3;

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // Set in Awake so it is already true when objects loaded with this scene run their first
        // Update.
        start = true;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void Start ()
    {
        Singleton<event_manager>.Instance.add_listener("total_money", total_Money);
        Singleton<event_manager>.Instance.add_listener("recommend_money", recommendmoney);
        Singleton<event_manager>.Instance.add_listener("todaymoney", today_money);
        Singleton<event_manager>.Instance.add_listener("game_over", game_over);
        HttpWork.instance.getUserInfo();
        HttpWork.instance.recommend("1");
        HttpWork.instance.version();
        HttpWork.instance.advertisement();
        HttpWork.instance.account();
    }
    public static int times;
    public void game_over(string name, object udata)
    {
        ad status = (ad)udata;

        // A status of -1 shows the notice prefab and clears start, which freezes the movers until
        // something sets it again.
        if (status.status == -1)
        {
            GameObject gobj = resource_manager.load_prefab("game_goggao");
            GameObject.Instantiate(gobj, GameObject.Find("Canvas").transform);

            start = false;
        }
    }
    public void timer()
    {
        Debug.Log(222);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Each money handler ignores its event when its label is not assigned; the payload must be a
    /// string.
    /// </summary>
    public void today_money(string name, object udata)
    {
        if (todayMoney == null)
        {
            return;
        }
        todayMoney.text = (string)udata;
    }

    public void total_Money(string name, object udata)
    {
        if (totalMoney == null)
        {
            return;
        }
        totalMoney.text = (string)udata;
    }

    public void recommendmoney(string name, object udata)
    {
        if (recommendMoney == null)
        {
            return;
        }
        recommendMoney.text = (string)udata;
      
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("total_money", total_Money);
        Singleton<event_manager>.Instance.remove_listener("recommend_money", recommendmoney);
        Singleton<event_manager>.Instance.remove_listener("todaymoney", today_money);
        Singleton<event_manager>.Instance.remove_listener("game_over", game_over);
    }

    // Update is called once per frame
    void Update () {

        // times is raised by player after each ad; at 999999 the counter is zeroed and the scene
        // is reloaded from its build index.
        if (times >= 999999)
        {
            times = 0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void SceneChane()
    {
        single<sound_manage>.Instance.stop_music();
        SceneManager.LoadScene("gerenzhongx");
        Debug.Log(Singleton<PersonMessage>.Instance.username);
    }
}
