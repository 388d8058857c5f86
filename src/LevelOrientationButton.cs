/*
 * Tells short presses from long presses on a Button. A pointer down latches the real time and sets
 * the down flag. Update fires OnLongClick once the hold passes the threshold and clears the flag,
 * so a later release gives no short click. A release before then fires OnShortClick. Both need the
 * button to be interactable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

[RequireComponent(typeof(Button))]
public class LevelOrientationButton : View, IPointerUpHandler, IPointerDownHandler {
    #region Public
    public UnityAction OnShortClick;
    public UnityAction OnLongClick;
    #endregion
    #region Serialize Field
    [SerializeField] private float longClickTreshold;
    [SerializeField] private float mSceneChangeDelay;
    #endregion
    #region Variables
    private float latchedTime;
    private bool down;
    private Button mButton;
    #endregion
    #region Attributes 

    public Button button {
        get {
            return mButton;
        }
    }

    public float sceneChangeDelay {
        get {
            return mSceneChangeDelay;
        }

    }

    #endregion
    protected override void Awake() {
        mButton = GetComponent<Button>();
    }

    public void OnPointerDown(PointerEventData eventData) {
        if (mButton.interactable) {
            AnimateOnPointerDown();
            // Real time is used, so the hold is measured regardless of Time.timeScale.
            latchedTime = Time.realtimeSinceStartup;
            down = true;
        }
    }

    void Update() {
        if (Time.realtimeSinceStartup - latchedTime >= longClickTreshold && down && mButton.interactable) {
            if (OnLongClick != null) {
                OnLongClick();
            }
            // Clearing the flag makes the long click fire only once per press.
            down = false;
        }

    }

    public void OnPointerUp(PointerEventData eventData) {
        // The scale returns to 1 on every release, even when no press was latched.
        AnimateOnPointerUp();
        if (down && mButton.interactable) {
            if (OnShortClick != null) {
                OnShortClick();
            }
        }
        down = false;
    }

    void AnimateOnPointerUp() {
        transform.DOScale(1f, 0.1f);
    }

    void AnimateOnPointerDown() {
        transform.DOScale(1.5f, 0.05f);
    }
}
