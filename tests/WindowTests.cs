/*
 * Exercises the window manager's stack: windows are shown in turn, the engine loop is advanced,
 * and the test checks which window is on top, the shared fade overlay and the canvas order. It
 * also checks the loader window's timed hide and its hide on focus loss.
 */
using UnityEngine;
using UnityEngine.UI;
using VELREVEL.Windows;
using Xunit;

public class WindowTests : GameTest
{
    static T Window<T>(string name) where T : Window
    {
        var go = Scenes.Child(name, null, false);
        T window = go.AddComponent<T>();
        return window;
    }

    [Fact]
    public void TheManagerStacksWindowsAndFadesUnderTheTopOne()
    {
        StartMain();
        Image fade = GameObject.Find("Fade").GetComponent<Image>();
        TweenWindow first = Window<TweenWindow>("First");
        first.Show();
        // After half a second the first window has tweened to y 0 and alpha 1, and the fade
        // overlay sits at 0.2.
        EngineLoop.Run(0.5f);
        Assert.Equal(0f, first.transform.localPosition.y, 3);
        Assert.Equal(1f, first.GetComponent<CanvasGroup>().alpha, 3);
        Assert.Equal(0.2f, fade.color.a, 3);

        InfoWindow second = Window<InfoWindow>("Second");
        second.fadeScreen = false;
        second.canvasOrder = 7;
        // The argument delays the show: at 0.25 s the first window is still on top, and by 0.75 s
        // the second is, with fading off and its canvas order applied to the manager.
        second.Show(0.5f);
        EngineLoop.Run(0.25f);
        Assert.Same(first, WindowManager.GetTopWindow());
        EngineLoop.Run(0.5f);
        Assert.Same(second, WindowManager.GetTopWindow());
        Assert.Equal(7, GameObject.Find("WindowManager").GetComponent<Canvas>().sortingOrder);
        Assert.Equal(0f, fade.color.a, 3);

        // HideAll takes the second window off the stack at once, without advancing the loop.
        WindowManager.HideAll<InfoWindow>();
        Assert.Same(first, WindowManager.GetTopWindow());
        first.Hide(false);
        EngineLoop.Run(0.5f);
        // Unity overloads == so that a destroyed object compares equal to null, which Assert.Null
        // would not detect.
        Assert.True(second == null);
        // Hide(false) leaves the first window active but no longer interactable.
        Assert.True(first.gameObject.activeSelf);
        Assert.False(first.GetComponent<CanvasGroup>().interactable);
        Assert.Null(WindowManager.GetTopWindow());
    }

    [Fact]
    public void TheLoaderHidesItselfAfterItsTimeOrWhenFocusIsLost()
    {
        StartMain();
        LoaderWindow loader = Bound<WindowFactory>().CreateLoader(1f);
        loader.Show();
        // The loader made with a one-second time is still on top at 0.9 s and gone by 1.1 s.
        EngineLoop.Run(0.9f);
        Assert.Same(loader, WindowManager.GetTopWindow());
        EngineLoop.Run(0.2f);
        Assert.Null(WindowManager.GetTopWindow());

        loader = Bound<WindowFactory>().CreateLoader(5f);
        loader.Show();
        // One frame is stepped before the focus changes; gaining focus keeps the loader, and
        // losing it hides it long before its five seconds.
        EngineLoop.Step();
        EngineLoop.Focus(true);
        Assert.Same(loader, WindowManager.GetTopWindow());
        EngineLoop.Focus(false);
        Assert.Null(WindowManager.GetTopWindow());
    }
}
