/*
 * Shows the stored username on start and replaces the money text with the string sent by the
 * guanggaomingxi event. The listener is removed when the object is destroyed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class guanggaomingxi : MonoBehaviour {
    public Text idname;
    public Text money;
    void Start () {
        idname.text = Singleton<PersonMessage>.Instance.username;
        Singleton<event_manager>.Instance.add_listener("guanggaomingxi", Guanggaomingxi);
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("guanggaomingxi", Guanggaomingxi);
    }

    public void Guanggaomingxi(string name, System.Object udata)
    {
        if (money.text == null)
        {
            return;
        }
        money.text = (string)udata;
    }
    void Update () {
		
	}
}
