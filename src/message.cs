/*
 * Shows the message prefab under Canvas when PersonMessage carries one specific title. Before
 * calling HttpWork.instance.jiechu, it saves title and out_message to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class message : MonoBehaviour {

    public void commesage()
    {
        if (Singleton<PersonMessage>.Instance.title == "您有动态二维码消息"  && gaming == false)
        {
            string title = Singleton<PersonMessage>.Instance.title;
            string out_message = Singleton<PersonMessage>.Instance.out_message;
            GameObject obj = Instantiate(resource_manager.load_game_prefab("message_prefab"));
            obj.transform.SetParent(GameObject.Find("Canvas").transform, false);
            Debug.Log(title);
            Debug.Log(out_message);
            PlayerPrefs.SetString("title", title);
            PlayerPrefs.SetString("out_message", out_message);
            // While gaming is true, no further popup is shown. small_ui resets it when the player
            // leaves the scene.
            gaming = true;
            PlayerPrefs.Save();
            HttpWork.instance.jiechu();
        }
    }
}
