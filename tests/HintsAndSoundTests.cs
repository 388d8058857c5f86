/*
 * Exercises the hint purchase flow and the sound controls through the main scene. The tests check
 * enabled flags, saved prefs, opened windows, and the mixer snapshot and analytics lines in the
 * log. Only the SoundManager test uses a bare component, to check how its three flags constrain
 * each other.
 */
using System.Linq;
using System.Text.RegularExpressions;
using BI.Ads;
using UnityEngine;
using UnityEngine.Events;
using VELREVEL.Audio;
using VELREVEL.Windows;
using Xunit;

public class HintsAndSoundTests : GameTest
{
    /// <summary>
    /// A stub ad service that never has a rewarded video ready and drops every event subscription.
    /// It forces the no-video path.
    /// </summary>
    class NoVideo : IAdService
    {
        public bool isRewardedVideoReady => false;
        public event UnityAction OnRewardedFinish { add { } remove { } }
        public event UnityAction OnAdClose { add { } remove { } }
        public event UnityAction OnAdShow { add { } remove { } }
        public void ShowRewardedVideo() { }
    }

    [Fact]
    public void HintsAreFreeBelowTheAdFreeLevelAndNoOnlyReports()
    {
        StartMain();
        int dispatched = 0;
        Bound<EnableDisableHintsSignal>().AddListener(() => dispatched++);
        Click("HintsYesButton");
        Assert.True(Bound<HintsService>().enabled);
        Click("HintsNoButton");
        Assert.True(Bound<HintsService>().enabled);
        // Below the ad-free level, Yes enables hints and dispatches the signal once. No leaves
        // hints enabled and only logs.
        Assert.Equal(1, dispatched);
        Assert.Contains("LogEvent hintsButtonYesClicked", Log);
        Assert.Contains("LogEvent hintsButtonNoClicked", Log);
    }

    [Fact]
    public void PaidHintsShowTheTutorialOnceThenARewardedVideoThatGivesRights()
    {
        StartMain();
        // Raising the max level makes hints cost a video.
        Bound<IPlayerSave>().maxLevelID = 10;
        HintsService hints = Bound<HintsService>();
        Click("HintsYesButton");
        // The first paid Yes shows the tutorial window instead of enabling hints.
        Assert.Equal("HintsTutorialWindow(Clone)", WindowManager.GetTopWindow().name);
        Assert.True(Bound<IPlayerSave>().hintsTutorialShown);
        Assert.False(hints.enabled);

        Click("HintsYesButton");
        Assert.Contains("LogEvent rewardedVideoShown", Log);
        EngineLoop.Run(1);
        // One second into the video the mixer is on the None snapshot. Hints turn on only after
        // the video ends, and its completion line must fall between that None line and the last
        // Both line.
        Assert.EndsWith("snapshot None", Log.Trim());
        Assert.False(hints.enabled);
        EngineLoop.Run(1.5f);
        Assert.True(hints.enabled && hints.hintRightsAcquired);
        int completed = Log.IndexOf("LogEvent rewardedVideoCompleted");
        Assert.InRange(completed, Log.IndexOf("snapshot None") + 1, Log.LastIndexOf("snapshot Both") - 1);

        Click("HintsYesButton");
        Click("HintsYesButton");
        Assert.True(hints.enabled);
        // Once rights are acquired, later Yes clicks enable hints without another video.
        Assert.Single(Regex.Matches(Log, "LogEvent rewardedVideoShown"));
    }

    [Fact]
    public void AnErrorWindowShowsWhenNoVideoIsReady()
    {
        StartMain();
        Bound<IPlayerSave>().maxLevelID = 10;
        Bound<IPlayerSave>().hintsTutorialShown = true;
        // The stub is bound after startup, and the click must still reach it and show an info
        // window.
        Get<MainContextView>().context.injectionBinder.Bind<IAdService>().ToValue(new NoVideo());
        Click("HintsYesButton");
        Assert.IsType<InfoWindow>(WindowManager.GetTopWindow());
        Assert.False(Bound<HintsService>().enabled);
    }

    [Fact]
    public void SoundButtonCyclesTheModesSavesThemAndSwitchesSnapshots()
    {
        StartMain();
        // Each click advances the mode through Sfx, Music, None and Both. The fifth click wraps
        // back to Sfx, which is saved as sfx 1 and music 0.
        foreach (string snapshot in new[] { "Sfx", "Music", "None", "Both" })
        {
            Click("SoundButton");
            EngineLoop.Step();
            Assert.EndsWith("snapshot " + snapshot, Log.Trim());
        }
        Click("SoundButton");
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("sfxEnabled"), PlayerPrefs.GetInt("musicEnabled")));
        Assert.Equal(SoundMode.Sfx, Get<SoundButtonView>().mMode);
    }

    [Fact]
    public void SoundManagerKeepsItsFlagsConsistent()
    {
        var manager = new GameObject("Sound").AddComponent<SoundManager>();
        // Turning Both off clears SFX. Turning SFX on sets soundsEnabled again while music stays
        // off. Turning that last flag off clears soundsEnabled, and setting soundsEnabled true
        // turns both back on.
        manager.SetModeValue(SoundToggleMode.Both, false);
        Assert.False(manager.GetModeValue(SoundToggleMode.SFX));
        manager.SetModeValue(SoundToggleMode.SFX, true);
        Assert.Equal((true, true, false), (manager.soundsEnabled, manager.sfxEnabled, manager.musicEnabled));
        manager.SetModeValue(SoundToggleMode.SFX, false);
        Assert.False(manager.soundsEnabled);
        manager.soundsEnabled = true;
        Assert.True(manager.sfxEnabled && manager.musicEnabled);
    }
}
