/*
 * Returns one shared T, cached per type: uses the only scene instance, creates a game object
 * holding T and keeps it across scene loads when there is none, and throws when several exist; a
 * found instance is not marked to persist.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Component {

	private static T mInstance;

	public static T GetInstance() {
		if(mInstance != null)
			return mInstance;
		T[] list = FindObjectsOfType<T>();
		if(list.Length == 0) {
			GameObject go = new GameObject(typeof(T).ToString());
			mInstance = go.AddComponent<T>();
			DontDestroyOnLoad(go);
			return mInstance;
		} else if(list.Length == 1) {
			mInstance = list[0];
			return mInstance;
		} else throw new System.Exception("More than 1 instance of singleton class!");
	}

}
