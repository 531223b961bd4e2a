/*
 * Pages through fund detail records with the same scheme as guanggaocontent but its own static
 * state. Start resets nowIndex, listens for zijingcontent and requests page 1 through
 * HttpWork.GetAdMoney. The handler records the page count and builds one iptzijing row per record.
 * up and down move nowIndex, shift the six page labels by six when it leaves their range, and pass
 * control to the matching label's zijingindex component. Update shows only labels numbered up to
 * the page count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ZIJINGMINGXI : MonoBehaviour {
    /// <summary>
    /// Last page number from the latest reply; down stops here. It is separate from
    /// guanggaocontent.maxnumber.
    /// </summary>
    public static int maxnumber;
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

    public Text total;
    /// <summary>
    /// Page count read by Update. It is 0 before the first reply, so labels numbered above 0 stay
    /// hidden until then.
    /// </summary>
    private int maxint = 0;

    public static ZIJINGMINGXI _instance;
    /// <summary>
    /// Lazily finds and caches the first ZIJINGMINGXI in the scene.
    /// </summary>
    public static ZIJINGMINGXI instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ZIJINGMINGXI)) as ZIJINGMINGXI;
            }

            return _instance;
        }
    }
    public void down()
    {
        print(1111);
        // There is no movement past the last page, so the labels never shift beyond it.
        if (nowIndex >= maxnumber)
        {
            return;
        }
        nowIndex++;

        foreach (Transform child in page)
        {
            // Only the first child's pass can shift, because afterwards Text6 is above nowIndex.
            // Example: labels 7 to 12 with nowIndex moving from 12 to 13 become 13 to 18, and
            // Text1, now 13, turns red.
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
            // Each label whose text contains the new page number has its zijingindex handler run.
            if (child.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                child.GetComponent<zijingindex>().indexOnclick();
            }
        }

    }
    public void up()
    {
        // Page 1 is the floor; up does nothing there.
        if (nowIndex <= 1)
        {
            return;
        }
        nowIndex--;
        print(nowIndex);
        foreach (Transform child in page)
        {
            // Shifting down: labels 13 to 18 with nowIndex falling to 12 become 7 to 12, and
            // Text6, now 12, turns red.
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
                child.GetComponent<zijingindex>().indexOnclick();
            }
        }
    }

    void Start () {
        // The static index outlives this object, so it is set back to 1 to match the page 1
        // request.
        nowIndex = 1;
        Singleton<event_manager>.Instance.add_listener("zijingcontent", guanggao);
        HttpWork.instance.GetAdMoney("1");
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("zijingcontent", guanggao);
    }

    public void guanggao(string name, System.Object udata)
    {
        ad_money ipt = (ad_money)udata;
        // A reply with no pageCount is ignored entirely.
        if (ipt.data.pageCount == null)
        {
            return;
        }
        maxint = int.Parse(ipt.data.pageCount);
        maxnumber = int.Parse(ipt.data.pageCount);
        total.text = ipt.data.pageCount;
        // The height is 200 units per record; for example, 8 records give 1600. Hiding labels is
        // left to Update.
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * ipt.data.list.Length);
        for (int i = 0; i < ipt.data.list.Length; i++)
        {
            GameObject button = resource_manager.ipt_prefab("iptzijing");
            var obj = GameObject.Instantiate(button, transform);
            obj.GetComponent<zijingipt>().Data.text = ipt.data.list[i].created_at;
            // Contains checks run in order and the first hit sets the label. Type 5 shows the
            // record's username instead of a fixed title.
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
                obj.GetComponent<zijingipt>().IDname.text = ipt.data.list[i].username;
                Debug.Log("ipt.data.list[i].username:" + ipt.data.list[i].username);
            }
            else if (ipt.data.list[i].type.Contains("6"))
            {
                //手机抽奖记录  
                obj.GetComponent<zijingipt>().IDname.text = "抽奖记录";
            } 

            // Status 0 shows +amount and status 1 shows -amount. Other values keep the prefab's
            // text.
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
    public void DeleteOldImage()
    {
        // Destroy is deferred to the end of the frame, so childCount holds steady and each child
        // is destroyed.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Runs every frame: a label whose number is above maxint is hidden, and any other label is
    /// shown.
    /// </summary>
    void Update()
    {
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
