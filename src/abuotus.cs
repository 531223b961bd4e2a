using UnityEngine;

/// <summary>
/// Has no logic; Start and Update are both empty.
/// </summary>
public class abuotus : MonoBehaviour {

    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
}
