/*
 * Asset that holds notification settings: a list of days, an allowed hour window, and a separate
 * batch of half notifications with its own count, delay and hours.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NotificationParameters",
				 menuName = "Example Studio/NotificationParameters")]
public class NotificationParameters : ScriptableObject
{
	public bool notificationsEnabled;
	public List<int> notificationDays;
	public bool dynamicSchedule;
	public bool sound;

	public int hourMin;
	public int hourMax;

	public bool halfNotificationsEnabled;
	public int halfNotificationsCount;
	public int halfNotificationsHourDelay;
	public int halfNotificationsHourMin;
	public int halfNotificationsHourMax;
}
