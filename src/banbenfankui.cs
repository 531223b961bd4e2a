/*
 * Feedback form: VersionMessage sends the typed text through HttpWork.massageReturn, and the reply
 * arrives as a massageBack event shown in returntext.
 */
using UnityEngine;
using UnityEngine.UI;

public class banbenfankui : MonoBehaviour {

    public InputField text;
    public Text returntext;

    // Start is called before the first frame update
    void Start () {
        Singleton<event_manager>.Instance.add_listener ("massageBack", massageBack);
    }

    void OnDestroy () {
        Singleton<event_manager>.Instance.remove_listener ("massageBack", massageBack);
    }

    public void massageBack (string name, object udata) {
        returntext.text = (string) udata;
    }

    public void VersionMessage () {
        Debug.Log (text.text.Length);
        // Rejects the field when it is empty or still holds its prompt text.
        if (text.text.Contains ("填写反馈意见") || text.text.Length < 1 ) {
            returntext.text = "内容不能为空";
            return;
        }
        HttpWork.instance.massageReturn (text.text);
        Debug.Log (text.text);
    }

    // Update is called once per frame
    void Update () {

    }
}
