using UnityEngine;

/// <summary>
/// Has no logic; Update is empty.
/// </summary>
public class personId : MonoBehaviour {

    // Update is called once per frame
    void Update () {

    }
}
