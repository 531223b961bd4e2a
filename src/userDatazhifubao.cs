/*
 * Holds account and name input fields; addZhiFuBao has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class userDatazhifubao : MonoBehaviour {
    public InputField zhanghao;
    public InputField peoplename;
    public void addZhiFuBao()
    {
    }
}
