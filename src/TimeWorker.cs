using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rewrites the clock text every frame from the local system time.
/// </summary>
public class TimeWorker : MonoBehaviour {
    public Text CurrrentTimeText;

    int hour,
        minute,
        second,
        year,
        month,
        day;

    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        // One reading of the clock, so the fields all come from the same moment.
        System.DateTime now = System.DateTime.Now;
        hour = now.Hour;
        minute = now.Minute;
        second = now.Second;

        year = now.Year;
        month = now.Month;
        day = now.Day;

        // Each field is zero-padded, so hour 9, minute 5 and second 3 show as "09:05:03", and the
        // year always takes four digits.
        CurrrentTimeText.text = string.Format ("{0:D2}:{1:D2}:{2:D2} {3:D4}/{4:D2}/{5:D2}", hour, minute, second, year, month, day);
    }
}
