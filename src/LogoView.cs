/*
 * Controls the logo image's visibility through its alpha. Hide fades it out with a tween, Show
 * makes it opaque at once, and ChangeColor recolours it while leaving it invisible.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using DG.Tweening;

[RequireComponent(typeof(Image))]
public class LogoView : View {
    private Image image;

    protected override void Awake() {
        base.Awake();
        image = GetComponent<Image> ();
    }

    public void Hide() {
        image.DOFade (0f, AnimationConstants.SCREENSHOT_TRANSIT_DURATION);
    }

    public void Show() {
        var col = image.color;
        col.a = 1;
        image.color = col;
    }

    public void ChangeColor(Color color) {
        var col = color;
        // With alpha 0, a recolour alone does not reveal the logo; Show is needed afterwards.
        col.a = 0;
        image.color = col;
    }
}
