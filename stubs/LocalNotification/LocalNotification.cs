// Stand-in for the LocalNotification Android plugin (device local notifications). There is no device:
// scheduling and cancelling each log one line saying what would be shown and when. Pending ids are
// remembered so a cancel can tell whether something was scheduled; forgotten on Engine.OnReset.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode
    {
        Inexact
    }

    private static readonly HashSet<int> pending = new HashSet<int>();

    static LocalNotification()
    {
        Engine.OnReset += pending.Clear;
    }

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor,
                                        bool sound, bool vibrate, bool lights, string bigIcon,
                                        NotificationExecuteMode executeMode)
    {
        pending.Add(id);
        DateTime due = DateTime.Now.AddSeconds(delay);
        Debug.Log("NOTIFICATION scheduled #" + id + " in " + delay + " s (" + due.ToString("yyyy-MM-dd HH:mm:ss") + ", " +
                  executeMode + "): \"" + title + "\" \"" + message + "\"" + (sound ? " sound" : string.Empty) +
                  (vibrate ? " vibrate" : string.Empty) + (lights ? " lights" : string.Empty));
    }

    public static void CancelNotification(int id)
    {
        bool wasPending = pending.Remove(id);
        Debug.Log("NOTIFICATION cancelled #" + id + (wasPending ? string.Empty : " (none scheduled)"));
    }
}
