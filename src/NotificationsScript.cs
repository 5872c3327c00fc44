/*
 * Schedules a week of repeating local reminders only once per install. Start checks a PlayerPrefs
 * key. When the key is absent, it registers 13 notifications 12 hours apart, each repeating
 * weekly, and then stores the key. Each notification's text is picked at random from a pool chosen
 * by the weekday of its first firing, so firings on Friday and Saturday get weekend texts.
 */
using UnityEngine;
using System;

public class NotificationsScript : MonoBehaviour
{

    /// <summary>
    /// Repeat period of every scheduled notification: seven days in seconds.
    /// </summary>
    public const long WEEK_SECONDS = 604800;
    public const long DAY_SECONDS = 86400;

    public string[] notifTextsRegular = new string[] { "Show your friends how to play", "Show your family", "Don’t forget your lesson today", "Time for fun! Let’s go!", "Don’t miss your reward today", "You gonna lose you reward today!", "Chopin is waiting for you", "Bach is wating for you", "Get your daily reward" };
    public string[] notifTextsFriday = new string[] { "Weekend is coming. Have fun!", "Let’s play before weekend" };
    public string[] notifTextsSaturday = new string[] { "Weekend! Let’s have some fun playing", "Weekend is no excuse. Let’s play!", "Show time. Let’s play" };

    /// <summary>
    /// Added to every local id before the id reaches LocalNotification, both when scheduling and
    /// when cancelling.
    /// </summary>
    int idModifier = 1684;

	// Use this for initialization
	void Start () {
        if (!WasNotificationsSet())
        {
            SetAllNotifications();
        }
	}

    private void SetAllNotifications()
    {
        // Delays step by 43200 seconds, or 12 hours. They run from 43200 for id 1 to 561600, or
        // 6.5 days, for id 13, and each notification repeats weekly after its first firing.
        SetRepeatingNotification(1, 43200,WEEK_SECONDS);
        SetRepeatingNotification(2, DAY_SECONDS,WEEK_SECONDS);
        SetRepeatingNotification(3, 129600,WEEK_SECONDS);
        SetRepeatingNotification(4, 172800,WEEK_SECONDS);
        SetRepeatingNotification(5, 216000,WEEK_SECONDS);
        SetRepeatingNotification(6, 259200,WEEK_SECONDS);
        SetRepeatingNotification(7, 302400,WEEK_SECONDS);
        SetRepeatingNotification(8, 345600,WEEK_SECONDS);
        SetRepeatingNotification(9, 388800,WEEK_SECONDS);
        SetRepeatingNotification(10, 432000, WEEK_SECONDS);
        SetRepeatingNotification(11,475200, WEEK_SECONDS);
        SetRepeatingNotification(12,518400, WEEK_SECONDS);
        SetRepeatingNotification(13,561600, WEEK_SECONDS);

        // The key is stored only after all 13 sends have returned, so if any send throws, the key
        // stays unset and Start schedules again on the next launch.
        NotificationsWasSet();
    }

    private void CancelAllNotifications()
    {
        LocalNotification.CancelNotification(1 + idModifier);
        LocalNotification.CancelNotification(2 + idModifier);
        LocalNotification.CancelNotification(3 + idModifier);
        LocalNotification.CancelNotification(5 + idModifier);
        LocalNotification.CancelNotification(8 + idModifier);
        LocalNotification.CancelNotification(11 + idModifier); 
        LocalNotification.CancelNotification(16 + idModifier); 
        LocalNotification.CancelNotification(23 + idModifier); 
        LocalNotification.CancelNotification(30 + idModifier);
    }

    private bool WasNotificationsSet()
    {
        // Any stored value other than -1 counts as set. NotificationsWasSet stores 1.
        if(PlayerPrefs.GetInt("RegularNotificationsSet",-1) == -1)
        {
            return false;
        }
        return true;
    }

    private void NotificationsWasSet()
    {
        PlayerPrefs.SetInt("RegularNotificationsSet",1);
    }

    private void SetNotification(int id,long seconds)
    {
        string text = GetMessage(seconds);
        LocalNotification.SendNotification(id + idModifier, seconds, "Drums", text, new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");
    }

    private void SetRepeatingNotification(int id,long seconds,long timeout)
    {
        // The text is chosen once, here, when scheduling, from the weekday of the first firing.
        LocalNotification.SendRepeatingNotification(id + idModifier, seconds, timeout, "Drums", GetMessage(seconds), new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty);
    }

    private string GetMessage(long timeFromNowInSeconds)
    {
        DayOfWeek dayOfWeek = CheckDayOfTheWeek(timeFromNowInSeconds);
        return GetRandomNotification(dayOfWeek);
    }

    /// <summary>
    /// Example: scheduled on a Thursday at 20:00 with a delay of 43200 seconds gives Friday at
    /// 08:00, so a Friday text.
    /// </summary>
    private DayOfWeek CheckDayOfTheWeek(long timeFromNowInSeconds)
    {
        DateTime dateTime = DateTime.Now;
        dateTime = dateTime.AddSeconds(timeFromNowInSeconds);
        return dateTime.DayOfWeek;
    }

    private string GetRandomNotification(DayOfWeek dayOfWeek)
    {
        System.Random rnd = new System.Random();
        int index;
        switch(dayOfWeek)
        {
            // Only Friday and Saturday have their own pools. Every other day, Sunday included,
            // uses notifTextsRegular. The upper bound of Next is exclusive, so the index always
            // stays inside the pool.
            case DayOfWeek.Friday:
                index = rnd.Next(0, notifTextsFriday.Length);
                return notifTextsFriday[index];
            case DayOfWeek.Saturday:
                index = rnd.Next(0, notifTextsSaturday.Length);
                return notifTextsSaturday[index];
            default:
                index = rnd.Next(0, notifTextsRegular.Length);
                return notifTextsRegular[index];
        }
    }
}
