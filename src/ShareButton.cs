using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Displays a button to share the current score.
/// </summary>
public class ShareButton : ButtonView, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	Image image;

	/// <summary>
	/// Enables the button and uses tweening methods to change the tint color.
	/// </summary>
	public void InvertColorAndShow(Color color)
	{
		button.interactable = true;
		image.raycastTarget = true;
		// Killing the running colour tween first stops an earlier fade or tint from overriding
		// this one.
		image.DOKill();
		image.DOColor(color, AnimationConstants.INVERT_DURATION);
	}

	public void HideInstantly()
	{
		// Only alpha is cleared, so the tint survives and Show can fade back to the same colour;
		// interactability is left unchanged. Running tweens end first, so none shows it again.
		image.DOKill(true);
		Color c = image.color;
		c.a = 0;
		image.color = c;
	}

	public void Show()
	{
		image.DOKill();
		image.DOFade(1f, AnimationConstants.SCREENSHOT_TRANSIT_DURATION);
	}

	/// <summary>
	/// Enlarges the button to give the user tactile feedback.
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerDown(PointerEventData eventData)
	{
		if(button.interactable)
		{
			// Completing the previous tween snaps scale and rotation to its end state before
			// starting the press effect.
			this.transform.DOKill(true);
			this.transform.DOScale(1.25f * Vector3.one, 0.05f);
		}
	}

	/// <summary>
	/// Restores the button to its original size and performs a twirl for visual feedback regarding the user's action.
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerUp(PointerEventData eventData)
	{
		if(button.interactable)
		{
			this.transform.DOKill(true);
			// Rotation is reset before adding 360 degrees so repeated taps always finish upright
			// rather than drifting.
			this.transform.localRotation = Quaternion.identity;
			this.transform.DOScale(Vector3.one, 0.35f);
			this.transform.DORotate(360 * Vector3.forward, 0.35f, RotateMode.LocalAxisAdd);
		}
	}

	/// <summary>
	/// Sets the tint color of the image and disable the button.
	/// </summary>
	/// <param name="color">Color.</param>
	public void SetColorAndHide(Color color)
	{
		// The target keeps the new tint but with zero alpha, so the button fades out while taking
		// on the colour.
		Color c = color;
		c.a = 0;
		// Disabling input before the fade stops presses on a button that is disappearing.
		button.interactable = false;
		image.raycastTarget = false;
		image.DOKill();
		image.DOColor(c, AnimationConstants.TRANSITION_DURATION);
	}
}
