/*
 * Animates a menu button with DOTween. Showing tweens the image to a colour and turns raycasts
 * back on, while hiding fades it to transparent and disables input. Pointer down and up scale and
 * rotate the transform, but only while the button is interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MenuButtonView : ButtonView, IPointerDownHandler, IPointerUpHandler
{
	public bool on;
	[SerializeField] public Image image;

	public void SetColorAndShow(Color color, bool instantenous = false)
	{
		image.raycastTarget = true;
		// Kills any running colour tween first, so an unfinished hide fade cannot overwrite the
		// new colour.
		image.DOKill();

		if (instantenous)
		{
			image.color = color;
		}
		else
		{
			image.DOColor(color, AnimationConstants.TRANSITION_DURATION);
		}
	}

	public void InvertColorAndHide(Color color)
	{
		Color invertedColor = color;
		// Keeps the given RGB but zero alpha, so the tween fades the image out.
		invertedColor.a = 0;

		this.button.interactable = false;
		this.image.raycastTarget = false;
		this.image.DOKill();
		this.image.DOColor(invertedColor, AnimationConstants.INVERT_DURATION);
	}

    public void OnPointerDown(PointerEventData eventData)
    {
		if (this.button.interactable)
		{
			// DOKill(true) completes running transform tweens before the new one starts.
			this.transform.DOKill(true);
			this.transform.DOScale(1.5f * Vector3.one, 0.05f);
		}
    }

    public void OnPointerUp(PointerEventData eventData)
    {
		if (this.button.interactable)
		{
			this.transform.DOKill(true);
			this.transform.localRotation = Quaternion.identity;
			this.transform.DOScale(Vector3.one, 0.2f);
			this.transform.DOLocalRotate(-90 * Vector3.forward, 0.2f);
		}
    }
}
