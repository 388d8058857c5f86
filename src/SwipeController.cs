/*
 * Turns EventSystem drag events into swipe gestures. A drag start records the start position; each
 * move recomputes the swipe and reports it, and with successDuringTouch may succeed early; the
 * drag's end either succeeds or fails. Success projects the swipe onto its dominant axis and
 * passes it with a grid direction, and every success or end resets state, so later drag events are
 * ignored until a new drag begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipeController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public UnityEngine.Events.UnityAction OnInputStart {
		get; set;
	}

	public UnityEngine.Events.UnityAction<Vector2> OnInput {
		get; set;
	}

	public UnityEngine.Events.UnityAction<Vector2, Point2D> OnInputSuccess {
		get; set;
	}

	public UnityEngine.Events.UnityAction OnInputFail {
		get; set;
	}

	[SerializeField]
	private SwipeScale scale = SwipeScale.Physical;
	[SerializeField]
	private float range = 0.2f;
	[SerializeField]
	private float minRangeToSwipe = 0.15f;
	[SerializeField]
	private bool successDuringTouch = true;

	private bool mIsDuringSwipe;
	private Vector2 startPosition;
	private Vector2 currentPosition;

	private Vector2 mPhysicalSwipe;
	private Vector2 mNormalizedSwipe;

	public void OnBeginDrag(PointerEventData eventData) {
		OnBegan(eventData.position);
	}

	public void OnDrag(PointerEventData eventData) {
		OnMoved(eventData.position);
	}

	public void OnEndDrag(PointerEventData eventData) {
		OnEnded(eventData.position);
	}

	private void OnBegan(Vector2 position) {
		if(mIsDuringSwipe)
			return;
		this.startPosition = position;
		mIsDuringSwipe = true;
		Recalculate();
		if(OnInputStart != null)
			OnInputStart();
	}

	private void OnMoved(Vector2 position) {
		if(!mIsDuringSwipe)
			return;
		this.currentPosition = position;
		mIsDuringSwipe = true;
		Recalculate();
		if(OnInput != null)
			OnInput(mNormalizedSwipe);
		if(successDuringTouch)
			if(TrySuccess())
				Reset();
	}

	private void OnEnded(Vector2 position) {
		if(!mIsDuringSwipe)
			return;
		this.currentPosition = position;
		mIsDuringSwipe = false;
		Recalculate();
		if(!TrySuccess())
			TryFail();
		Reset();
	}

	private bool TrySuccess() {
		// The threshold applies to the normalized swipe, a fraction of range: e.g. Physical scale
		// at 320 dpi with a 32 pixel drag gives 0.1 inch, normalized to 0.5, which passes 0.15.
		if(mNormalizedSwipe.magnitude >= minRangeToSwipe) {
			mNormalizedSwipe = ProjectOnAxis(mNormalizedSwipe); //Project on axis
			if(OnInputSuccess != null)
				OnInputSuccess(mNormalizedSwipe, CalculateDirection(mNormalizedSwipe));
			return true;
		}
		return false;
	}

	private bool TryFail() {
		if(mNormalizedSwipe.magnitude < minRangeToSwipe) {
			if(OnInputFail != null)
				OnInputFail();
			return true;
		}
		return false;
	}

	private void Recalculate() {
		// Dividing by dpi gives inches and by screen size a fraction of the screen; the length is
		// clamped to range and divided by it, so the normalized length lies between 0 and 1.
		mPhysicalSwipe = (currentPosition - startPosition) / GetScaleFactor();
		mPhysicalSwipe = Vector2.ClampMagnitude(mPhysicalSwipe, range);
		mNormalizedSwipe = mPhysicalSwipe / range;
	}

	private void Reset() {
		mIsDuringSwipe = false;
		startPosition = Vector2.zero;
		currentPosition = Vector2.zero;
		mPhysicalSwipe = Vector2.zero;
		mNormalizedSwipe = Vector2.zero;
	}

	public bool isDuringSwipe { get { return mIsDuringSwipe; } }
	public Vector2 normalizedSwipe { get { return mNormalizedSwipe; } }

	private float GetScaleFactor() {
		switch(scale) {
			case SwipeScale.PixelWidth: { return Screen.width; }
			case SwipeScale.PixelHeight: { return Screen.height; }
			case SwipeScale.Physical: { return Screen.dpi; }
			default: { return 1f; }
		}
	}

	public static Point2D CalculateDirection(Vector2 swipe) {
		swipe = Vector2.ClampMagnitude(swipe, 1f);
		// Positive parts round up to 1, negative ones down to -1 and zero stays 0; e.g. (0.6, 0)
		// gives (1, 0) and (0, -0.3) gives (0, -1).
		int x = swipe.x > 0 ? Mathf.CeilToInt(swipe.x) : Mathf.FloorToInt(swipe.x);
		int y = swipe.y > 0 ? Mathf.CeilToInt(swipe.y) : Mathf.FloorToInt(swipe.y);
		return new Point2D(x, y);
	}

	public static Vector2 ProjectOnAxis(Vector2 swipe) {
		// Keeps the larger component and zeroes the other; on a tie x is zeroed.
		if(Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
			swipe.y = 0f;
		else swipe.x = 0f;
		return swipe;
	}

}
