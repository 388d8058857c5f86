/*
 * Copies remote-config values into the serialized GeneralParameters, passing each current field
 * value as the fallback, and then pushes the ad rate to the ad service once one has been supplied.
 * Refresh runs on Intialize and whenever RemoteConfig raises OnChange while this component is
 * enabled.
 */
using UnityEngine;
using VELREVEL.Backend;
using BI.Ads;

public class GeneralParametersProvider : MonoBehaviour
{
	[SerializeField]
	GeneralParameters mGeneralParameters = default;

	MainAdService mainAdService;

	public GeneralParameters parameters
	{
		get
		{
			return mGeneralParameters;
		}
	}

	public void Intialize(MainAdService mainAdService)
	{
		this.mainAdService = mainAdService;
		Refresh();
	}

	void OnEnable()
	{
		RemoteConfig.OnChange += Refresh;
	}

	void OnDisable()
	{
		RemoteConfig.OnChange -= Refresh;
	}

	void Refresh()
	{
		mGeneralParameters.adFreeLevelNumber = RemoteConfig.GetInt("adFreeLevelNumber", mGeneralParameters.adFreeLevelNumber);
		mGeneralParameters.adRate = RemoteConfig.GetInt("interstitialShowRate", mGeneralParameters.adRate);

		mGeneralParameters.rateWindowEnabled = RemoteConfig.GetBool("rateWindowEnabled", mGeneralParameters.rateWindowEnabled);

		mGeneralParameters.iapWindowFreeLevelNumber = RemoteConfig.GetInt("iapWindowFreeLevelNumber", mGeneralParameters.iapWindowFreeLevelNumber);
		mGeneralParameters.iapWindowEnabled = RemoteConfig.GetBool("iapWindowEnabled", mGeneralParameters.iapWindowEnabled);

		// OnChange can fire before Intialize sets the service, so this check lets the parameters
		// update on their own.
		if (mainAdService != null)
		{
			mainAdService.adShowRate = mGeneralParameters.adRate;
		}
	}
}
