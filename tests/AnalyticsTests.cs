/*
 * Checks through the shared Log that each analytics event reaches Firebase before Unity, with
 * typed parameters written out as text, and that Unity events also carry the current user
 * properties. A clash between a parameter name and a user property stops only the Unity half.
 */
using System;
using VELREVEL.Analytics;
using Xunit;

public class AnalyticsTests : GameTest
{
    /// <summary>
    /// Each line is searched for from where the previous match started, so the lines must appear in
    /// this order, though other log lines may fall between them.
    /// </summary>
    void Ordered(params string[] lines)
    {
        int at = 0;
        foreach (string line in lines)
            Assert.True((at = Log.IndexOf(line, at)) >= 0, line);
    }

    [Fact]
    public void EventsReachFirebaseThenUnityWithConvertedParametersAndUserProperties()
    {
        StartMain();
        var analytics = Bound<IAnalyticsService>();
        // The second value replaces the first, so only group=b is expected in both outputs.
        analytics.SetUserProperty("group", "a");
        analytics.SetUserProperty("group", "b");
        analytics.ReportEvent("score", new AnalyticsParameter("points", 2.5), new AnalyticsParameter("total", 7L), new AnalyticsParameter("won", true));
        analytics.ReportEvent("end", new AnalyticsParameter("level", 3), new AnalyticsParameter("time", 1.5f), new AnalyticsParameter("mode", "hard"));
        analytics.ReportEvent("hint", "count", 2);
        Ordered("[FirebaseAnalytics] SetUserProperty group=b",
            "[FirebaseAnalytics] LogEvent score (points=2.5, total=7, won=True)",
            "[FirebaseAnalytics] LogEvent end (level=3, time=1.5, mode=hard)",
            "[Analytics] CustomEvent end {level=3, time=1.5, mode=hard, group=b}",
            "[FirebaseAnalytics] LogEvent hint (count=2)",
            "[Analytics] CustomEvent hint {count=2, group=b}");
    }

    [Fact]
    public void UnityRejectsAParameterNamedLikeAUserProperty()
    {
        StartMain();
        var analytics = Bound<IAnalyticsService>();
        analytics.SetUserProperty("level", "1");
        // Unity throws only after Firebase has logged, so the Firebase line remains and no
        // CustomEvent line is written.
        Assert.Throws<ArgumentException>(() => analytics.ReportEvent("end", new AnalyticsParameter("level", 2)));
        Assert.Contains("[FirebaseAnalytics] LogEvent end (level=2)", Log);
        Assert.DoesNotContain("CustomEvent end", Log);
    }
}
