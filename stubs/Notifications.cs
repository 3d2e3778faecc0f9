// Stand-in for the Simple Android Notifications asset: keeps notifications scheduled and prints them.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Message, Bell }

    public static class NotificationManager
    {
        internal static readonly List<string> s_Scheduled = new List<string>();

        /// <summary>
        /// Only records and prints; colour and icon go unused, unlike the asset's real Android
        /// notification.
        /// </summary>
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon icon = NotificationIcon.Bell)
        {
            string line = "notification: in " + delay.TotalDays.ToString(CultureInfo.InvariantCulture) + " days: " + title + ": " + message;
            s_Scheduled.Add(line);
            Host.Print(line);
        }

        public static void CancelAll()
        {
            s_Scheduled.Clear();
            Host.Print("notifications cancelled");
        }
    }
}
