using strange.extensions.mediation.impl;
using UnityEngine.UI;

/// <summary>
/// View of a clickable button; its mediator hears the clicks of the Button on the same object.
/// </summary>
public class ButtonView : View
{
    public Button button
    {
        get
        {
            return GetComponent<Button>();
        }
    }
}
