/*
 * Shows a level number as "#n" on the required Text component and tints it. Animated tints start
 * only after half the invert duration, so the text changes later than an inversion begins.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using DG.Tweening;

[RequireComponent(typeof(Text))]
public class InvertedLevelNumberView : View {
    private Text text;

    protected override void Awake() {
        base.Awake();
        text = GetComponent<Text>();
    }

    public void SetText(int number) {
        // The number is zero-based, so 0 displays as "#1".
        text.text = "#" + (number + 1);
    }

    public void SetColor(Color color, float alpha, bool instantenous = false) {
        var col = color;
        col.a = alpha;
        if (instantenous) {
            text.color = col;
        } else {
            // Waits half the invert duration, then tweens over half the transition duration.
            text.DOColor (col, AnimationConstants.TRANSITION_DURATION / 2f).SetDelay (AnimationConstants.INVERT_DURATION / 2f);
        }
    }

    public void InvertColor(Color color, float alpha) {
        var col = color;
        col.a = alpha;
        text.DOColor (col, AnimationConstants.INVERT_DURATION / 2f).SetDelay (AnimationConstants.INVERT_DURATION / 2f);
    }
}
