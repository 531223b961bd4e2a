using UnityEngine;
using UnityEngine.UI;

public class gaoji : MonoBehaviour
{
    /// <summary>
    /// Sends the first recommend request and the account request in Awake, before any Start runs.
    /// </summary>
    void Awake()
    {
        HttpWork.instance.recommend("1");
        HttpWork.instance.account();
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
