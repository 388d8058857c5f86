using UnityEngine;

public static class NotificationsUtils
{
    /// <summary>
    /// Packs a level and a time into one notification ID.
    /// </summary>
    public static int AssembleNotificationID(int levelID, int notificationTime)
    {
        // Level 5 at time 30 gives -5000 + 30 = -4970.
        return -levelID * 1000 + notificationTime;
    }

    public static int GetLevelIdFromNotificationID(int notificationID)
    {
        return (notificationID / 1000) * -1;
    }

    public static int GetNotificationTimeFromNotificationID(int notificationID)
    {
        return notificationID - (notificationID / 1000) * 1000;
    }
}
