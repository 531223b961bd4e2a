using UnityEngine;
using UnityEngine.UI;

public class player : MonoBehaviour {
    public float number;
    int num = 10;
    public Text clockNumber;
    // Use this for initialization
    void Start () {

      
    }
	
	// Update is called once per frame
	void Update () {
        number -= Time.deltaTime;
        if(number <= 9)
        {
           num = 9;
        }
        if (number <= 8)
        {
            num = 8;
        }
        if (number <= 7)
        {
            num = 7;
        }
        if (number <= 6)
        {
            num = 6;
        }
        if (number <= 5)
        {
            num = 5;
        }
        if (number <= 4)
        {
            num = 4;
        }
        if (number <= 3)
        {
            num = 3;
        }
        if (number <= 2)
        {
            num = 2;
        }
        if (number <= 1)
        {
            num = 1;
        }
        clockNumber.text = num.ToString();
        
        if (number <= 0)
        {
            HttpWork.instance.getUserInfo();

            game_start.start = true;
            Destroy(gameObject);
            game_start.times++;
            //添加金币数
            GameObject obj = resource_manager.load_prefab("add_coin");
            GameObject.Instantiate(obj, GameObject.Find("Canvas").transform);
            
            GL.Clear(true, true, Color.black);

            int flag = PlayerPrefs.GetInt("music_is_play",1);
            if(flag==0){
                return;
            }
            single<sound_manage>.Instance.add_coin_music();
        }
	}
}
