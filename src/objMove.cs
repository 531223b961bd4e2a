/*
 * Builds the scrolling row of ad tiles and plays them in turn. Each "objstartmove" event carries
 * one jsondata item and adds a tile named by its order (1, 2, 3 and so on), copying the item into
 * the tile's ui_move. While game_start.start is true, Update finds the tile named obj_number every
 * seven seconds. It opens the matching ad view, credits it through HttpWork and clears start. That
 * pauses everything until the ad's player countdown sets start back to true.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Events;

public class objMove : MonoBehaviour {
    public Transform right;
    float passed_time;
    int length;
    // Use this for initialization
    void Start () {
        // Integer division gives six tile slots per screen width: on a 1920-pixel screen
        // crossnumber is 320.
        crossnumber = Screen.width / 6;
        Singleton<event_manager>.Instance.add_listener("objstartmove", objstartmove);
	}
    int number = 1;

    int obj_number = 1;

    public void objstartmove(string name ,object udata)
    {
        Debug.Log(9999999);
        jsondata message = (jsondata)udata;

        // length comes from the latest item and bounds the obj_number cycle in Update.
        length = message.length;
        // The right marker, where ui_move sends tiles that reach the left edge, sits after the
        // last slot but never inside the screen: 4 items at 320 give 1280, raised to 1920, while
        // 10 items give 3200.
        float right_move = message.length * crossnumber;
        if(right_move <= Screen.width)
        {
            right_move = Screen.width;
        }
        // Assigning the Vector2 to the 3D position sets z to 0.
        right.transform.GetComponent<RectTransform>().position = new Vector2(right_move, right.transform.position.y);
        // Each type loads its own prefab. The tile is named by number and placed at number times
        // crossnumber, e.g. tile 3 at 960 on a 1920-pixel screen, since Update finds tiles by that
        // name. A type outside 0 to 2 makes no tile yet still advances number.
        switch (message.type)
        {
            case "0":
                GameObject obj = resource_manager.load_move_prefab("moveOne");
                // Tiles are children of this object, so the lift and right markers that ui_move
                // looks up must be children of it too.
                GameObject insta = GameObject.Instantiate(obj, transform);
               insta.name = number.ToString();
                insta.transform.Find("Image").GetComponent<LOGO_LOad>().load_Logo(message.logo);
                insta.transform.GetComponent<RectTransform>().position = new Vector2(number * crossnumber, insta.transform.position.y);
                ui_move move = insta.GetComponent<ui_move>();
                move.content = message.content;
                move.time = message.time;
                move.logo = message.logo;
                move.money = message.money;
                move.size = message.size;
                move.type = message.type;

                move.id = message.id;
                move.name = message.name;
                move.length = message.length;
                move.i = message.i;

                break;
            case "1":
                GameObject objtwo = resource_manager.load_move_prefab("moveTwo");
                GameObject instatwo = GameObject.Instantiate(objtwo, transform);
                instatwo.name = number.ToString();
                instatwo.transform.Find("Image").GetComponent<LOGO_LOad>().load_Logo(message.logo);
                instatwo.transform.GetComponent<RectTransform>().position = new Vector2(number * crossnumber, instatwo.transform.position.y);
                ui_move movetwo = instatwo.GetComponent<ui_move>();
              
                movetwo.content = message.content;
                movetwo.time = message.time;
                movetwo.logo = message.logo;
                movetwo.money = message.money;
                movetwo.size = message.size;
                movetwo.type = message.type;

                movetwo.id = message.id;
                movetwo.name = message.name;
                movetwo.length = message.length;
                movetwo.i = message.i;
                break;
            case "2":
                GameObject objthree = resource_manager.load_move_prefab("moveThree");
                GameObject instathree = GameObject.Instantiate(objthree, transform);
                instathree.name = number.ToString();
                instathree.transform.Find("Image").GetComponent<LOGO_LOad>().load_Logo(message.logo);
                instathree.transform.GetComponent<RectTransform>().position = new Vector2(number * crossnumber, instathree.transform.position.y);
                ui_move movethree = instathree.GetComponent<ui_move>();
            
                movethree.content = message.content;
                movethree.time = message.time;
                movethree.logo = message.logo;
                movethree.money = message.money;
                movethree.size = message.size;
                movethree.type = message.type;

                movethree.id = message.id;
                movethree.name = message.name;
                movethree.length = message.length;
                movethree.i = message.i;
                break;
        }

        number++;
    }

    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("objstartmove", objstartmove);
    }
    int crossnumber;
    float ad_interval = 7;
    // Update is called once per frame
    void Update () {
        if (!game_start.start)
        {
            return;
        }
        // The clock only runs while start is true, so time spent inside an ad does not count
        // toward the next one.
        passed_time += Time.deltaTime;
        if (passed_time >= ad_interval)
        {
            passed_time = 0;
            // Clearing start pauses the scrolling tiles, the walker and this timer until player
            // finishes its countdown.
            game_start.start = false;
            GameObject tile = GameObject.Find(obj_number.ToString());
            ui_move move = tile.GetComponent<ui_move>();
            // Type 0 opens a text view showing content, type 1 an image view that loads content as
            // a URL, and type 2 a video view that plays content as a URL. Every branch stores
            // money for the add_coin popup. Each also hands time to player as the countdown in
            // seconds, so time must be numeric text. Each marks the tile with a viewed sprite and
            // reports id and money through MoneyToPerson.
            switch (move.type)
            {
                case "0":
                    GameObject obj = resource_manager.load_game_prefab("wenzi");
                    GameObject insta = GameObject.Instantiate(obj, transform.parent);
                    Singleton<PersonMessage>.Instance.money = move.money;
                    insta.GetComponent<player>().number = System.Convert.ToSingle(move.time);
                    insta.transform.Find("Image").Find("GameObject").Find("Image").Find("Text1").GetComponent<Text>().text = move.content;
                    game_start.start = false;
                    tile.GetComponent<Image>().sprite = Resources.Load<Sprite>("move_UI/IMG_3053");
                    HttpWork.instance.MoneyToPerson(move.id, move.money);
                    Debug.Log(move.id + ":" + move.money);
                    break;
                case "1":
                    GameObject img = resource_manager.load_game_prefab("image");
                    GameObject inst = GameObject.Instantiate(img, transform.parent);
                    Singleton<PersonMessage>.Instance.money = move.money;
                    inst.GetComponent<player>().number = System.Convert.ToSingle(move.time);
                    inst.transform.Find("Image (1)").Find("Image").GetComponent<LOGO_LOad>().load_Logo(move.content);
                    game_start.start = false;
                    tile.GetComponent<Image>().sprite = Resources.Load<Sprite>("move_UI/IMG_3055");
                    HttpWork.instance.MoneyToPerson(move.id, move.money);
                    break;
                case "2":
                    GameObject objplayer = resource_manager.load_game_prefab("player");
                    GameObject instaplayer = GameObject.Instantiate(objplayer, transform.parent);
                    Singleton<PersonMessage>.Instance.money = move.money;
                    instaplayer.transform.Find("player").Find("video").GetComponent<UnityEngine.Video.VideoPlayer>().url = move.content;
                    instaplayer.transform.Find("player").Find("video").GetComponent<UnityEngine.Video.VideoPlayer>().Play();
                    instaplayer.GetComponent<player>().number = System.Convert.ToSingle(move.time);
                    Debug.Log("message.content:" + move.content);
                    Debug.Log("URL:" + instaplayer.transform.Find("player").Find("video").GetComponent<UnityEngine.Video.VideoPlayer>().url);
                     game_start.start = false;
                    tile.GetComponent<Image>().sprite = Resources.Load<Sprite>("move_UI/IMG_3054");
                    HttpWork.instance.MoneyToPerson(move.id, move.money);
                    Debug.Log(move.id + ":" + move.money);
                    break;
                 
            }

            // Cycles through tiles 1 to length: with length 3 the order is 1, 2, 3, 1.
            obj_number++;
            if (obj_number > length)
            {
                obj_number = 1;
            }
        }
    }
}
