/*
 * Shows text delivered by the "guangyuwomen" event, after requesting it with
 * HttpWork.instance.article().
 */
using UnityEngine;
using UnityEngine.UI;
public class aboutus : MonoBehaviour {

    // Use this for initialization
    public Text text;
    void Start () {
        // The listener is added before the request so that it is in place when the reply is
        // raised.
        Singleton<event_manager>.Instance.add_listener("guangyuwomen", guangyuwomen);
        HttpWork.instance.article();
  
    }


    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("guangyuwomen", guangyuwomen);
    }

    public void guangyuwomen(string name, object udata)
    {
        if (text == null)
        {
            return;
        }
        text.text = (string)udata;
    }

    
    // Update is called once per frame
    void Update () {
		
	}
}
