using UnityEngine;

public class FixGUITextCS : MonoBehaviour {

	public string text;
	public bool tashkeel=true;
	public bool hinduNumbers=true;

	// Use this for initialization
	void Start () {
		// Requires a GUIText on this GameObject, or setting text here throws.
		gameObject.GetComponent<GUIText>().text=ArabicSupport.ArabicFixer.Fix(text,tashkeel,hinduNumbers);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
