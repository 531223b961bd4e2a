/*
 * Page-number label for the team-list pager run by tuaduicontent. A click clears the old member
 * rows, asks HttpWork.teamList for the page shown, stores it as tuaduicontent.nowIndex, and
 * colours matching sibling labels red and the others black. The "changemax" and "changmin" events
 * move the number six up or down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class tuanduiindex : MonoBehaviour
{
    public static tuanduiindex _instance;
    public static tuanduiindex instance
    {
        get
        {
            if (_instance == null)
            {
                // Cached after the first lookup; FindObjectOfType returns one label even when
                // several exist.
                _instance = FindObjectOfType(typeof(tuanduiindex)) as tuanduiindex;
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
        transform.GetComponent<Text>().text = (int.Parse(page) + 6).ToString();
    }
    public void changemin(string name, object udata)
    {
        string page = transform.GetComponent<Text>().text;
        // Example: a label showing 9 drops to 3; the text must parse as an integer.
        transform.GetComponent<Text>().text = (int.Parse(page) - 6).ToString();
    }
    public void indexOnclick()
    {
        // Clearing first means only the new page's rows remain once its reply is handled.
        tuaduicontent.instance.DeleteOldImage();
        string page = transform.GetComponent<Text>().text;
        HttpWork.instance.teamList(page);
        tuaduicontent.nowIndex = int.Parse(page);
        // Past the last known page the request is still sent, but the highlight is left unchanged.
        if (tuaduicontent.nowIndex > tuaduicontent.maxnumber)
        {
            return;
        }
       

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
