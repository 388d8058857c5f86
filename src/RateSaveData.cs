using System;
using UnityEngine;

/// <summary>
/// Data that determines when the rate dialog can be shown.
/// </summary>
[Serializable]
public class RateSaveData
{
    /// <summary>
    /// The number of world in which the last rate dialog was shown.
    /// </summary>
    public int lastRateMessageShown;

    /// <summary>
    /// Whether the rate dialog feature is enabled.
    /// </summary>
    public bool enabled = true;


    /// <summary>
    /// Merge the specified data.
    /// </summary>
    /// <param name="data">Data.</param>
    public void Merge(RateSaveData data)
    {
        // Disabling wins: once any copy is disabled the merged result stays disabled.
        this.enabled &= data.enabled;
        // Taking the maximum keeps the latest world, so merging never makes the dialog due
        // earlier.
        this.lastRateMessageShown = Mathf.Max(this.lastRateMessageShown, data.lastRateMessageShown);
    }
}
