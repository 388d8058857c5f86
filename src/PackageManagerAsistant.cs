/*
 * Reports whether Android returns a launch intent for the given package name, asking the package
 * manager of Unity's current activity; an installed app without a launch intent also reports
 * false.
 */
using System;
using UnityEngine;

public static class PackageManagerAsistant {

	public static bool IsAppInstalled(string bundleID) {
		try {
			using(AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using(AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity")) {
					using(AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager")) {
						using(AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID)) {
							if(launchIntent == null)
								return false;
							return true;
						}
					}
				}
			}
		} catch (Exception e) {
			// Any exception from the Java calls is logged as a warning and reported as not
			// installed.
			Debug.LogWarning("[BI.PackageManagerAsistant] An exception has occurred: \"" + e.Message + "\"");
			return false;
		}
	}

}
