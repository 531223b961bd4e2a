using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class newmoney : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Marks isback when this screen opens. Save writes it immediately.
        PlayerPrefs.SetString("isback", "is_back");
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update() {

    }
}
