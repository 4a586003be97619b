/*
 * Schedules local notifications through LocalNotification, giving each notification kind its own
 * fixed id. The reminder repeats at an interval taken from GameRules. The gift notification is a
 * single one-shot, scheduled at a time read from TimeStampManager.
 */
using UnityEngine;

public class NotificationManager
{
    /// <summary>
    /// Each notification kind uses its own id.
    /// </summary>
    static int notificationReminderId = 14;
    static int notificationGiftId = 15;
    static int notificationRevenueId = 17;

    public static void SendReminderNotification()
    {
        // Envia notificacao
        long timeToSend = GameRules.TimeReminder * 24 * 60 * 60;

        // TimeReminder is in days and is turned into seconds. For example, 3 gives 3*24*60*60 =
        // 259200, which is used as both the first delay and the repeat interval.
        LocalNotification.SendRepeatingNotification(notificationReminderId, timeToSend, timeToSend,
            "Skaty News",
            PlayerPrefsController.languageManager.GetTextValue("Notification.Gift"),
            new Color32(27, 158, 179, 255), true, true, true, string.Empty);
    }
    // Notification de presente
    public static void SendGiftNotification()
    {
        // Pega a data e converte para utx
        long timeToSend = TimeStampManager.RetrieveTimeGiftNotification();

        // A zero or negative value from TimeStampManager schedules nothing.
        if (timeToSend > 0)
        {
            // Envia notificacao
            LocalNotification.SendNotification
                (notificationGiftId,
                timeToSend,
                "Skaty News",
                PlayerPrefsController.languageManager.GetTextValue("Notification.Gift"),
                new Color32(27, 158, 179, 255), true, true, true, string.Empty,
                LocalNotification.NotificationExecuteMode.Inexact);
        }
    }
}
