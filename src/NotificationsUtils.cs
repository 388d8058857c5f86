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
        // Rounds down, so a time above zero does not pull the level one step toward zero.
        return -(int)System.Math.Floor(notificationID / 1000.0);
    }

    public static int GetNotificationTimeFromNotificationID(int notificationID)
    {
        return notificationID + GetLevelIdFromNotificationID(notificationID) * 1000;
    }
}
