using UnityEngine;
using UnityEngine.UI;
public class deta : MonoBehaviour
{
    int hour;
    int minute;
    int second;
    int year;
    int month;
    int day;
    // Start is called before the first frame update
    void Start()
    {
        hour = System.DateTime.Now.Hour;
        minute = System.DateTime.Now.Minute;
        second = System.DateTime.Now.Second;
        year = System.DateTime.Now.Year;
        month = System.DateTime.Now.Month;
        day = System.DateTime.Now.Day;
        // Zero-padded as year.month.day.hour:minute:second with a trailing space. It is set once
        // at start and never refreshed.
        transform.GetComponent<Text>().text = string.Format("{0:D4}.{1:D2}.{2:D2}.{3:D2}:{4:D2}:{5:D2} ", year, month, day, hour, minute, second);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
