// Stand-in for Simple Android Notifications (namespace Assets.SimpleAndroidNotifications): local
// notifications are kept in a list and logged, never shown. CancelAll clears the list.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell }

	public class ScheduledNotification
	{
		public TimeSpan Delay;
		public string Message;
	}

	public static class NotificationManager
	{
		static int lastId;
		public static readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
		{
			Scheduled.Add(new ScheduledNotification { Delay = delay, Message = message });
			Debug.Log("Notification scheduled in " + delay + ": " + title + " - " + message);
			return ++lastId;
		}

		public static void CancelAll() { Scheduled.Clear(); }
	}
}
