using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The device's local notifications. Off a device nothing is shown: the scheduled notifications
/// are kept by ID until cancelled.
/// </summary>
public class LocalNotificationAndroid
{
    public class Notification
    {
        public int id;
        public long delay;
        public long timeout;
        public string title;
        public string message;
        public Color32 bgColor;
        public bool sound;
        public bool vibrate;
        public bool lights;
        public string bigIcon;
    }

    private static Dictionary<int, Notification> s_scheduled = new Dictionary<int, Notification>();

    /// <summary>
    /// Schedules notification id to show after delay seconds and then every timeout seconds,
    /// replacing an earlier one with the same id.
    /// </summary>
    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        Notification n = new Notification();
        n.id = id;
        n.delay = delay;
        n.timeout = timeout;
        n.title = title;
        n.message = message;
        n.bgColor = bgColor;
        n.sound = sound;
        n.vibrate = vibrate;
        n.lights = lights;
        n.bigIcon = bigIcon;
        s_scheduled[id] = n;
    }

    public static void CancelNotification(int id)
    {
        s_scheduled.Remove(id);
    }
}
