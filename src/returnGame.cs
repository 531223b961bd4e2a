using UnityEngine;

public class returnGame : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        // Removes this object when the user type contains "1"; a null type keeps it.
        if(Singleton<PersonMessage>.Instance.type == null)
            return;
        if (Singleton<PersonMessage>.Instance.type.Contains ("1")){
            Destroy(gameObject);
        }

    }

    // Update is called once per frame
    void Update () {

    }
}
