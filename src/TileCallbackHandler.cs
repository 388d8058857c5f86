/*
 * Passes pointer-down events on this object to OnTap, and does nothing when no handler is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class TileCallbackHandler : MonoBehaviour, IPointerDownHandler
{
    //Public callbacks
    public UnityAction OnTap;

    //InputHandling
    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnTap != null)
        {
            OnTap();
        }
    }
}
