/*
 * Tints a serialized image with a given colour and alpha, either at once or by a DOTween colour
 * tween whose length differs between ordinary transitions and inversions.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using DG.Tweening;

public class GiftIconView : View {
    [SerializeField] private Image image;

    public void SetColor(Color color, float alpha, bool instantenous = false) {
        var col = color;
        // The alpha passed in replaces the colour's own alpha.
        col.a = alpha;
        if (instantenous) {
            image.color = col;
        } else {
            image.DOColor (col, AnimationConstants.TRANSITION_DURATION);
        }
    }

    public void InvertColor(Color color, float alpha) {
        var col = color;
        col.a = alpha;
        image.DOColor (col, AnimationConstants.INVERT_DURATION);
    }
}
