using UnityEngine;

public static class StoreURL {

	public static string GetStoreURL(string bundleID) {
		return
#if UNITY_ANDROID
			"market://details?id=" +
#elif UNITY_IOS
			""+
#endif
			bundleID;
	}

}
