/*
 * Page-number label that requests the advertising income page it shows. Clicking it, or a call
 * from guanggaocontent's up and down, clears the current rows, stores its number as
 * guanggaocontent.nowIndex, colours matching sibling labels red and asks HttpWork for that page.
 * The changemax and changmin events shift its number up or down by six.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class indexbutton : MonoBehaviour {
    public static indexbutton _instance;
    public static indexbutton instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(indexbutton)) as indexbutton;
            }

            return _instance;
        }
    }

    void Start () {
        Singleton<event_manager>.Instance.add_listener("changemax", changetext);
        Singleton<event_manager>.Instance.add_listener("changmin", changemin);
        transform.GetComponent<Button>().onClick.AddListener(indexOnclick);
    }
    public void changetext(string name,System.Object udata)
    {
        print("changetext");
        string indexchange = transform.GetComponent<Text>().text;
        int index = int.Parse(indexchange);
        // Example: a label showing 3 becomes 9, and changemin turns 9 back into 3.
        transform.GetComponent<Text>().text = (index+6).ToString();
    }
    public void changemin(string name, System.Object udata)
    {
        string indexchange = transform.GetComponent<Text>().text;
        int index = int.Parse(indexchange);
        transform.GetComponent<Text>().text = (index - 6).ToString();
    }

    public void indexOnclick()
    {
        print(222);
        guanggaocontent.instance.DeleteOldImage();
        //切换页数  改变子节点上的page
        string index = transform.GetComponent<Text>().text;
        guanggaocontent.nowIndex = int.Parse(index);

        // A number beyond the page count returns here without a request, after the old rows were
        // already removed and nowIndex set.
        if (guanggaocontent.nowIndex > guanggaocontent.maxnumber)
        {
            return;
        }


        foreach (Transform child in transform.parent)
        {
            // Matching uses Contains, so every sibling whose text includes these digits turns red
            // and the rest turn black.
            if (child.GetComponent<Text>().text.Contains(index))
            {
                child.GetComponent<Text>().color = Color.red;
            }
            else
            {
                child.GetComponent<Text>().color = Color.black;
            }
        }
        print(index);
        if (int.Parse(index) <= 1)
        {
            HttpWork.instance.AdmmentMoney(index);
        }
        else
        {
            HttpWork.instance.AdmmentMoney(index);
        }

    }
    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("changemax", changetext);
        Singleton<event_manager>.Instance.remove_listener("changmin", changemin);
    }
    void Update () {
		
	}
}
