/*
 * When the base class calls OnBack, this sends a click to the attached Button, and it exposes the
 * inherited priority so it can be set from outside.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class NativeButtonController : AndroidNativeButton
{
    [SerializeField]
    Button button = default;

    public int overridedPriority
    {
        get => priority;
        set => priority = value;
    }

    protected override void OnBack()
    {
        if (button != null)
        {
            // A simulated pointer click runs the button's usual click handlers.
            PointerEventData data = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute(button.gameObject, data, ExecuteEvents.pointerClickHandler);
        }
    }
}
