using System;
using System.Collections.Generic;

/// <summary>
/// Data to determine whether clicked notifications has been opened.
/// </summary>
[Serializable]
public class NotificationsSaveData
{
    /// <summary>
    /// Stored IDs of clicked notifications.
    /// </summary>
    public List<int> notificationsClicked = new List<int>();

    /// <summary>
    /// Merge the specified data.
    /// </summary>
    /// <param name="data">Data.</param>
    public void Merge(NotificationsSaveData data)
    {
        // Adding through SetNotificationClicked keeps the list free of duplicates, so merging the
        // same copy twice changes nothing.
        foreach (int id in data.notificationsClicked)
        {
            this.SetNotificationClicked(id);
        }
    }

    /// <summary>
    /// Mark that a particular notification has been clicked.
    /// </summary>
    /// <param name="notificationID">Notification ID.</param>
    public void SetNotificationClicked(int notificationID)
    {
        // The list acts as a set; each lookup scans it, so cost grows with the number of stored
        // IDs.
        if (!this.GetNotificationClicked(notificationID)) 
        {
            notificationsClicked.Add(notificationID);
        }
    }

    /// <summary>
    /// Gets whether a particular notification has been clicked.
    /// </summary>
    /// <returns><c>true</c>, if notification clicked was gotten, <c>false</c> otherwise.</returns>
    /// <param name="notificationID">Notification ID.</param>
    public bool GetNotificationClicked(int notificationID)
    {
        return notificationsClicked.Contains(notificationID);
    }
}
