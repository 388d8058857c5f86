/*
 * Keeps the remove-ads button in step with the saved no-ads flag and opens the purchase window on
 * click. Save changes update both sprite and interactability through the view's on property. Menu
 * show/hide and map load completion only re-sync interactability. Listeners added in OnRegister
 * are removed in OnRemove.
 */
using UnityEngine;
using UnityEngine.UI;
using VELREVEL.Analytics;

public class RemoveAdsButtonMediator : ButtonMediator<RemoveAdsButton>
{
	[Inject] public IPlayerSave playerSave{get;set;}
	[Inject] public OnPlayerSaveChangeSignal onPlayerSaveChangedSignal{get;set;}
	[Inject] public WindowFactory windowFactory{get;set;}
	[Inject] public ShowHideMenuSignal showHideMenuSignal { get; set; }
	[Inject] public MapViewLoadAnimationCompleteSignal mapViewLoadAnimationCompleteSignal { get; set; }

	[Inject] public IAnalyticsService analyticsService{get;set;}
	
	public override void OnRegister ()
	{
		this.onPlayerSaveChangedSignal.AddListener(OnPlayerSaveChange);
		this.showHideMenuSignal.AddListener(RefreshLock);
		this.mapViewLoadAnimationCompleteSignal.AddListener(RefreshLock);
		this.view.on = !this.playerSave.noAds;
	}

	void OnPlayerSaveChange()
	{
		this.view.on = !this.playerSave.noAds;
	}

	void RefreshLock()
	{
		this.view.button.interactable = !this.playerSave.noAds;
	}

	/// <summary>
	/// Only a true argument triggers a refresh; false leaves the button as it is.
	/// </summary>
	void RefreshLock(bool on)
	{
		if (on)
		{
			RefreshLock();
		}
	}


	public override void OnRemove ()
	{
		this.onPlayerSaveChangedSignal.RemoveListener(OnPlayerSaveChange);
		this.showHideMenuSignal.RemoveListener(RefreshLock);
		this.mapViewLoadAnimationCompleteSignal.RemoveListener(RefreshLock);
	}

	protected override void OnClick ()
	{
		analyticsService.ReportEvent ("iapWindowShown", "iapWindowOrigin", "clicked");
		windowFactory.CreateIAPWindow("clicked").Show(-1f);
	}
}
