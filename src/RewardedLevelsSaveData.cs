using System;
using UnityEngine;

/// <summary>
/// Data that determines when a rewarded level cane be played.
/// </summary>
[Serializable]

public class RewardedLevelsSaveData
{
    /// <summary>
    /// The day of year of the last rewarded level played .
    /// </summary>
    public int lastRewardedLevelPlayed;
    /// <summary>
    /// The number of rewarded levels played today.
    /// </summary>
    public int rewardedLevelPlayedTodayCount;

    /// <summary>
    /// Merge the specified data.
    /// </summary>
    /// <param name="data">Data.</param>
    public void Merge(RewardedLevelsSaveData data)
    {
        // Each field is taken as a maximum on its own, so the merged day and count may come from
        // different copies, e.g. day 40 count 1 with day 39 count 3 gives day 40 count 3.
        this.lastRewardedLevelPlayed = Mathf.Max(this.lastRewardedLevelPlayed, data.lastRewardedLevelPlayed);
        this.rewardedLevelPlayedTodayCount = Mathf.Max(this.rewardedLevelPlayedTodayCount, data.rewardedLevelPlayedTodayCount);
    }
}
