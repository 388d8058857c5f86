/*
 * Unit-level checks of small helper components and utilities, each built directly on bare
 * GameObjects instead of through the main scene. Several tests set serialized fields through
 * Scenes.Add, creating objects inactive where a field must be in place before the component first
 * runs. EngineLoop steps let Start, Update or deferred destruction take effect.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VELREVEL.Audio;
using Xunit;

public class HelperTests : GameTest
{
    /// <summary>
    /// These minimal subclasses give the singleton base classes a concrete type, and Guarded
    /// exposes the protected instance for the test.
    /// </summary>
    public class Solo : Singleton<Solo> { }
    public class Guarded : ProtectedSingleton<Guarded> { public static Guarded Instance => instance; }

    /// <summary>
    /// Vector3 == in Unity compares approximately, so small float error passes.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, $"expected {expected}, got {actual}");

    [Fact]
    public void ColorHexStringParserAndStoreURL()
    {
        Assert.Equal("FF0000FF", ColorHex.ColorToHex(new Color(1, 0, 0)));
        Assert.Equal("FF8000FF", ColorHex.ColorToHex(ColorHex.HexToColor("#FF8000")));
        Assert.Equal("11223344", ColorHex.ColorToHex(ColorHex.HexToColor("0x11223344")));
        // A null string parses to a colour with every channel at zero.
        Assert.Equal("00000000", ColorHex.ColorToHex(ColorHex.HexToColor(null)));
        // Splitting on commas keeps the lone space as its own element.
        Assert.Equal(new[] { "a", " ", "b" }, StringParser.StringToArray("a, ,b"));
        Assert.Equal("com.game", StoreURL.GetStoreURL("com.game"));
    }

    [Fact]
    public void PackageManagerAsistantReportsAbsentOffAndroid()
    {
        Assert.False(PackageManagerAsistant.IsAppInstalled("com.game"));
        // Off Android, the helper catches the platform exception, logs it as a warning and reports
        // the app as absent.
        Assert.Contains("Warning: [BI.PackageManagerAsistant] An exception has occurred: \"AndroidJavaClass is only available on Android", Log);
    }

    [Fact]
    public void MapViewFactoryShrinksAlongTheTighterAxisOnly()
    {
        Screen.width = Screen.height = 1000; // a 10 x 10 view
        try
        {
            new GameObject("Camera").AddComponent<Camera>();
            var prefab = new GameObject("Map").AddComponent<MapView>();
            prefab.transform.localScale = new Vector3(2, 2, 1);
            var factory = Scenes.Add<MapViewFactory>(new GameObject("Factory"), ("mapViewPrefab", prefab), ("minimumMarginX", 1f));
            Transform parent = new GameObject("Parent").transform;
            // The view is 10 wide; less the margin of 1 this leaves 9. A 12 × 5 map needs 9/12 =
            // 0.75 across and fits in height, so 0.75 replaces the prefab scale of 2.
            Near(new Vector3(0.75f, 0.75f, 1), factory.CreateMapView(parent, new Vector2(12, 5)).transform.localScale);
            // For 12 × 14, the height ratio is 10/14 and the width ratio is 9/12 = 0.75. The
            // smaller ratio wins.
            Near(new Vector3(10 / 14f, 10 / 14f, 1), factory.CreateMapView(parent, new Vector2(12, 14)).transform.localScale);
            // A 9 × 10 map fits on both axes, so the prefab scale of 2 is kept.
            MapView fits = factory.CreateMapView(parent, new Vector2(9, 10));
            Near(new Vector3(2, 2, 1), fits.transform.localScale);
            Assert.Same(parent, fits.transform.parent);
        }
        finally
        {
            // Restores the screen size that the other tests run with.
            Screen.width = 1080;
            Screen.height = 1920;
        }
    }

    [Fact]
    public void CameraColliderCoversTheWholeView()
    {
        new GameObject("Camera").AddComponent<Camera>().orthographicSize = 8;
        var collider = new GameObject("Bounds").AddComponent<CameraColliderConfigurator>().GetComponent<BoxCollider2D>();
        EngineLoop.Step();
        // Orthographic size 8 gives a view 16 units tall. At 1080 × 1920 its width is 16 × 1080 /
        // 1920 = 9.
        Near(new Vector2(9, 16), collider.size);
    }

    [Fact]
    public void FitToRectTransformFollowsTheChildWithPaddingAndMinimum()
    {
        GameObject panel = Scenes.Child("Panel", null);
        var child = Scenes.Child("Content", panel).GetComponent<RectTransform>();
        child.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 80);
        Scenes.Add<FitToRectTransform>(panel, ("child", child), ("horizontal", true), ("vertical", true),
            ("padding", new Vector2(20, 10)), ("minSize", new Vector2(150, 0)));
        EngineLoop.Step();
        // For the width, 80 plus 20 padding is 100, which is below the 150 minimum, so 150 is
        // used. After the resize to 200, the padded width of 220 is used.
        Near(new Vector2(150, 110), panel.GetComponent<RectTransform>().rect.size);

        child.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 200);
        EngineLoop.Step();
        Near(new Vector2(220, 110), panel.GetComponent<RectTransform>().rect.size);
    }

    [Fact]
    public void TransformShakeReturnsToTheStartEvenWhenRestarted()
    {
        var start = new Vector3(1, 2, 3);
        var shake = new GameObject("Tile").AddComponent<TransformShake>();
        shake.transform.localPosition = start;
        shake.Shake();
        Assert.False(shake.transform.localPosition == start);
        // Restarting mid-shake must still return to the first recorded start, not to the displaced
        // position.
        shake.Shake();
        EngineLoop.Run(0.1f);
        Near(start, shake.transform.localPosition);
    }

    [Fact]
    public void WaitTimeHelperCallsAfterTheWaitAcrossASceneLoad()
    {
        SceneManager.Register("HelperTestsEmpty", () => { });
        bool called = false;
        WaitTimeHelper.ScheduleNewFunctionCall(0.5f, () => called = true);
        // Loading another scene between scheduling and the deadline must not drop the call.
        SceneManager.LoadScene("HelperTestsEmpty");
        EngineLoop.Run(0.4f);
        Assert.False(called);
        EngineLoop.Run(0.2f);
        Assert.True(called);
    }

    [Fact]
    public void SingletonsFindCreateOrRefuse()
    {
        var first = new GameObject("A").AddComponent<Solo>();
        var second = new GameObject("B").AddComponent<Solo>();
        Assert.Throws<Exception>(() => Solo.GetInstance());
        UnityEngine.Object.Destroy(first.gameObject);
        // Destroy is deferred until the frame ends, so a step is needed before the lookup sees
        // only one instance.
        EngineLoop.Step();
        Assert.Same(second, Solo.GetInstance());
        UnityEngine.Object.Destroy(second.gameObject);
        EngineLoop.Step();
        // With no instance left, GetInstance creates one on a new object named after the nested
        // type. Later calls return that same instance.
        Solo created = Solo.GetInstance();
        Assert.Equal("HelperTests+Solo", created.name);
        Assert.Same(created, Solo.GetInstance());

        // The protected variant creates nothing: it logs an error and returns null until an
        // instance exists.
        Assert.Null(Guarded.Instance);
        Assert.Contains("Error: Instance of HelperTests+Guarded not found!", Log);
        Assert.Same(new GameObject("G").AddComponent<Guarded>(), Guarded.Instance);
    }

    [Fact]
    public void CacheBehaviourKeepsACachedMiss()
    {
        var cache = new GameObject("Cached").AddComponent<CacheBehaviour>();
        Assert.Null(cache.GetComponent<BoxCollider2D>());
        cache.gameObject.AddComponent<BoxCollider2D>();
        // The first lookup's null is kept, so a component added later stays invisible to this
        // lookup.
        Assert.Null(cache.GetComponent<BoxCollider2D>());
        Assert.Same(cache.gameObject.transform, cache.transform);
    }

    [Fact]
    public void DestroyOnPlatformDestroysOnlyForAndroid()
    {
        // These objects are created inactive so the platform field is set before the component's
        // first callbacks run.
        GameObject android = Scenes.Child("Android", null, false), ios = Scenes.Child("iOS", null, false);
        Scenes.Add<DestroyOnPlatform>(android, ("platform", Platform.Android));
        Scenes.Add<DestroyOnPlatform>(ios, ("platform", Platform.iOS));
        android.SetActive(true);
        ios.SetActive(true);
        EngineLoop.Step();
        Assert.True(android == null);
        Assert.False(ios == null);
    }

    [Fact]
    public void PlayOnClickAndPlayOnToggleSoundOncePerInteractableClick()
    {
        var speaker = new GameObject("Speaker").AddComponent<AudioSource>();
        var tap = new AudioClip { name = "tap" };
        var click = Scenes.Add<PlayOnClick>(new GameObject("Button"), ("clip", tap), ("audioSource", speaker));
        // A local Click shadows the base helper and sends a raw pointer click. Plays counts how
        // often the log shows the speaker playing the clip.
        void Click(Component c) => ExecuteEvents.Execute(c.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
        int Plays() => Log.Split("[AudioSource] Speaker plays tap").Length - 1;

        Click(click);
        click.enabled = false;
        Click(click);
        click.enabled = true;
        Click(click);
        // The click made while PlayOnClick was disabled plays nothing, so three clicks give two
        // plays.
        Assert.Equal(2, Plays());

        var toggle = Scenes.Add<PlayOnToggle>(new GameObject("Toggle"), ("clip", tap), ("audioSource", speaker));
        Click(toggle);
        Assert.Equal(3, Plays());
        toggle.GetComponent<Toggle>().interactable = false;
        Click(toggle);
        Assert.Equal(3, Plays());
    }
}
