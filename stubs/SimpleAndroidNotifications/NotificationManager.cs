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
		public int Id;
		public TimeSpan Delay;
		public string Title, Message;
	}

	public static class NotificationManager
	{
		static int lastId;
		public static readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
		{
			var n = new ScheduledNotification { Id = ++lastId, Delay = delay, Title = title, Message = message };
			Scheduled.Add(n);
			Debug.Log("Notification scheduled in " + delay + ": " + title + " - " + message);
			return n.Id;
		}

		public static void CancelAll() { Scheduled.Clear(); }
	}
}
