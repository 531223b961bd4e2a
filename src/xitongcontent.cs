/*
 * Lists system notices. Start listens for xitonggonggao and requests page 1 through
 * HttpWork.notice. The handler sizes the content at 200 units per notice and creates one
 * iptxitonggonggao row per notice, holding its title, full content and date.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class xitongcontent : MonoBehaviour {
    void Start () {
        Singleton<event_manager>.Instance.add_listener("xitonggonggao", xitong);
        HttpWork.instance.notice("1");
    }
    public void xitong(string name, System.Object udata)
    {
        sys_msg ipt = (sys_msg)udata;
        Debug.Log(ipt.data.Length);
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * ipt.data.Length);
        for (int i = 0; i < ipt.data.Length; i++)
        {
            GameObject button = resource_manager.ipt_prefab("iptxitonggonggao");
            var obj = GameObject.Instantiate(button, transform);
            obj.GetComponent<xitongipt>().IDname.text = ipt.data[i].title;
            // The content is kept as a plain string for the row's click handler rather than shown
            // in the row.
            obj.GetComponent<xitongipt>().Text = ipt.data[i].content;
            obj.GetComponent<xitongipt>().Data.text = ipt.data[i].created_at;
        }
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("xitonggonggao", xitong);
    }

    void Update () {
		
	}
}
