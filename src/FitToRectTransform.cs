/*
 * Resizes this object's RectTransform every frame, in edit mode as well as play mode, to match a
 * child's rect size plus padding on the chosen axes, never going below a minimum size. The resize
 * is skipped unless the child size, padding or minimum has changed since the last one.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FitToRectTransform : MonoBehaviour {
    [SerializeField]
    RectTransform child;

    [SerializeField]
    bool horizontal;

    [SerializeField]
    bool vertical;

    [SerializeField]
    Vector2 padding;

    [SerializeField]
    Vector2 minSize;

    RectTransform mRectTransform;

    Vector2 cachedSize;
    Vector2 cachedPadding;
    Vector2 cachedMinSize;

    void Awake()
    {
        mRectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        if(child == null)
        {
            return;
        }
        Vector2 childSize = child.rect.size;
        if(childSize != cachedSize || padding != cachedPadding || minSize != cachedMinSize)
        {
            if(horizontal)
            {
                // For example, a child width of 100 with padding 20 and minimum 150 gives 150,
                // while a child width of 200 gives 220.
                mRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Mathf.Max(minSize.x, childSize.x + padding.x));
            }
            if(vertical)
            {
                mRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Max(minSize.y, childSize.y + padding.y));
            }
            cachedSize = childSize;
            cachedPadding = padding;
            cachedMinSize = minSize;
        }
    }

}
