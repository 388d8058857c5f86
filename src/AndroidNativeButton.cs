using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Answers the Android back key: on each press only the enabled button with the highest
/// non-negative priority gets OnBack.
/// </summary>
public abstract class AndroidNativeButton : MonoBehaviour
{
    private static readonly List<AndroidNativeButton> buttons = new List<AndroidNativeButton>();
    private static int handledFrame = -1;

    [SerializeField]
    protected int priority;

    public virtual int GetPriority()
    {
        return priority;
    }

    protected abstract void OnBack();

    private void OnEnable()
    {
        buttons.Add(this);
    }

    private void OnDisable()
    {
        buttons.Remove(this);
    }

    private void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape) || handledFrame == Time.frameCount)
        {
            return;
        }
        handledFrame = Time.frameCount;
        AndroidNativeButton top = null;
        foreach (AndroidNativeButton button in buttons)
        {
            if (button.GetPriority() >= 0 && (top == null || button.GetPriority() > top.GetPriority()))
            {
                top = button;
            }
        }
        if (top != null)
        {
            top.OnBack();
        }
    }
}
