/*
 * Tests the merge rules of several save-data classes and the round trip of notification ids. Each
 * merge test builds instances, merges one into another and compares the resulting fields as
 * tuples, so a changed merge rule shows up as a tuple mismatch.
 */
using Xunit;

public class SaveDataTests
{
    [Fact]
    public void RewardedLevelsMergeKeepsTheCountOfTheLaterDay()
    {
        var data = new RewardedLevelsSaveData { lastRewardedLevelPlayed = 40, rewardedLevelPlayedTodayCount = 1 };
        // The incoming level 39 is below the stored 40, so the expected result keeps both stored
        // fields and drops the incoming count 3.
        data.Merge(new RewardedLevelsSaveData { lastRewardedLevelPlayed = 39, rewardedLevelPlayedTodayCount = 3 });
        Assert.Equal((40, 1), (data.lastRewardedLevelPlayed, data.rewardedLevelPlayedTodayCount));

        // A higher level, 41 over 40, replaces the count even though it is lower, taking it from 1
        // down to 0.
        data.Merge(new RewardedLevelsSaveData { lastRewardedLevelPlayed = 41, rewardedLevelPlayedTodayCount = 0 });
        Assert.Equal((41, 0), (data.lastRewardedLevelPlayed, data.rewardedLevelPlayedTodayCount));

        // With equal levels, 41 and 41, the expected result takes the incoming count of 2.
        data.Merge(new RewardedLevelsSaveData { lastRewardedLevelPlayed = 41, rewardedLevelPlayedTodayCount = 2 });
        Assert.Equal((41, 2), (data.lastRewardedLevelPlayed, data.rewardedLevelPlayedTodayCount));
    }

    [Fact]
    public void DisablingWinsAndTheLatestShownStaysInRateAndIAPWindowMerges()
    {
        var rate = new RateSaveData { lastRateMessageShown = 7 };
        // A disabled copy turns enabled off, while its older shown value 3 does not replace 7; the
        // default instance merged next does not turn enabled back on.
        rate.Merge(new RateSaveData { enabled = false, lastRateMessageShown = 3 });
        rate.Merge(new RateSaveData());
        Assert.Equal((false, 7), (rate.enabled, rate.lastRateMessageShown));

        var iap = new IAPWindowSaveData { lastIAPWindowShown = 2 };
        // Here the incoming 9 is above the stored 2, so it replaces it.
        iap.Merge(new IAPWindowSaveData { enabled = false, lastIAPWindowShown = 9 });
        Assert.Equal((false, 9), (iap.enabled, iap.lastIAPWindowShown));
    }

    [Fact]
    public void IdListMergesAreUnionsWithoutDuplicates()
    {
        var notifications = new NotificationsSaveData();
        notifications.SetNotificationClicked(4);
        var other = new NotificationsSaveData();
        other.SetNotificationClicked(4);
        other.SetNotificationClicked(8);
        notifications.Merge(other);
        // Merging the same source twice checks that ids already present are not appended again.
        notifications.Merge(other);
        Assert.Equal(new[] { 4, 8 }, notifications.notificationsClicked);

        var special = new SpecialLevelsSaveData();
        special.SetSpecialLevelPlayed(2);
        // The collection initializer adds 2 and 5 to the list the constructor created.
        special.Merge(new SpecialLevelsSaveData { specialLevelsPlayed = { 2, 5 } });
        Assert.Equal(new[] { 2, 5 }, special.specialLevelsPlayed);
        Assert.False(special.GetSpecialLevelPlayed(3));
    }

    /// <summary>
    /// The zero cases check that neither part leaks into the other once both are packed into one
    /// int.
    /// </summary>
    [Theory]
    [InlineData(5, 30)]
    [InlineData(0, 30)]
    [InlineData(5, 0)]
    public void NotificationIdsGiveBackTheirLevelAndTime(int level, int time)
    {
        int id = NotificationsUtils.AssembleNotificationID(level, time);
        Assert.Equal(level, NotificationsUtils.GetLevelIdFromNotificationID(id));
        Assert.Equal(time, NotificationsUtils.GetNotificationTimeFromNotificationID(id));
    }
}
