/*
 * Pages through team money the same way the team-list pager does: six labels sit under page, the
 * static nowIndex and maxnumber are shared with shouyiindex, and down and up shift the labels by
 * six and trigger the matching label's click. Start requests page 1 via HttpWork.team_money, and
 * each "tuanduishouyi" reply sets the page count, sizes the content and adds an "iptzijing" row
 * per entry with its date, alias and money.
 */
using UnityEngine;
using UnityEngine.UI;


public class tuigongshouyi : MonoBehaviour
{
    public Transform page;
    public static int nowIndex = 1;
    public static int changeIndex = 6;
    public Text total;
    /// <summary>
    /// Both start at 1, so before the first reply only label 1 is shown and down returns at once.
    /// </summary>
    private int maxint = 1;
    public static int maxnumber = 1;
    public static int minnumber = 1;
    public static tuigongshouyi _instance;
    public static tuigongshouyi instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(tuigongshouyi)) as tuigongshouyi;
            }
            return _instance;
        }

    }
    public void down()
    {
        Debug.Log(1111);
        // nowIndex never passes maxnumber, the last page count taken from a reply.
        if (nowIndex >= maxnumber)
        {
            return;
        }

        nowIndex++;
        foreach (Transform item in page)
        {
            // Example: with labels 1–6, nowIndex 6 becomes 7, which is greater than 6, so the
            // labels shift to 7–12 and Text1 turns red; Text6 then reads 12, so the shift is not
            // repeated for later labels.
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
            if (item.GetComponent<Text>().text.Contains(nowIndex.ToString()))
            {
                item.GetComponent<shouyiindex>().indexOnclick();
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
            // Example: with labels 13–18, nowIndex 13 becomes 12, which is below 13, so the labels
            // shift back to 7–12 with Text6 red.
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
                item.GetComponent<shouyiindex>().indexOnclick();
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Reset because the static keeps its value from a previous visit.
        nowIndex = 1;
        Singleton<event_manager>.Instance.add_listener("tuanduishouyi", guanggao);
        HttpWork.instance.team_money("1");
    }
    void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("tuanduishouyi", guanggao);
    }
    public void guanggao(string name, object udata)
    {
        team_money reply = (team_money)udata;
        if (reply.data.pageCount == null)
        {
            return;
        }
        maxint = int.Parse(reply.data.pageCount);
        maxnumber = int.Parse(reply.data.pageCount);
        total.text = reply.data.pageCount;
        // Each row takes 200 units; 3 entries give a height of 600, with a width delta of 0.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * reply.data.list.Length);
        for (int i = 0; i < reply.data.list.Length; i++)
        {
            var prefab = resource_manager.ipt_prefab("iptzijing");
            var gameobj = Instantiate(prefab, transform);
            gameobj.GetComponent<zijingipt>().Data.text = reply.data.list[i].created_at;
            gameobj.GetComponent<zijingipt>().IDname.text = reply.data.list[i].username_alias;
            // Money is shown with a leading plus sign; for example, "25" appears as "+25".
            gameobj.GetComponent<zijingipt>().money.text = "+" + reply.data.list[i].money;
        }
    }
    public void DeleteOldImage()  //删除旧图片
    {
        // Destroy takes effect at the end of the frame, so the loop sees every child at its
        // original index.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        foreach (Transform item in page)
        {
            // Labels above the page count are hidden; for example, a pageCount of 3 shows only 1–3
            // of the block 1–6.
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
