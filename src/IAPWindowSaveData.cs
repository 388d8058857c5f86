using System;
using UnityEngine;

/// <summary>
/// Data that determines when an in-app-purchase (IAP) window can be shown.
/// </summary>
[Serializable]
public class IAPWindowSaveData
{
	/// <summary>
	/// The number of world in which the last IAP window was shown.
	/// </summary>
	public int lastIAPWindowShown;

	/// <summary>
	/// Whether this feature is enabled.
	/// </summary>
	public bool enabled = true;

	/// <summary>
	/// Merge the specified data.
	/// </summary>
	/// <param name="data">Data.</param>
	public void Merge(IAPWindowSaveData data)
	{
		// A copy that turned the feature off keeps it off after a merge; it can only be re-enabled
		// outside a merge.
		this.enabled &= data.enabled;
		this.lastIAPWindowShown = Mathf.Max(this.lastIAPWindowShown, data.lastIAPWindowShown);
	}
}
