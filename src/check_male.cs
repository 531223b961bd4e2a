/*
 * Keeps two toggles opposite each other: male starts on, and each toggle's change handler sets the
 * other toggle to the reverse of its own new state.
 */
using UnityEngine;
using UnityEngine.UI;
public class check_male : MonoBehaviour {
    public Toggle female;
    public Toggle male;
    private void Start () {
        male.isOn = true;
        female.isOn = false;
    }

    // Update is called once per frame
    void Update () {

    }
   
    public void on_male_click(bool is_on) {
        if (is_on) {
            female.isOn = false;
        } else {
            female.isOn = true;
        }
    }
    public void on_female_click (bool is_on) {
        if (is_on) {
            male.isOn = false;
        } else {
            male.isOn = true;
        }
    }
}
