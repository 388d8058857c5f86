/*
 * Tweened window whose description text is set by calling Initialize with a string.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindow : TweenWindow
{
    [SerializeField]
    private Text description;

    public void Initialize(string descriptionText)
    {
        description.text = descriptionText;
    }
}
