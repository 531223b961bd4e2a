using UnityEngine;
using UnityEngine.UI;

public class userDataTui : MonoBehaviour {
	public Text Id;
	public Text PhoneNumber;
	public Text tui;
    // Start is called before the first frame update
    void Start () {
		Id.text = "用户名："+Singleton<PersonMessage>.Instance.username;
		PhoneNumber.text = "手机号："+Singleton<PersonMessage>.Instance.phone;
		tui.text = "推广码："+Singleton<PersonMessage>.Instance.recommend_code;
    }
	public void copy(){
		Debug.Log(Singleton<PersonMessage>.Instance.recommend_code);
		// TextEditor copies only its selected text to the system clipboard, so SelectAll must run
		// before Copy.
		TextEditor text = new TextEditor();
		text.text = Singleton<PersonMessage>.Instance.recommend_code;
		text.SelectAll ();
		text.Copy();
	}
    // Update is called once per frame
    void Update () {

    }
}
