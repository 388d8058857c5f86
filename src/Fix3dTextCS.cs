using UnityEngine;

public class Fix3dTextCS : MonoBehaviour
{
    public string text;
    public bool tashkeel = true;
    public bool hinduNumbers = true;
    // Use this for initialization
    void Start()
    {
        // Shaped once at Start, so later changes to text are not reshaped.
        gameObject.GetComponent<TextMesh>().text = ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
