/*
 * Pages through the team list: six label children under page show consecutive page numbers, and
 * down and up step the static nowIndex, shift the labels by six when it leaves the block and click
 * the matching label's tuanduiindex. Each "tuanduicontent" reply sets the page count, resizes this
 * content rect and adds one row per member. DeleteOldImage clears the rows before a new page
 * loads, and Update hides labels above the page count.
 */
using UnityEngine;
using UnityEngine.UI;


public class tuaduicontent : MonoBehaviour
{
    public Transform page;
    /// <summary>
    /// These statics are shared with tuanduiindex, which writes nowIndex and reads maxnumber.
    /// </summary>
    public static int nowIndex = 1;
    public static int changeIndex = 6;
    public Text total;
    /// <summary>
    /// Defaults to 20 until the first reply supplies pageCount.
    /// </summary>
    private int maxint = 20;
    public static int maxnumber = 20;
    public static int minnumber = 1;
    public static tuaduicontent _instance;
    public static tuaduicontent instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(tuaduicontent)) as tuaduicontent;
            }
            return _instance;
        }

    }
    public void down()
    {
        Debug.Log(1111);
        if (nowIndex >= maxnumber)
        {
            return;
        }

        nowIndex++;
        foreach (Transform item in page)
        {
            // Example: with labels 1–6, nowIndex goes from 6 to 7; 7 exceeds Text6, so the labels
            // become 7–12 with Text1 red. Text6 then reads 12, so the shift runs once per call.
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
            // The label whose text contains the new index loads that page through its click
            // handler.
            if (item.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                item.GetComponent<tuanduiindex>().indexOnclick();
            }
        }

    }
    public void up()
    {
        if (nowIndex <= 1)
        {
            return;
        }
        nowIndex--;
        Debug.Log(nowIndex);
        foreach (Transform item in page)
        {
            // Example: with labels 7–12, nowIndex goes from 7 to 6; 6 is below Text1, so the
            // labels become 1–6 with Text6 red.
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
            if (item.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                item.GetComponent<tuanduiindex>().indexOnclick();
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        nowIndex = 1;
        Singleton<event_manager>.Instance.add_listener("tuanduicontent", guanggao);
        HttpWork.instance.teamList("1");
    }
    void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("tuanduicontent", guanggao);
    }
    public void guanggao(string name, object udata)
    {
        team_list reply = (team_list)udata;
        // A reply without a page count leaves the pager and the rows unchanged.
        if (reply.data.pageCount == null)
        {
            return;
        }
        maxint = int.Parse(reply.data.pageCount);
        maxnumber = int.Parse(reply.data.pageCount);
        total.text = reply.data.pageCount;
        // Each row takes 200 units of height; for example, 5 members give a height of 1000.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * reply.data.list.Length);
        for (int i = 0; i < reply.data.list.Length; i++)
        {
            var prefab = resource_manager.ipt_prefab("ipt_dif");
            var gameobj = Instantiate(prefab, transform);
            gameobj.GetComponent<zijingipt>().IDname.text = reply.data.list[i].username_alias;
            gameobj.GetComponent<zijingipt>().Data.text = reply.data.list[i].created_at;
        }
    }
    public void DeleteOldImage()  //删除旧图片
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount and the indices stay
            // stable while the loop runs.
            Destroy(transform.GetChild(i).gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        foreach (Transform item in page)
        {
            // Example: a pageCount of 8 with labels 7–12 hides 9–12.
            if (int.Parse(item.GetComponent<Text>().text) > maxint)
            {
                item.gameObject.SetActive(false);
            }
            else
            {
                item.gameObject.SetActive(true);
            }
        }
    }

}
