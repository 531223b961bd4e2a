/*
 * Page-number label for the ZIJINGMINGXI list: a click clears its rows, requests the page with
 * HttpWork.GetAdMoney, stores it as ZIJINGMINGXI.nowIndex and colours the bar. Like the other
 * index labels it shifts its own number by 6 on "changemax" and "changmin".
 */
using UnityEngine;
using UnityEngine.UI;
public class zijingindex : MonoBehaviour
{
   
    public static zijingindex _instance;
    public static zijingindex instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(zijingindex)) as zijingindex;
            }
            return _instance;
        }
    }
    private void Awake()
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
        // int.Parse throws if the label text is not numeric; one "changemax" turns a bar showing
        // 7–12 into 13–18.
        transform.GetComponent<Text>().text = (int.Parse(page) + 6).ToString();
    }
    public void changemin(string name, object udata)
    {
        string page = transform.GetComponent<Text>().text;
        transform.GetComponent<Text>().text = (int.Parse(page) - 6).ToString();
    }
    public void indexOnclick()
    {
        ZIJINGMINGXI.instance.DeleteOldImage();
        string page = transform.GetComponent<Text>().text;
        // The request goes out before the range check, so a page above ZIJINGMINGXI.maxnumber is
        // still requested but the colours stay unchanged.
        HttpWork.instance.GetAdMoney(page);
        ZIJINGMINGXI.nowIndex = int.Parse(page);
        if (ZIJINGMINGXI.nowIndex > ZIJINGMINGXI.maxnumber)
        {
            return;
        }
        // Each label whose text contains the clicked number turns red and the rest black.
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

    }
    private void OnDestroy()
    {
        // Removes all three listeners added in Start so the event manager keeps no handlers of a
        // destroyed label.
        Singleton<event_manager>.Instance.remove_listener("changemax", changetext);
        Singleton<event_manager>.Instance.remove_listener("changmin", changemin);
        Singleton<event_manager>.Instance.remove_listener("zijingcontent", guanggao);
    }
    void Update()
    {

    }
}
