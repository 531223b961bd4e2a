/*
 * Lists promotion records. On start it listens for tuicontent and requests page 1 through
 * HttpWork.recommend. The handler builds one iptzijing row per record, showing the target
 * username, the amount and the creation time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class tuiguangcontent : MonoBehaviour {
    void Start () {
        Singleton<event_manager>.Instance.add_listener("tuicontent", tuicontent);
        HttpWork.instance.recommend("1");
    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("tuicontent", tuicontent);
    }
    public void tuicontent(string name, System.Object udata)
    {
        msg_recommend ipt = (msg_recommend)udata;
        Debug.Log(ipt.data.Length);
        // The content height is 200 units per record. For example, 5 records give 1000.
        GetComponent<RectTransform>().sizeDelta = new Vector2(0, 200 * ipt.data.Length);
        for (int i = 0; i < ipt.data.Length; i++)
        {
            GameObject button = resource_manager.ipt_prefab("iptzijing");
            var obj = GameObject.Instantiate(button, transform);
            obj.GetComponent<zijingipt>().IDname.text = ipt.data[i].target_username;
            obj.GetComponent<zijingipt>().money.text = ipt.data[i].money;
            obj.GetComponent<zijingipt>().Data.text = ipt.data[i].created_at;
        }
    }
    void Update () {
		
	}
}
