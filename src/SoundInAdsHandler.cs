/*
 * Mutes sound while an ad plays and restores the earlier setting afterwards, hooking the ad
 * service's show and close events once Initialize has run.
 */
using BI.Ads;
using VELREVEL.Audio;

public class SoundInAdsHandler {

	private bool soundsEnabled;
	private IAdService mainAdService;
	private SoundManager soundManager;

	public void Initialize(IAdService mainAdService, SoundManager soundManager) {
		this.mainAdService = mainAdService;
		this.soundManager = soundManager;
		mainAdService.OnAdShow += OnAdStarted;
		mainAdService.OnAdClose += OnAdClosed;
	}

	/// <summary>
	/// Restores the value saved by OnAdStarted; a close with no earlier show applies the default
	/// false.
	/// </summary>
	private void OnAdClosed() {
		soundManager.SetModeValue(SoundToggleMode.Both, soundsEnabled);
	}

	private void OnAdStarted() {
		soundsEnabled = soundManager.GetModeValue(SoundToggleMode.Both);
		soundManager.SetModeValue(SoundToggleMode.Both, false);
	}

	~SoundInAdsHandler() {
		mainAdService.OnAdShow -= OnAdStarted;
		mainAdService.OnAdClose -= OnAdClosed;
	}

}
