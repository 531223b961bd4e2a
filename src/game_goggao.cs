using UnityEngine;
using UnityEngine.UI;

public class game_goggao : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Read once at Start; later changes to the message are not shown.
        transform.GetComponent<Text>().text = Singleton<PersonMessage>.Instance.game_goggao;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
