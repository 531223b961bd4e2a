using UnityEngine;
using UnityEngine.UI;
public class pawsoodchange : MonoBehaviour
{
    public Text text;
    public Text text1;
    private void Update()
    {
        // Clears text once text1 has any character. It is not restored when text1 is emptied
        // again.
        if (text1.text.Length >= 1) {
            text.text = string.Empty; 
        }
    }
}
