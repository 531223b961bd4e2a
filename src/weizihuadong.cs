/*
 * Scrolls this object upward at a fixed speed for a time chosen from the length of its Text1
 * child, then leaves it in place. Start halves the speed on screens narrower than 1000 pixels;
 * Update picks a band by length and adds speed times deltaTime to the y position until passed_time
 * exceeds that band's limit.
 */
using UnityEngine;
using UnityEngine.UI;
public class weizihuadong : MonoBehaviour
{
    float passed_time = 0;
    /// <summary>
    /// Units per second; 20 gives about 60 units of travel in the 3 s band, and 10 on narrow
    /// screens about 30.
    /// </summary>
    float speed = 20;
    // Use this for initialization
    void Start()
    {
        if (Screen.width < 1000)
        {
            speed = 10;
        }
        Debug.Log(transform.Find("Text1").GetComponent<Text>().text.Length);
    }

    // Update is called once per frame
    void Update()
    {

        // Bands: 49–59 characters run 3 s, 108–179 run 5 s, 180–279 run 7 s, 280–359 run 9 s;
        // lengths up to 48 and 60–95 never move.
        if (transform.Find("Text1").GetComponent<Text>().text.Length > 48 && transform.Find("Text1").GetComponent<Text>().text.Length < 60)
        {
            passed_time += Time.deltaTime;
            if (passed_time > 3)
            {
                // This return ends the whole Update, so later blocks are skipped. passed_time is
                // never reset.
                return;
            }
            transform.position += new Vector3(0, speed * Time.deltaTime, 0);
        }
        else if (transform.Find("Text1").GetComponent<Text>().text.Length >= 108 && transform.Find("Text1").GetComponent<Text>().text.Length < 180)
        {
            passed_time += Time.deltaTime;
            if (passed_time > 5)
            {
                return;
            }
            transform.position += new Vector3(0, speed * Time.deltaTime, 0);
        }
        else if (transform.Find("Text1").GetComponent<Text>().text.Length >= 180 && transform.Find("Text1").GetComponent<Text>().text.Length < 280)
        {
            passed_time += Time.deltaTime;
            if (passed_time > 7)
            {
                return;
            }
            transform.position += new Vector3(0, speed * Time.deltaTime, 0);
        }
        else if (transform.Find("Text1").GetComponent<Text>().text.Length >= 280 && transform.Find("Text1").GetComponent<Text>().text.Length < 360)
        {
            passed_time += Time.deltaTime;
            if (passed_time > 9)
            {
                return;
            }
            transform.position += new Vector3(0, speed * Time.deltaTime, 0);
        }
        // Lengths 96–107 and 360 or more reach only this block, which caps at 11 s.
        else if (transform.Find("Text1").GetComponent<Text>().text.Length >= 96)
        {
            passed_time += Time.deltaTime;
            if (passed_time > 11)
            {
                return;
            }
            transform.position += new Vector3(0, speed * Time.deltaTime, 0);
        }

    }
}
