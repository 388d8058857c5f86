/*
 * Links the sound button to the save and the sound manager. On registration the saved flags set
 * the view. Each click cycles the view's mode, writes its flags back to the save and pushes them
 * to the manager.
 */
using UnityEngine;
using VELREVEL.Audio;

public class SoundButtonMediator : ButtonMediator<SoundButtonView>
{
	[Inject] public IPlayerSave playerSave {get;set;}
	[Inject] public SoundManager soundManager {get;set;}

	public override void OnRegister ()
	{
		this.view.Set(this.playerSave.sfxEnabled,this.playerSave.musicEnabled,this.playerSave.soundsEnabled);
		UpdateManager();
	}

	void UpdateManager()
	{
		this.soundManager.SetModeValue(SoundToggleMode.Both, this.view.both);
		this.soundManager.SetModeValue(SoundToggleMode.SFX, this.view.sfx);
		this.soundManager.SetModeValue(SoundToggleMode.Music, this.view.music);
	}

	protected override void OnClick ()
	{
		// Must run first, because the lines below read the flags it updates.
		view.Change();
		this.playerSave.musicEnabled = this.view.music;
		this.playerSave.sfxEnabled = this.view.sfx;
		this.playerSave.soundsEnabled = this.view.both;
		UpdateManager();
	}
}
