/*
 * Makes each notice page label clickable and keeps the label bar in step. A click clears the
 * XITONGCONENT rows, sets nowIndex, colours the bar and requests the page from HttpWork.notice;
 * when the page reaches the static window edge changeIndex or minnumber, both edges move by 6 and
 * "changemax" or "changmin" makes every subscribed label shift its number, including those of the
 * other index screens.
 */
using UnityEngine;
using UnityEngine.UI;
public class XITONGINDEX : MonoBehaviour
{
    public static indexbutton _instance;
    public static indexbutton instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(indexbutton)) as indexbutton;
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
        XITONGCONENT.instance.DeleteOldImage();
        string page = transform.GetComponent<Text>().text;
        XITONGCONENT.nowIndex = int.Parse(page);
        // Uses >= here, so clicking the label equal to maxnumber returns before any colouring or
        // request.
        if (XITONGCONENT.nowIndex >= XITONGCONENT.maxnumber)
        {
            return;
        }
        foreach (Transform tr in transform.parent)
        {
            if (tr.GetComponent<Text>().text.Contains(page))
            {
                Debug.Log(tr.name);
                tr.GetComponent<Text>().color = Color.red;
            }
            else
            {
                tr.GetComponent<Text>().color = Color.black;
            }
        }
        Debug.Log(page);
        // Page 1 is requested without any window shift, so the bar starting at 1 never moves below
        // it.
        if (int.Parse(page) <= 1)
        {
            HttpWork.instance.notice(page);
            return;
        }
        HttpWork.instance.notice(page);
        if (int.Parse(page) > XITONGCONENT.maxnumber)
        {
            return;
        }
        // With changeIndex 6 and minnumber 1, clicking 6 makes them 12 and 7 and every label adds
        // 6, so labels 1–6 become 7–12 and Text1 (7) turns red; clicking 7 later makes them 6 and
        // 1, labels go back to 1–6 and Text6 (6) turns red.
        if (int.Parse(page) >= XITONGCONENT.changeIndex)
        {
            XITONGCONENT.changeIndex += 6;
            XITONGCONENT.minnumber += 6;
            Singleton<event_manager>.Instance.dispatch_event("changemax", null);
            foreach (Transform tr in transform.parent)
            {
                if (tr.name.Contains("Text1"))
                {
                    tr.GetComponent<Text>().color = Color.red;
                }
                else
                {
                    tr.GetComponent<Text>().color = Color.black;
                }
            }
        }
        else
        if (int.Parse(page) <= XITONGCONENT.minnumber)
        {
            XITONGCONENT.changeIndex -= 6;
            XITONGCONENT.minnumber -= 6;
            Singleton<event_manager>.Instance.dispatch_event("changmin", null);
            foreach (Transform tr in transform.parent)
            {
                if (tr.name.Contains("Text6"))
                {
                    tr.GetComponent<Text>().color = Color.red;
                }
                else
                {
                    tr.GetComponent<Text>().color = Color.black;
                }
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
