/*
 * Shows one page of a server list as rows and drives its page-number bar. Start resets to page 1,
 * subscribes guanggao to "recommendconent" and requests page 1 from HttpWork.recommend; each
 * ad_money reply stores the page count and instantiates one "iptzijing" row per entry. down and up
 * move nowIndex, slide the labels under page by 6 when the number leaves the visible range, and
 * click the matching label through TUIGUANGINDEX.indexOnclick, which clears the rows and requests
 * that page.
 */
using UnityEngine;
using UnityEngine.UI;
public class TUIGUANGCONTENT : MonoBehaviour
{
    /// <summary>
    /// These are static and shared with TUIGUANGINDEX. nowIndex is the current page and maxnumber
    /// is the page count from the last reply. Start sets nowIndex back to page 1 when the screen
    /// opens again.
    /// </summary>
    public static int nowIndex = 1;
    public static int changeIndex = 6;
    public static int minnumber = 1;
    public static int maxnumber;
    public Text total;
    public Transform page;
    /// <summary>
    /// Page count read by Update; it is 0 until the first reply, so every label above 0 is hidden
    /// until then.
    /// </summary>
    int maxint;
    public static TUIGUANGCONTENT _instance;
    public static TUIGUANGCONTENT instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TUIGUANGCONTENT)) as TUIGUANGCONTENT;
            }
            return _instance;
        }
    }

    public void down()
    {
        Debug.Log(1111);
        // Stops at the server's page count; while maxnumber is still 0, down does nothing.
        if (nowIndex >= maxnumber)
        {
            return;
        }
        nowIndex += 1;
        foreach (Transform tr in page)
        {
            // The shift happens at most once per call: labels 1–6 with nowIndex 7 become 7–12 with
            // Text1 red, and 7 is then not above Text6's 12.
            if (nowIndex > int.Parse(page.Find("Text6").GetComponent<Text>().text))
            {
                foreach (Transform label in page)
                {
                    int pagenumber = int.Parse(label.GetComponent<Text>().text);
                    pagenumber += 6;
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

            // Matching is by substring; indexOnclick clears the rows, requests the page and
            // recolours the bar.
            if (tr.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                tr.GetComponent<TUIGUANGINDEX>().indexOnclick();
            }
        }
    }
    public void up()
    {
        if (nowIndex <= 1)
            return;
        nowIndex -= 1;
        Debug.Log(nowIndex);
        foreach (Transform tr in page)
        {
            // Mirror of down: labels 7–12 with nowIndex 6 become 1–6, and Text6 turns red.
            if (nowIndex < int.Parse(page.Find("Text1").GetComponent<Text>().text))
            {
                foreach (Transform label in page)
                {
                    int pagenumber = int.Parse(label.GetComponent<Text>().text);
                    pagenumber -= 6;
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
            if (tr.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                tr.GetComponent<TUIGUANGINDEX>().indexOnclick();
            }
        }

    }
    void Start()
    {
        nowIndex = 1;
        // The listener is added before the request so the page-1 reply has a handler.
        Singleton<event_manager>.Instance.add_listener("recommendconent", guanggao);
        HttpWork.instance.recommend("1");
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("recommendconent", guanggao);
    }

    public void guanggao(string name, object udata)
    {
        ad_money ipt = (ad_money)udata;
        // Without pageCount the screen shows 0 pages and no rows; maxint and maxnumber keep their
        // earlier values.
        if (ipt.data.pageCount == null)
        {
            total.text = "0";
            return;
        }
        maxint = int.Parse(ipt.data.pageCount);
        maxnumber = int.Parse(ipt.data.pageCount);
        total.text = ipt.data.pageCount;
        Debug.Log("ipt.pageCount:" + ipt.pageCount);
        Debug.Log("ipt.total:" + ipt.total);
        // Height is 200 units per row, so 5 entries give 1000.
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * ipt.data.list.Length);
        for (int i = 0; i < ipt.data.list.Length; i++)
        {
            GameObject go = resource_manager.ipt_prefab("iptzijing");
            GameObject new_obj = Instantiate(go, transform);
            new_obj.GetComponent<zijingipt>().Data.text = ipt.data.list[i].created_at;
            // Type codes are tested by substring in order 0 to 6 and the first match sets IDname;
            // a type matching none keeps the prefab text.
            if (ipt.data.list[i].type.Contains("0"))
            {
                new_obj.GetComponent<zijingipt>().IDname.text = "提现";
            }
            else if (ipt.data.list[i].type.Contains("1"))
            {
                new_obj.GetComponent<zijingipt>().IDname.text = "广告收益";
            }
            else if (ipt.data.list[i].type.Contains("2"))
            {
                new_obj.GetComponent<zijingipt>().IDname.text = "推广收益";
            }
            else if (ipt.data.list[i].type.Contains("3"))
            {
                new_obj.GetComponent<zijingipt>().IDname.text = "平台提所有的手机";
            }
            else if (ipt.data.list[i].type.Contains("4"))
            {
                new_obj.GetComponent<zijingipt>().IDname.text = "平台提高级会员团队比例";
            }
            else if (ipt.data.list[i].type.Contains("5"))
            {
                new_obj.GetComponent<zijingipt>().IDname.text = "高级会员提下级比例";
            }
            else if (ipt.data.list[i].type.Contains("6"))
            {
                new_obj.GetComponent<zijingipt>().IDname.text = "抽奖记录";
            }
            // Status 0 gives a + prefix and status 1 a - prefix; any other status leaves money as
            // in the prefab.
            if (ipt.data.list[i].status.Contains("0"))
            {
                new_obj.GetComponent<zijingipt>().money.text = "+"+ipt.data.list[i].money;
            }
            else if (ipt.data.list[i].status.Contains("1"))
            {
                new_obj.GetComponent<zijingipt>().money.text = "-" + ipt.data.list[i].money;
            }
        }
    }

    public void DeleteOldImage()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every child is removed.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
    void Update()
    {
        foreach (Transform tr in page)
        {
            // Each frame, labels above maxint are hidden: with 8 pages and labels 7–12, only 7 and
            // 8 show.
            if (int.Parse(tr.GetComponent<Text>().text) > maxint)
            {
                tr.gameObject.SetActive(false);
            }
            else
            {
                tr.gameObject.SetActive(true);
            }
        }
    }
}
