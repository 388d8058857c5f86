/*
 * The on property switches sprite and interactability together: true shows onSprite and enables
 * clicks, and false shows ofSprite and disables them.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveAdsButton : ButtonView
{
	[SerializeField] private Sprite onSprite;
	[SerializeField] private Sprite ofSprite;

	[SerializeField] private Image image;

	private bool mOn;
	public bool on
	{
		get
		{
			return mOn;
		}
		set
		{
			mOn = value;

			if(mOn)
			{
				this.button.interactable = true;
				this.image.sprite = this.onSprite;
			}
			else
			{
				this.button.interactable = false;
				this.image.sprite = this.ofSprite;
			}
		}
	}
}
