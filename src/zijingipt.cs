using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The three text fields of one fund-record row. The code that instantiates the "iptzijing" prefab
/// fills them.
/// </summary>
public class zijingipt : MonoBehaviour {
    public Text IDname;
    public Text money;
    public Text Data;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
