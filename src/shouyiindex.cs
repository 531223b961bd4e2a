/*
 * Page-number label for the team-money pager driven by tuigongshouyi: a click clears the old rows,
 * requests that page through HttpWork.team_money and colours the matching labels red. The
 * "changemax" and "changmin" events shift the number shown by plus or minus six, keeping each
 * label in step with its block of six pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class shouyiindex : MonoBehaviour
{
    public static shouyiindex _instance;
    public static shouyiindex instance
    {
        get
        {
            if (_instance == null)
            {
                // Looked up on first access and cached; with several labels in the scene this
                // returns whichever one FindObjectOfType finds.
                _instance = FindObjectOfType(typeof(shouyiindex)) as shouyiindex;
            }
            return _instance;
        }

    }

    void Awake()
    {

    }
    void Start()
    {
        transform.gameObject.SetActive(true);
        Singleton<event_manager>.Instance.add_listener("changemax", changetext);
        Singleton<event_manager>.Instance.add_listener("changmin", changemin);
        transform.GetComponent<Button>().onClick.AddListener(indexOnclick);
        Singleton<event_manager>.Instance.add_listener("zijingcontent", guanggao);
    }
    public void guanggao(string name, object udata)
    {
    }
    public void changetext(string name, object udata)
    {
        Debug.Log("changetext");
        string page = transform.GetComponent<Text>().text;
        // The text must hold an integer; for example, 3 becomes 9.
        transform.GetComponent<Text>().text = (int.Parse(page) + 6).ToString();
    }
    public void changemin(string name, object udata)
    {
        string page = transform.GetComponent<Text>().text;
        transform.GetComponent<Text>().text = (int.Parse(page) - 6).ToString();
    }
    public void indexOnclick()
    {
        tuigongshouyi.instance.DeleteOldImage();
        string page = transform.GetComponent<Text>().text;
        // The request and the nowIndex update happen before the maxnumber check, which only skips
        // the recolouring.
        HttpWork.instance.team_money(page);
        tuigongshouyi.nowIndex = int.Parse(page);
        if (tuigongshouyi.nowIndex > tuigongshouyi.maxnumber)
        {
            return;
        }


        // Every sibling under the same parent must carry a Text component.
        foreach (Transform item in transform.parent)
        {
            if (item.GetComponent<Text>().text.Contains(page))
            {
                Debug.Log(item.name);
                item.GetComponent<Text>().color = Color.red;
            }
            else
            {
                item.GetComponent<Text>().color = Color.black;
            }
        }
    }
    void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("changemax", changetext);
        Singleton<event_manager>.Instance.remove_listener("changmin", changemin);
        Singleton<event_manager>.Instance.remove_listener("zijingcontent", guanggao);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
