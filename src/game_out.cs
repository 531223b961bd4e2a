using UnityEngine;
using UnityEngine.UI;
public class game_out : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Read once at Start; later changes to the message are not shown.
        transform.GetComponent<Text>().text = Singleton<PersonMessage>.Instance.out_message;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
