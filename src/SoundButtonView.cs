/*
 * Shows one of four sound sprites and cycles through sound modes on each press. The sfx and music
 * flags and the SoundMode value are kept in step by converting one into the other. Set takes flags
 * from outside and Change advances the mode. Both routes end in ModeToBoolsAndSprite, which
 * refreshes the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonView : ButtonView
{
	[SerializeField] private Image image;
	[SerializeField] private Sprite offSprite;
	[SerializeField] private Sprite bothOnSprite;
	[SerializeField] private Sprite musicOnSprite;
	[SerializeField] private Sprite sfxOnSprite;

	public SoundMode mMode;

	private bool mSfx;
	private bool mMusic;
	private bool mBoth;

	/// <summary>
	/// Each of the four sfx/music combinations maps to one mode, and the both flag plays no part;
	/// for example, sfx true with music false gives Sfx.
	/// </summary>
	private void BoolsToMode()
	{
		if(mSfx && mMusic)
		{
			mMode = SoundMode.Both;
		}
		else if (mSfx && !mMusic)
		{
			mMode = SoundMode.Sfx;
		}
		else if (!mSfx && mMusic)
		{
			mMode = SoundMode.Music;
		}
		else if (!mSfx && !mMusic)
		{
			mMode = SoundMode.None;
		}
	}

	private void ModeToBoolsAndSprite()
	{
		switch (mMode)
		{
		case SoundMode.Both:
			mSfx = true;
			mMusic = true;
			mBoth = true;
			image.sprite = bothOnSprite;
			break;
		case SoundMode.Sfx:
			mSfx = true;
			mMusic = false;
			mBoth = true;
			image.sprite = sfxOnSprite;
			break;
		case SoundMode.Music:
			mSfx = false;
			mMusic = true;
			mBoth = true;
			image.sprite = musicOnSprite;
			break;
		case SoundMode.None:
			mSfx = false;
			mMusic = false;
			mBoth = true;
			image.sprite = offSprite;
			break;
		}
	}

	public void Set(bool sfx, bool music, bool both)
	{
		mSfx = sfx;
		mMusic = music;
		mBoth = both;

		BoolsToMode();
		ModeToBoolsAndSprite();
	}

	public bool sfx
	{
		get
		{
			return mSfx;
		}
	}

	public bool music
	{
		get
		{
			return mMusic;
		}
	}

	public bool both
	{
		get
		{
			return mBoth;
		}
	}

	public void Change()
	{
		mMode = mMode + 1;

		// Wraps back to Both once the incremented value's integer reaches the number of SoundMode
		// names.
		if ((int)mMode >= System.Enum.GetNames (typeof(SoundMode)).Length)
		{
			mMode = SoundMode.Both;
		}

		ModeToBoolsAndSprite();
	}
}
