/*
 * Wraps a button with lock control and with colour changes on its image that keep the image's
 * current alpha, applied at once or tweened.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonView : ButtonView {
	[SerializeField] private Image image;
	
	[SerializeField] private bool lockInteractable;
	
	public bool usesBackgroundColor;
	
	public void Lock()
	{
		button.interactable = false;
	}
	
	public void Unlock()
	{
		// With lockInteractable set, Unlock leaves interactable untouched, so a locked button
		// stays locked.
		if (!lockInteractable)
			button.interactable = true;
	}

	public void SetColor(Color color, bool instantenous = false)
	{
		var colorWithAlpha = color;
		colorWithAlpha.a = image.color.a;
		if (instantenous)
			image.color = colorWithAlpha;
		else
			image.DOColor(colorWithAlpha, AnimationConstants.TRANSITION_DURATION);
	}

	public void InvertColor(Color color)
	{
		var colorWithAlpha = color;
		colorWithAlpha.a = image.color.a;
		image.DOColor(colorWithAlpha, AnimationConstants.INVERT_DURATION);
	}
}
