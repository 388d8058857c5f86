/*
 * Destroys its game object on Awake when the serialized platform is Android.
 */
using UnityEngine;

public class DestroyOnPlatform : MonoBehaviour {

	[SerializeField]
	private Platform platform;

	private void Awake () {
		if(platform == Platform.Android)
			Destroy(gameObject);
	}

}
