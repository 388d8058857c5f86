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
        // The count belongs to the later day, e.g. day 40 count 1 with day 39 count 3 gives day 40
        // count 1; on the same day the larger count is kept.
        if (data.lastRewardedLevelPlayed > this.lastRewardedLevelPlayed
            || (data.lastRewardedLevelPlayed == this.lastRewardedLevelPlayed && data.rewardedLevelPlayedTodayCount > this.rewardedLevelPlayedTodayCount))
        {
            this.rewardedLevelPlayedTodayCount = data.rewardedLevelPlayedTodayCount;
        }
        this.lastRewardedLevelPlayed = Mathf.Max(this.lastRewardedLevelPlayed, data.lastRewardedLevelPlayed);
    }
}
