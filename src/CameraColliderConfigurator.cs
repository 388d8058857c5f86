/*
 * Sizes the required box collider once, at Start, to the main orthographic camera's full view.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class CameraColliderConfigurator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<BoxCollider2D>().size = new Vector2(Camera.main.orthographicSize * 2 * Camera.main.aspect, Camera.main.orthographicSize * 2);
	}

}
