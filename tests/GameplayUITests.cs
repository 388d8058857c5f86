/*
 * Drives the main scene's gameplay buttons by name. The tests check visibility, saved player
 * state, opened windows, and the analytics and browser calls printed to the log.
 */
using UnityEngine;
using UnityEngine.UI;
using VELREVEL.Windows;
using Xunit;

public class GameplayUITests : GameTest
{
    /// <summary>
    /// GameObject.Find returns only active objects, so the named button must be active in the
    /// scene.
    /// </summary>
    static Button ButtonOf(string name) => GameObject.Find(name).GetComponent<Button>();

    [Fact]
    public void MenuButtonShowsAndHidesTheFacebookButtonAndRelocksRemoveAds()
    {
        StartMain();
        Image facebook = GameObject.Find("FacebookButton").GetComponent<Image>();
        Click("MenuButton");
        // Half a second lets the alpha change settle before it is checked.
        EngineLoop.Run(0.5f);
        Assert.True(Get<MenuButtonView>().on);
        Assert.Equal(1f, facebook.color.a, 3);
        Assert.True(ButtonOf("FacebookButton").interactable);

        Click("MenuButton");
        EngineLoop.Run(0.5f);
        Assert.False(Get<MenuButtonView>().on);
        Assert.Equal(0f, facebook.color.a, 3);
        Assert.False(ButtonOf("FacebookButton").interactable);

        // With ads already removed, reopening the menu must make Remove Ads non-interactable, even
        // though the test has just forced it interactable.
        Bound<IPlayerSave>().noAds = true;
        ButtonOf("RemoveAdsButton").interactable = true;
        Click("MenuButton");
        Assert.False(ButtonOf("RemoveAdsButton").interactable);
    }

    [Fact]
    public void FacebookButtonOpensThePageInTheBrowserOnceTheMenuShowsIt()
    {
        StartMain();
        Click("FacebookButton");
        // Until the menu shows the Facebook button, the button is not interactable, so this click
        // opens nothing.
        Assert.DoesNotContain("OpenURL", Log);

        Click("MenuButton");
        Click("FacebookButton");
        Assert.Contains("[Application] OpenURL https://www.facebook.com/examplestudiopage", Log);
        Assert.Contains("[FirebaseAnalytics] LogEvent facebookIconClicked (facebookOpenMode=browser)", Log);
    }

    [Fact]
    public void NeverTurnsTheRatePromptOffAndNotNowOnlyReports()
    {
        StartMain();
        Click("NotNowButton");
        // Not Now keeps the prompt enabled and only logs the event, under the name as it stands.
        Assert.True(Bound<IPlayerSave>().rateMessageEnabled);
        Assert.Contains("LogEvent rateMessageNowNowClicked", Log);

        Click("NeverButton");
        Assert.False(Bound<IPlayerSave>().rateMessageEnabled);
        Assert.Equal(0, PlayerPrefs.GetInt("rateMessageEnabled", 1));
        Assert.Contains("LogEvent rateMessageNeverClicked", Log);
    }

    [Fact]
    public void RemoveAdsOpensTheIAPWindowUntilAdsAreRemoved()
    {
        StartMain();
        Click("RemoveAdsButton");
        var window = (IAPWindow)WindowManager.GetTopWindow();
        Assert.Equal("clicked", window.origin);
        Assert.Contains("LogEvent iapWindowShown (iapWindowOrigin=clicked)", Log);

        window.Close();
        Bound<IPlayerSave>().noAds = true;
        EngineLoop.Run(0.5f);
        Assert.False(Get<RemoveAdsButton>().on);
        Click("RemoveAdsButton");
        Assert.Null(WindowManager.GetTopWindow());
    }

    [Fact]
    public void RestartStoresTheButtonsWorldPositionBeforeTheOrientationSignal()
    {
        StartMain();
        GameObject.Find("RestartButton").transform.position = new Vector3(1080, 1920, 0);
        Vector3 stored = Vector3.one;
        // The listener reads the stored touch position at the moment the orientation signal fires.
        // This shows the position was saved before the dispatch.
        Bound<LevelOrientationSignal>().AddListener(() => stored = Bound<TouchPositionContainer>().lastTouchPosition);
        Click("RestartButton");
        // Screen position (1080, 1920) is expected to become world position (2.8125, 5, 0), and
        // 2.8125 equals 5 × 1080 / 1920.
        Assert.Equal(new Vector3(2.8125f, 5, 0), stored);
    }
}
