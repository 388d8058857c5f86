/*
 * Gives subclasses a static instance, found lazily in the scene and cached; when none exists it
 * logs an error, returns null and searches again on the next access.
 */
using UnityEngine;

public class ProtectedSingleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T mInstance;

	protected static T instance {
		get {
			if(mInstance != null)
				return mInstance;
			mInstance = FindObjectOfType<T>();
			if(mInstance != null)
				return mInstance;
			Debug.LogError("Instance of " + typeof(T) + " not found!");
			return null;
		}
		set { mInstance = value; }
	}

}
