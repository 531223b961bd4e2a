/*
 * Counts down an ad's viewing time and, at zero, credits the view: it refreshes user info, resumes
 * game_start.start, counts the ad, shows the add_coin popup and plays the coin sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class player : MonoBehaviour {
    public float number;
    int seconds_left = 10;
    public Text clockNumber;
    // Use this for initialization
    void Start () {

      
    }
	
	// Update is called once per frame
	void Update () {
        number -= Time.deltaTime;
        // The chain leaves seconds_left at the smallest threshold not below number: 6.4 passes 9,
        // 8 and 7 and shows 7; above 9 the label keeps 10.
        if(number <= 9)
        {
           seconds_left = 9;
        }
        if (number <= 8)
        {
            seconds_left = 8;
        }
        if (number <= 7)
        {
            seconds_left = 7;
        }
        if (number <= 6)
        {
            seconds_left = 6;
        }
        if (number <= 5)
        {
            seconds_left = 5;
        }
        if (number <= 4)
        {
            seconds_left = 4;
        }
        if (number <= 3)
        {
            seconds_left = 3;
        }
        if (number <= 2)
        {
            seconds_left = 2;
        }
        if (number <= 1)
        {
            seconds_left = 1;
        }
        clockNumber.text = seconds_left.ToString();
        
        if (number <= 0)
        {
            HttpWork.instance.getUserInfo();

            game_start.start = true;
            // Destroy takes effect at the end of the frame, so the remaining steps still run.
            Destroy(gameObject);
            game_start.times++;
            //添加金币数
            GameObject obj = resource_manager.load_prefab("add_coin");
            GameObject.Instantiate(obj, GameObject.Find("Canvas").transform);
            
            GL.Clear(true, true, Color.black);

            // The sound plays unless music_is_play is stored as 0; an unset key counts as 1.
            int music_is_play = PlayerPrefs.GetInt("music_is_play",1);
            if(music_is_play==0){
                return;
            }
            single<sound_manage>.Instance.add_coin_music();
        }
	}
}
