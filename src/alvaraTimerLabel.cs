/*
 * Shows a live countdown on the UILabel of its object, refreshed once a second, toward an end time
 * that all instances share through a static field. EndTime accepts only values that
 * Convert.ToDateTime can parse, while StartEndingTime stores the string as given and adds this
 * component when it is missing.
 */
using UnityEngine;
using System;

public class alvaraTimerLabel : MonoBehaviour
{

    private static string endTime = "2020-01-01 00:00:00";
    public void StartEndingTime(GameObject gameObject, string endTime)
    {
        if (gameObject.GetComponent<alvaraTimerLabel>() == null)
            gameObject.AddComponent<alvaraTimerLabel>();

        alvaraTimerLabel.endTime = endTime;
    }

    public static string EndTime
    {
        set
        {
            try
            {
                // Parsing is the only validation; a value that fails is ignored and the previous
                // end time is kept.
                Convert.ToDateTime(value);
                alvaraTimerLabel.endTime = value;
            }
            catch (Exception)
            {
            }
        }
    }
    void Start()
    {
        InvokeRepeating("refreshLabel", 0f, 1f);
    }
    void refreshLabel()
    {
        UILabel label = GetComponent<UIWidget>() as UILabel;
        DateTime endTime = Convert.ToDateTime(alvaraTimerLabel.endTime);
        TimeSpan timeLeft = endTime.Subtract(DateTime.Now);
        if (timeLeft.TotalSeconds > 0)
        {
            // 1 day, 2 hours, 3 minutes and 4 seconds left shows as "还剩1天2小时3分4秒".
            label.text = "还剩" + timeLeft.Days + "天" + timeLeft.Hours + "小时" + timeLeft.Minutes + "分" + timeLeft.Seconds + "秒";
        }
        else
        {
            label.text = "已经结束！";
        }
    }
}
