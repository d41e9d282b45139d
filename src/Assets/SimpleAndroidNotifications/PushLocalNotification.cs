/*
 * Schedules and cancels local notifications through NotificationManager. AddNotification shows the
 * given body after the timeSpan delay, with a fixed title, an orange tint and the bell icon.
 * ClearAllScheduleLocalNotification cancels them all; the other methods do nothing or return
 * constants.
 */
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class PushLocalNotification
    {
        public bool isCanPush;
        public PushLocalNotification()
        {
            isCanPush = false;
        }
        public bool RateActive()
        {
            return true;
        }
        public void EnableLocalNotification()
        {
        }
        public void ClearRemoteNotifications()
        {
        }
        public void UnregisterForRemoteNotifications()
        {
        }
        public void ClearAllScheduleLocalNotification()
        {
            NotificationManager.CancelAll();
        }
        public void AddNotification(string body, System.TimeSpan timeSpan)
        {
            NotificationManager.SendWithAppIcon(timeSpan, "Beetle.io", body, new Color(1, 0.3f, 0.15f), NotificationIcon.Bell);
        }
    }
}
