/*
 * Lists system notices as rows: Start resets to page 1, subscribes guanggao to "xitonggonggao" and
 * requests page 1 from HttpWork.notice; each sys_msg reply adds one "iptxitonggonggao" row per
 * notice. down and up change nowIndex and click the matching XITONGINDEX label, which clears the
 * rows and requests that page.
 */
using UnityEngine;
using UnityEngine.UI;
public class XITONGCONENT : MonoBehaviour
{
    public static int nowIndex=1;
    public static int changeIndex = 6;
    /// <summary>
    /// Upper page limit checked by XITONGINDEX.indexOnclick; it starts at 9999 and this file never
    /// lowers it.
    /// </summary>
    public static int maxnumber=9999;
    public static int minnumber = 1;
    public Transform page;
    public Text total;
    public string text;
    public static XITONGCONENT _instance;
    public static XITONGCONENT instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(XITONGCONENT)) as XITONGCONENT;
            }
            return _instance;
        }
    }

    public void down()
    {
        // No upper check here: nowIndex rises even when no label shows the new number, in which
        // case nothing is clicked and no request is sent.
        nowIndex += 1;
        Debug.Log(nowIndex);
        foreach (Transform tr in page)
        {
            if (tr.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                Debug.Log(222);
                tr.GetComponent<XITONGINDEX>().indexOnclick();
            }

        }

    }
    public void up()
    {
        if (nowIndex <= 1) return;
        nowIndex -= 1;
        Debug.Log(guanggaocontent.nowIndex);
        foreach (Transform tr in page)
        {
            if (tr.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                Debug.Log(1111);
                tr.GetComponent<XITONGINDEX>().indexOnclick();
            }

        }



    }
    void Start()
    {
        nowIndex = 1;
        Singleton<event_manager>.Instance.add_listener("xitonggonggao", guanggao);
        HttpWork.instance.notice("1");
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("xitonggonggao", guanggao);
    }

    public void guanggao(string name, object udata)
    {
        sys_msg ipt = (sys_msg)udata;
        // Height is 200 units per notice; data is the notice array itself rather than a paged
        // wrapper.
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * ipt.data.Length);
        for (int i = 0; i < ipt.data.Length; i++)
        {

            GameObject go = resource_manager.ipt_prefab("iptxitonggonggao");
            GameObject new_obj = Instantiate(go, transform);
            new_obj.GetComponent<xitongipt>().Data.text = ipt.data[i].created_at;
            new_obj.GetComponent<xitongipt>().IDname.text = ipt.data[i].title;
            new_obj.GetComponent<xitongipt>().Text = ipt.data[i].content;
        }
    }

    public void DeleteOldImage()
    {
        // Destroy is deferred to the end of the frame, so the loop visits every child.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
    void Update()
    {

    }
}
