/*
 * Slides a bottom-panel button in and out and pops it when pressed. Awake takes the button's
 * current local position as its rest target and reads the hidden starting position from a separate
 * transform, so Show and Hide must not run before Awake. Show and Hide each stop running tweens
 * and snap to one end of the path. They then tween position, image alpha and scale toward the
 * other end after their own delay, turning raycasts and interactability on or off. The pointer
 * handlers act only while the button is interactable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BottomPanelAnimatedButtonView : strange.extensions.mediation.impl.View, IPointerDownHandler, IPointerUpHandler
{
    private Vector3 targetPosition;

    [SerializeField]
    private Transform startingPositionTransform;

    [SerializeField]
    private Image image;

    private Vector3 startingPosition;

    [SerializeField]
    private Button mButton;

    /// <summary>
    /// When set, Show leaves interactable untouched, though Hide still turns it off.
    /// </summary>
    [SerializeField]
    private bool lockInteractable;

    [SerializeField]
    private float showDelay;

    [SerializeField]
    private float hideDelay;

    /// <summary>
    /// Hides the inherited Component.transform and stays null until Awake assigns it.
    /// </summary>
    private Transform transform;

    public Button button
    {
        get
        {
            return mButton;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        transform = base.GetComponent<Transform>();
        targetPosition = transform.localPosition;
        startingPosition = startingPositionTransform.localPosition;
    }

    public void Show()
    {
        if (!lockInteractable)
        {
            mButton.interactable = true;
        }
        image.raycastTarget = true;
        transform.DOKill();
        image.DOKill();
        transform.localPosition = startingPosition;
        transform.DOLocalMove(targetPosition, AnimationConstants.MENU_SHOW_DURATION).SetEase(Ease.OutBack).SetDelay(showDelay);
        image.DOFade(1f, AnimationConstants.MENU_SHOW_DURATION).SetEase(Ease.OutBack).SetDelay(showDelay);
        transform.DOScale(1f, AnimationConstants.MENU_SHOW_DURATION).SetEase(Ease.OutBack).SetDelay(showDelay);
    }

    public void Hide()
    {
        mButton.interactable = false;
        image.raycastTarget = false;
        transform.DOKill();
        image.DOKill();
        transform.localPosition = targetPosition;
        transform.DOLocalMove(startingPosition, AnimationConstants.MENU_HIDE_DURATION).SetEase(Ease.InBack).SetDelay(hideDelay);
        image.DOFade(0f, AnimationConstants.MENU_HIDE_DURATION).SetEase(Ease.InBack).SetDelay(hideDelay);
        transform.DOScale(0f, AnimationConstants.MENU_HIDE_DURATION).SetEase(Ease.InBack).SetDelay(hideDelay);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (button.interactable)
        {
            // Passing true completes running tweens instead of just stopping them, so a press
            // during Show first jumps the button to its shown state.
            transform.DOKill(true);
            transform.DOScale(1.25f * Vector3.one, 0.05f);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (button.interactable)
        {
            transform.DOKill(true);
            // Resetting rotation makes the additive 360-degree spin start and end upright.
            transform.localRotation = Quaternion.identity;
            transform.DOScale(Vector3.one, 0.35f);
            transform.DORotate(360f * Vector3.forward, 0.35f, RotateMode.LocalAxisAdd);
        }
    }
}
