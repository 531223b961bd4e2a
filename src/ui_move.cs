/*
 * Scrolls one ad tile leftward while game_start.start is true. When it passes the sibling named
 * lift, it reports through ad_timing, jumps to the sibling named right and restores the unviewed
 * sprite for its type. Its fields are filled by objMove and updated by "objchange" events aimed at
 * its i.
 */
using UnityEngine;

using UnityEngine.UI;

public class ui_move : MonoBehaviour {

    Transform lift_obj;
    Transform right_obj;
    public string id;
    public string logo;
    public string content;
    public string time;
    public string type;
    public string name;
    public string size;
    public string money;
    public int length;
    public int i;

    public int speed = 20;
   
    void Start() 
    {
        if (Screen.width < 1000)
        {
            // Screens narrower than 1000 pixels move tiles at 15 instead of 20.
            speed = 15;
        }
        lift_obj = transform.parent.Find("lift");

        Singleton<event_manager>.Instance.add_listener("objchange", objchange);
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("objchange", objchange);
    }

    public void objchange(string name,object udata)
    {
        // Every tile hears every objchange event; only the one whose i equals the payload's i
        // takes the new data.
        jsondata message =  (jsondata)udata;

        if (i==message.i)
        {
        money = message.money;
        id = message.id;
        type = message.type;
        time = message.time;
        content = message.content;
            Debug.Log(message.i);
            Debug.Log(message.logo);
            // Contains is a substring test, so a new logo URL that is part of the current one
            // skips the reload.
            if (logo.Contains(message.logo))
            {
                return;
            }
            transform.Find("Image").GetComponent<LOGO_LOad>().load_Logo(message.logo);
            logo = message.logo;

            return;
        }
        
    }
    
    // Update is called once per frame
    void Update()
    {
       
        right_obj = transform.parent.Find("right");
        if (!game_start.start)
        {
            return;
        }
         transform.Translate(new Vector3(-speed*Time.deltaTime, 0, 0));

        if(transform.position.x <= lift_obj.position.x)
        {

            Debug.Log("HttpWork.instance.ad_timing()");
            HttpWork.instance.ad_timing();
            
            
             Vector2 right_pos = right_obj.position;
            transform.position = right_pos;

            // Resetting the sprite replaces the viewed image that objMove set when the ad was
            // opened.
            switch (type)
            {
                case "0":
                    transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("move_UI/one");
                    break;
                case "1":
                    transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("move_UI/two");
                    break;
                case "2":
                    transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("move_UI/three");
                    break;
            }
      
        }
     
    }
}
