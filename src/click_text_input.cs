/*
 * Lets a click turn an input field on and off, and keeps it focused on every frame while it is on.
 * The placeholder text hides once the field gains focus and comes back whenever the field is
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;
public class click_text_input : MonoBehaviour {
    bool is_click;
    public InputField text_input;
    public Text place_text;
    // Start is called before the first frame update
    void Start () {
        is_click = false;
        text_input.enabled = false;
    }
    public void on_click () {
        if (is_click == false) {
            text_input.enabled = true;
            is_click = true;
            return;
        }
        is_click = false;
        text_input.enabled = false;
    }
    // Update is called once per frame
    void Update () {
        if (is_click == true) {
            // This runs every frame while is_click is set, so focus comes back whenever it is
            // lost.
            text_input.ActivateInputField();
        }
        if (text_input.isFocused == true) {
            place_text.enabled = false;
            text_input.image.raycastTarget = true;
        } else {
            text_input.image.raycastTarget = false;
        }
        if (text_input.GetComponent<InputField>().text == "" || text_input.GetComponent<InputField>().text == null) {
            place_text.enabled = true;
        }
       
    }
}
