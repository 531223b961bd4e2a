/*
 * Makes each page-number label clickable: a click clears the rows of TUIGUANGCONTENT, requests the
 * label's page from HttpWork.recommend, stores it as the current page and colours the bar. Labels
 * also listen for "changemax" and "changmin" to shift their own number by 6.
 */
using UnityEngine;
using UnityEngine.UI;
public class TUIGUANGINDEX : MonoBehaviour
{ public static TUIGUANGINDEX _instance;
    public static TUIGUANGINDEX instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TUIGUANGINDEX)) as TUIGUANGINDEX;
            }
            return _instance;
        }
    }
    void Start()
    {
        Singleton<event_manager>.Instance.add_listener("changemax", changetext);
        Singleton<event_manager>.Instance.add_listener("changmin", changemin);
        transform.GetComponent<Button>().onClick.AddListener(indexOnclick);
    }
    /// <summary>
    /// Each label adds 6 to its own number, so one "changemax" event moves a bar showing 1–6 to
    /// 7–12.
    /// </summary>
    public void changetext(string name, object udata)
    {
        Debug.Log("changetext");
        string page = transform.GetComponent<Text>().text;
        transform.GetComponent<Text>().text = (int.Parse(page) + 6).ToString();
    }
    public void changemin(string name, object udata)
    {
        string page = transform.GetComponent<Text>().text;
        transform.GetComponent<Text>().text = (int.Parse(page) - 6).ToString();
    }
    public void indexOnclick()
    {
        TUIGUANGCONTENT.instance.DeleteOldImage();
        string page = transform.GetComponent<Text>().text;
        // The page is requested before the range check, so a number above maxnumber still loads
        // but the colours stay as they were.
        HttpWork.instance.recommend(page);
        TUIGUANGCONTENT.nowIndex = int.Parse(page);
        if (TUIGUANGCONTENT.nowIndex > TUIGUANGCONTENT.maxnumber)
        {
            return;
        }
        foreach (Transform tr in transform.parent)
        {
            // Labels whose text contains the clicked number turn red and the rest black.
            if (tr.GetComponent<Text>().text .Contains( page))
            {
                tr.GetComponent<Text>().color = Color.red;
            }
            else
            {
                tr.GetComponent<Text>().color = Color.black;
            }
        }
    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("changemax", changetext);
        Singleton<event_manager>.Instance.remove_listener("changmin", changemin);
    }
    void Update()
    {

    }
}
