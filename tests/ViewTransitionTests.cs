/*
 * Builds UI views on fresh objects, triggers pointer events or view methods, then advances the
 * engine loop by fixed times and checks scale, rotation, colour and interactability partway
 * through and after each animation. The asserted values pin down the target values and rough
 * durations of each animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ViewTransitionTests : GameTest
{
    static readonly Color Red = new Color(1, 0, 0);

    /// <summary>
    /// The object stays inactive until its components and field values are in place, so Unity
    /// defers Awake and OnEnable of the added components until SetActive(true).
    /// </summary>
    static T View<T>(params (string, object)[] fields) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        var image = go.AddComponent<Image>();
        go.AddComponent<Button>();
        var view = Scenes.Add<T>(go, fields);
        Scenes.Add<T>(go, ("image", image));
        go.SetActive(true);
        return view;
    }

    static void Pointer<T>(Component c, ExecuteEvents.EventFunction<T> handler) where T : IEventSystemHandler =>
        ExecuteEvents.Execute(c.gameObject, new PointerEventData(null), handler);

    [Fact]
    public void ViewsAnimateColourFadeInvertAndPress()
    {
        MenuButtonView menu = View<MenuButtonView>();
        // Pressing scales the view up to 1.5; after release it is between 1.1 and 1.4 at 0.1 s and
        // back at 1 by 0.25 s, with a -90 degree rotation.
        Pointer(menu, ExecuteEvents.pointerDownHandler);
        EngineLoop.Run(0.1f);
        Assert.Equal(1.5f * Vector3.one, menu.transform.localScale);
        Pointer(menu, ExecuteEvents.pointerUpHandler);
        EngineLoop.Run(0.1f);
        Assert.InRange(menu.transform.localScale.x, 1.1f, 1.4f);
        EngineLoop.Run(0.15f);
        Assert.Equal(Vector3.one, menu.transform.localScale);
        Assert.Equal(Quaternion.Euler(new Vector3(0, 0, -90)), menu.transform.localRotation);

        // After this call the button stops taking input, so the later pointer down leaves the
        // scale at 1 while the colour fades to transparent red within 0.45 s.
        menu.InvertColorAndHide(Red);
        Assert.False(menu.button.interactable);
        Assert.False(menu.image.raycastTarget);
        Pointer(menu, ExecuteEvents.pointerDownHandler);
        EngineLoop.Run(0.45f);
        Assert.Equal(new Color(1, 0, 0, 0), menu.image.color);
        Assert.Equal(Vector3.one, menu.transform.localScale);

        var number = new GameObject("Number").AddComponent<InvertedLevelNumberView>();
        // The text is still white at 0.15 s and red by 0.45 s, with the second argument as its
        // final alpha.
        number.InvertColor(Red, 0.5f);
        EngineLoop.Run(0.15f);
        Assert.Equal(Color.white, number.GetComponent<Text>().color);
        EngineLoop.Run(0.3f);
        Assert.Equal(new Color(1, 0, 0, 0.5f), number.GetComponent<Text>().color);
    }

    [Fact]
    public void UIButtonKeepsALockedInteractableLockAndSetColorKeepsAlpha()
    {
        // Only the view set with lockInteractable stays non-interactable after Lock followed by
        // Unlock.
        UIButtonView locked = View<UIButtonView>(("lockInteractable", true)), plain = View<UIButtonView>();
        foreach (UIButtonView view in new[] { locked, plain })
        {
            view.Lock();
            view.Unlock();
        }
        Assert.False(locked.button.interactable);
        Assert.True(plain.button.interactable);

        Image image = plain.GetComponent<Image>();
        // SetColor is expected to change only the RGB part, so the 0.3 alpha survives the
        // half-second change to red.
        image.color = new Color(1, 1, 1, 0.3f);
        plain.SetColor(Red);
        EngineLoop.Run(0.55f);
        Assert.Equal(new Color(1, 0, 0, 0.3f), image.color);
    }

    [Fact]
    public void TouchPanelCoverFadesToMenuOpenedAlphaAndBack()
    {
        TouchPanelView panel = View<TouchPanelView>(("menuOpenedAlpha", 0.6f));
        Image image = panel.GetComponent<Image>();
        image.color = new Color(0, 0, 0, 0);

        // Covering fades the alpha up to menuOpenedAlpha within 0.35 s, and uncovering fades it
        // back to 0 within 0.25 s.
        panel.covered = true;
        EngineLoop.Run(0.35f);
        Assert.Equal(0.6f, image.color.a, 3);
        panel.covered = false;
        EngineLoop.Run(0.25f);
        Assert.Equal(0f, image.color.a, 3);
    }

    [Fact]
    public void HintDepthwaysLoopsUntilDeactivated()
    {
        GameObject go = new GameObject("Hint"), root = new GameObject("Root");
        var sprite = go.AddComponent<SpriteRenderer>();
        HintView hint = Scenes.Add<HintView>(go, ("spriteRenderer", sprite), ("rootTransform", root.transform));

        // At 1.2 s the scale is 1.35 and the alpha 0.75, at 1.9 s the scale reaches 2, and at 2.5
        // s it is shrinking again, which shows the animation loops.
        hint.AnimateDepthways();
        EngineLoop.Run(1.2f);
        Assert.Equal(1.35f, root.transform.localScale.x, 2);
        Assert.Equal(0.75f, sprite.color.a, 2);
        EngineLoop.Run(0.7f);
        Assert.Equal(2f * Vector3.one, root.transform.localScale);
        EngineLoop.Run(0.6f);
        Assert.InRange(root.transform.localScale.x, 1.4f, 1.95f);

        // Deactiate stops the loop and within one second returns the scale to 1 and the alpha to
        // 0.
        hint.Deactiate();
        EngineLoop.Run(1f);
        Assert.Equal(Vector3.one, root.transform.localScale);
        Assert.Equal(0f, sprite.color.a);
    }
}
