/*
 * Drives a DOTween-animated overlay image and reports pointer presses on it as world points
 * through Touched. Setting covered fades the alpha up to menuOpenedAlpha or down to zero, SetColor
 * changes only the hue, and SimulateScreenshot flashes white and then fades out. Each of these
 * fades first kills the image's running tweens, so only the newest one drives it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TouchPanelView : strange.extensions.mediation.impl.View, IPointerDownHandler
{
    public UnityAction<Vector2> Touched;
    [SerializeField] private Image image;
    
    [SerializeField] private float menuOpenedAlpha;
    [SerializeField] private float screenshotAlpha;

    private bool mCovered;
    /// <summary>
    /// When false, the image stops catching presses, so Touched is not raised.
    /// </summary>
    public bool enabled { get { return image.raycastTarget; } set { image.raycastTarget = value; } }
    public bool covered
    {
        get { return mCovered; }
        set
        {
            mCovered = value;
            if (value)
                Cover();
            else
                Uncover();
        }
    }

    public void SetColor(Color color)
    {
        var colorWithAlpha = color;
        // Keeps the current alpha so that recolouring does not undo a cover or fade.
        colorWithAlpha.a = image.color.a;
        image.DOColor(colorWithAlpha, AnimationConstants.TRANSITION_DURATION).SetEase(Ease.InCubic);
    }

    public void SimulateScreenshot()
    {
        image.DOKill();
        var color = Color.white;
        color.a = screenshotAlpha;
        image.color = color;
        image.DOFade(0, AnimationConstants.SCREENSHOT_TRANSIT_DURATION).SetEase(Ease.InFlash);
    }

    private void Cover()
    {
        image.DOKill();
        image.DOFade(menuOpenedAlpha, AnimationConstants.MENU_SHOW_DURATION).SetEase(Ease.OutCubic);
    }

    private void Uncover()
    {
        image.DOKill();
        image.DOFade(0, AnimationConstants.MENU_HIDE_DURATION).SetEase(Ease.InCubic);
    }
    

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Touched != null)
        {
            // Converts the initial press position through the main camera.
            var point = Camera.main.ScreenToWorldPoint(eventData.pressPosition);
            Touched(point);
        }
    }
}
