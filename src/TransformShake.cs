/*
 * Jitters the local position in X and Y with Perlin noise for a short duration, then restores it.
 * Shake first stops any running shake and puts the object back, so the new run records the true
 * rest position rather than a displaced one.
 */
using UnityEngine;

public class TransformShake : MonoBehaviour {

	[SerializeField]
	private float duration = 0.05f;
	[SerializeField]
	private float frequency = 8f;
	[SerializeField]
	private float amplitude = 0.15f;

	private Transform mTransform;
	private Vector3 startPosition;
	private bool isShaking;

	private void Awake () {
		mTransform = GetComponent<Transform>();
	}

	public void Shake () {
		Reset();
		StartCoroutine(ShakeCor());
	}

	private System.Collections.IEnumerator ShakeCor () {
		float startTime = Time.time;
		startPosition = mTransform.localPosition;
		isShaking = true;
		while(Time.time - startTime < duration) {
			float time = frequency * Time.time;
			Vector3 ampXY = (2f * amplitude * new Vector3(1f, 1f, 0f));
			// Noise is shifted by 0.5 to sit around zero, then scaled by twice the amplitude to
			// about ±amplitude; the Y sample is offset so the axes move differently.
			float perlinX = Mathf.PerlinNoise(time, time) - 0.5f;
			float perlinY = Mathf.PerlinNoise(time + 0.5f, time + 0.5f) - 0.5f;
			mTransform.localPosition = startPosition + Vector3.Scale(new Vector3(perlinX, perlinY, 0f), ampXY);
			yield return 0;
		}
		mTransform.localPosition = startPosition;
		isShaking = false;
	}

	private void Reset () {
		if(isShaking) {
			StopAllCoroutines();
			mTransform.localPosition = startPosition;
		}
	}

}
