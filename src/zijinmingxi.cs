/*
 * Shows the username from PersonMessage at Start and puts each "zijingmingxi" event's string
 * payload into money, subscribing in Start and unsubscribing in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
public class zijinmingxi : MonoBehaviour
{
    public Text idname;
    public Text money;
    // Use this for initialization
    void Start()
    {
        idname.text = Singleton<PersonMessage>.Instance.username;
        Singleton<event_manager>.Instance.add_listener("zijingmingxi", zijingmingxi);
    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("zijingmingxi", zijingmingxi);
    }
    public void zijingmingxi(string name, object udata)
    {
        // A missing money reference makes the event a no-op.
        if (money == null)
            return;
        money.text = (string)udata;
    }
}
