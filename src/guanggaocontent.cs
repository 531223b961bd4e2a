/*
 * Pages through advertising income records. Start resets the shared page number, listens for the
 * guanggao event and asks HttpWork for page 1. The handler stores the page count, hides page
 * labels past it and builds one iptzijing row per record. The labels under page carry indexbutton
 * components. up and down move the static nowIndex and, when it leaves the six visible numbers,
 * shift every label by six before running the matching label's click handler, which clears the
 * rows and requests that page. Update keeps labels above the page count hidden every frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class guanggaocontent : MonoBehaviour {
    /// <summary>
    /// Page count from the latest response; it is static so indexbutton can stop a click on a label
    /// beyond it.
    /// </summary>
    public static int maxnumber;
    public Text total;
    public Transform page;
    /// <summary>
    /// 当前显示的第一页
    /// </summary>
    public static int nowIndex = 1;
    /// <summary>
    /// 改变前的index
    /// </summary>
    public static int changeIndex = 6;
    public static int minnumber = 1;
    /// <summary>
    /// Page count kept for Update. It stays 0 until the first response, so until then every label
    /// numbered above 0 is hidden.
    /// </summary>
    private int maxint = 0;

    public static guanggaocontent _instance;
    /// <summary>
    /// Finds the first guanggaocontent in the scene on first use and caches it; indexbutton reaches
    /// DeleteOldImage through it.
    /// </summary>
    public static guanggaocontent instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(guanggaocontent)) as guanggaocontent;
            }

            return _instance;
        }
    }
    public void down()
    {
        print(1111);
        print(maxnumber);
        print(nowIndex);
        // At the last page nothing changes, so the label block never shifts past the page count.
        if (nowIndex >= maxnumber)
        {
            return;
        }
        nowIndex++;

        foreach (Transform child in page)
        {
            // The test runs for each child, but after the first shift Text6 holds a number above
            // nowIndex, so the labels move by six only once. Example: labels 1 to 6 with nowIndex
            // going from 6 to 7 become 7 to 12, and Text1 (now 7) is marked red.
            if (nowIndex > int.Parse(page.Find("Text6").GetComponent<Text>().text))
            {
                foreach (Transform label in page)
                {
                    int pagenumber = int.Parse(label.GetComponent<Text>().text) + 6;
                    label.GetComponent<Text>().text = pagenumber.ToString();
                    if (label.name.Contains("Text1"))
                    {
                        label.GetComponent<Text>().color = Color.red;
                    }
                    else
                    {
                        label.GetComponent<Text>().color = Color.black;
                    }
                }
            }
            // A label whose text contains the new number gets its click handler run, which clears
            // the rows and requests that page.
            if (child.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                child.GetComponent<indexbutton>().indexOnclick();
            }
        }

    }
    public void up()
    {
        // Page 1 is the lower bound, so up does nothing there.
        if (nowIndex <= 1)
        {
            return;
        }
        nowIndex--;
        print(nowIndex);
        foreach (Transform child in page)
        {
            // Mirror of down. With labels 7 to 12 and nowIndex dropping to 6, they become 1 to 6
            // and Text6 (now 6) is marked red.
            if (nowIndex < int.Parse(page.Find("Text1").GetComponent<Text>().text))
            {
                foreach (Transform label in page)
                {
                    int pagenumber = int.Parse(label.GetComponent<Text>().text) - 6;
                    label.GetComponent<Text>().text = pagenumber.ToString();
                    if (label.name.Contains("Text6"))
                    {
                        label.GetComponent<Text>().color = Color.red;
                    }
                    else
                    {
                        label.GetComponent<Text>().color = Color.black;
                    }
                }
            }
            if (child.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                child.GetComponent<indexbutton>().indexOnclick();
            }
        }
    }

    void Start () {
        // nowIndex is static and outlives this object, so it is reset to match the page 1 request
        // below.
        nowIndex = 1;
        // The listener is added before the request so that guanggao receives the reply.
        Singleton<event_manager>.Instance.add_listener("guanggao", guanggao);
        HttpWork.instance.AdmmentMoney("1");
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("guanggao", guanggao);
    }

    public void guanggao(string name, System.Object udata)
    {
        ad_money ipt = (ad_money)udata;
        // A response without pageCount leaves the labels and rows untouched.
        if (ipt.data.pageCount == null)
        {
            return;
        }
        maxnumber = int.Parse(ipt.data.pageCount);
        total.text = ipt.data.pageCount;
        maxint = int.Parse(ipt.data.pageCount);


        // Labels whose number exceeds the page count are hidden here; Update repeats this every
        // frame.
        foreach (Transform child in page)
        {
            if (int.Parse(child.GetComponent<Text>().text) > int.Parse(ipt.data.pageCount))
            {
                child.gameObject.SetActive(false);
            }
        }
        Debug.Log("ipt.pageCount:" + ipt.pageCount);
        Debug.Log("ipt.total:" + ipt.total);

        // The content height is 200 units per record. For example, 10 records give 2000.
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * ipt.data.list.Length);
        for (int i = 0; i < ipt.data.list.Length; i++)
        {
            GameObject button = resource_manager.ipt_prefab("iptzijing");
            var obj = GameObject.Instantiate(button, transform);
            obj.GetComponent<zijingipt>().Data.text = ipt.data.list[i].created_at;
            // The type string is tested with Contains in this order, so the first listed digit it
            // contains wins. A type that matches none keeps the prefab's text.
            if (ipt.data.list[i].type.Contains("0"))
            {
                obj.GetComponent<zijingipt>().IDname.text = "提现";
            }
            else if (ipt.data.list[i].type.Contains("1"))
            {
                obj.GetComponent<zijingipt>().IDname.text = "广告收益";
            }
            else if (ipt.data.list[i].type.Contains("2"))
            {
                obj.GetComponent<zijingipt>().IDname.text = "推广收益";
            }
            else if (ipt.data.list[i].type.Contains("3"))
            {
                obj.GetComponent<zijingipt>().IDname.text = "平台提所有的手机";
            }
            else if (ipt.data.list[i].type.Contains("4"))
            {
                obj.GetComponent<zijingipt>().IDname.text = "平台提高级会员团队比例";
            }
            else if (ipt.data.list[i].type.Contains("5"))
            {
                obj.GetComponent<zijingipt>().IDname.text = "高级会员提下级比例";
            }
            else if (ipt.data.list[i].type.Contains("6"))
            {
                //手机抽奖记录  
                obj.GetComponent<zijingipt>().IDname.text = "抽奖记录";
            } 

            // Status 0 prefixes the amount with + and status 1 with -. Any other status leaves the
            // money text as the prefab has it.
            if (ipt.data.list[i].status.Contains("0"))
            {
                obj.GetComponent<zijingipt>().money.text = "+"+ipt.data.list[i].money;
            }
            else if (ipt.data.list[i].status.Contains("1"))
            {
                obj.GetComponent<zijingipt>().money.text = "-" + ipt.data.list[i].money;
            }
        }
    }

    /// <summary>
    /// 销毁前一页所有对象
    /// </summary>
    public void DeleteOldImage()
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same during the
        // loop and every child is visited.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Shows labels numbered up to maxint and hides the rest, so labels shifted by up or down
    /// follow the page count.
    /// </summary>
    void Update () {
        foreach (Transform child in page)
        {
            if (int.Parse(child.GetComponent<Text>().text) > maxint)
            {
                child.gameObject.SetActive(false);
            }
            else
            {
                child.gameObject.SetActive(true);
            }


        }
    }
}
