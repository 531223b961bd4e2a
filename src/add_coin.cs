/*
 * A short-lived popup that shows the credited amount and drifts upward for two seconds before
 * destroying itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class add_coin : MonoBehaviour {

    // Use this for initialization
    float num_time;
    Text coin_text;
    float speed = 60;
    float time = 2;
    void Start () {
        // When today_most_money contains the marker text, that whole message is shown instead of
        // the amount from PersonMessage.money.
        if (Singleton<PersonMessage>.Instance.today_most_money.Contains("今日收益已满"))
        {
            transform.Find("Text").GetComponent<Text>().text = Singleton<PersonMessage>.Instance.today_most_money;
            return;
        }
        transform.Find("Text").GetComponent<Text>().text = "浏览收益+"+ Singleton<PersonMessage>.Instance.money;
    }

    public void addCoin(string name , object udata)
    {
        if(coin_text == null)
        {
            return;
        }
        coin_text.text = "+"+(string)udata;
        
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("add_coin", addCoin);
    }
    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, speed*Time.deltaTime, 0));
        num_time += Time.deltaTime;
        // At 60 units per second for 2 seconds, the popup rises about 120 units before it is
        // removed.
        if(num_time >= time)
        {
            num_time = 0;
            Destroy(gameObject);
        }
    }
}
