using UnityEngine;
using UnityEngine.UI;

public class contentipt : MonoBehaviour {

    // Start is called before the first frame update
    void Start () {
        // Added before the ad-money request; the handler ignores the event, and "2" is passed
        // through as-is.
        Singleton<event_manager>.Instance.add_listener ("zijingcontent", zijingcontent);

        //加载广告浏览
        HttpWork.instance.GetAdMoney ("2");
    }
    public void zijingcontent (string name, object udata) {
    }
    void OnDestroy () {
        Singleton<event_manager>.Instance.remove_listener ("zijingcontent", zijingcontent);
    }

    // Update is called once per frame
    void Update () {

    }
}
