/*
 * Shows the stored payment account. Start registers handlers for zhiFuBaoId and zhiFuBaoName
 * before calling HttpWork.account, and each handler writes the string it receives into its Text
 * field.
 */
using UnityEngine;
using UnityEngine.UI;

public class userDatayZhiFuBao : MonoBehaviour {
    public Text zhifubao;
    public Text peoplename;
    void Start()
    {
        Singleton<event_manager>.Instance.add_listener("zhiFuBaoId", zhiFuBaoId);
        Singleton<event_manager>.Instance.add_listener("zhiFuBaoName", zhiFuBaoName);
        HttpWork.instance.account();
    }
    public void zhiFuBaoId(string name, System.Object udata)
    {
        zhifubao.text = (string)udata;
    }
    public void zhiFuBaoName(string name, System.Object udata)
    {
        peoplename.text = (string)udata;
    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("zhiFuBaoId", zhiFuBaoId);
        Singleton<event_manager>.Instance.remove_listener("zhiFuBaoName", zhiFuBaoName);
    }
    void Update () {
		
	}
}
