// Stand-in for the local notifications plug-in. There is no phone here: it keeps the scheduled
// notifications by id and prints each one.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    private static Dictionary<int, string> scheduled = new Dictionary<int, string>();

    /// <summary>
    /// bgColor, sound, vibrate, lights and bigIcon are ignored in this stub; the plug-in applies
    /// them to the notification it posts.
    /// </summary>
    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
    {
        Schedule(id, "in " + delay + " s", title, message);
    }

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
    {
        Schedule(id, "in " + delay + " s, every " + timeout + " s", title, message);
    }

    public static void CancelNotification(int id)
    {
        if (scheduled.Remove(id))
        {
            Debug.Log("notification " + id + " cancelled");
        }
    }

    private static void Schedule(int id, string when, string title, string message)
    {
        scheduled[id] = "notification " + id + " " + when + ": " + title + ": " + message;
        Debug.Log(scheduled[id]);
    }
}
