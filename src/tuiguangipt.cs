using UnityEngine;
using UnityEngine.UI;

public class tuiguangipt : MonoBehaviour {

    public Text IDname;
    public Text Money;
    // Start is called before the first frame update
    void Start () {
        IDname.text = Singleton<PersonMessage>.Instance.username;

        // Added before the user-info request so that its recommend_money reaches recommendmoney and
        // is written to Money.
        Singleton<event_manager>.Instance.add_listener ("recommend_money", recommendmoney);
        HttpWork.instance.getUserInfo ();
    }
    void OnDestroy () {
        Singleton<event_manager>.Instance.remove_listener ("recommend_money", recommendmoney);
    }
    public void recommendmoney (string name, object udata) {
        if (Money == null)
            return;

        Money.text = (string) udata;
    }

    // Update is called once per frame
    void Update () {

    }
}
