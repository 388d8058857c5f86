/*
 * Drives a looping hint marker with DOTween. Initialize sets its color and position, then
 * AnimateSideways or AnimateDepthways starts infinitely looping sequences, which are kept in a
 * list so the next animate call or Deactiate can kill them. Deactiate also kills loose tweens on
 * the renderer and transforms, resets the root scale to one and hides the sprite with zero alpha.
 */
using System.Collections.Generic;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// View behaviour for the hint
/// </summary>
public class HintView : View {

    [SerializeField] SpriteRenderer spriteRenderer;
    public Transform transform;
    [SerializeField] Transform rootTransform;

    /// <summary>
    /// Holds the looping sequences started by the animate methods; they never finish on their own,
    /// so each stays here until KillSequences removes it.
    /// </summary>
    private List<Sequence> activeSequences;

    protected override void Awake() {
        base.Awake();
        transform = GetComponent<Transform>();
        activeSequences = new List<Sequence>();
    }
    
    public void Initialize(Color color, Vector3 position) {
        spriteRenderer.color = color;
        transform.position = position;
    }

    public void Deactiate() {
        KillSequences();
        
        spriteRenderer.DOKill(false);
        transform.DOKill(false);
        rootTransform.DOKill(false);

        rootTransform.localScale = Vector3.one;

        Color color = spriteRenderer.color;
        color.a = 0;
        spriteRenderer.color = color;
    }

    private void KillSequences() {
        for (int i = 0; i < activeSequences.Count; i++) {
            activeSequences[i].Kill(false);
            // The i-- makes the loop check index 0 again after each removal, so every sequence is
            // killed and the list ends empty.
            activeSequences.RemoveAt(i--);
        }
    }

    public void AnimateSideways(Transform target) {
        KillSequences();
        // Adding diff to the current position gives exactly the target's local position; for
        // example, from (0,0,0) toward a target at (2,0,0), diff is (2,0,0).
        Vector3 diff = target.localPosition - transform.localPosition;

        rootTransform.localScale = Vector3.one;

        Color color = spriteRenderer.color;
        color.a = 0.75f;
        spriteRenderer.color = color;

        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOLocalMove(transform.localPosition + diff, AnimationConstants.HINT_ANIMATION1_DURATION).SetEase(Ease.OutSine));
        sequence.Append(spriteRenderer.DOFade(0, AnimationConstants.HINT_ANIMATION2_DURATION).SetEase(Ease.OutSine));
        sequence.SetLoops(-1, LoopType.Restart);
        
        activeSequences.Add(sequence);
    }

    public void AnimateDepthways() {
        KillSequences();

        Color color = spriteRenderer.color;
        color.a = 0;
        spriteRenderer.color = color;
        // Scale 2 and alpha 0 are also where both sequences end, so each restart looks continuous;
        // both sequences share the 0.6 delay and durations, so they stay in step.
        rootTransform.localScale = Vector3.one * 2f;

        Sequence scaleSequence = DOTween.Sequence();
        scaleSequence.PrependInterval(0.6f);
        scaleSequence.Append(rootTransform.DOScale(1.35f, AnimationConstants.HINT_DEPTHWAYS_DURATION).SetEase(Ease.OutSine));
        scaleSequence.Append(rootTransform.DOScale(2f, AnimationConstants.HINT_DEPTHWAYS_DURATION).SetEase(Ease.OutSine));
        scaleSequence.SetLoops(-1, LoopType.Restart);
        
        activeSequences.Add(scaleSequence);

        Sequence alphaSequence = DOTween.Sequence();
        alphaSequence.PrependInterval(0.6f);
        alphaSequence.Append(spriteRenderer.DOFade(0.75f, AnimationConstants.HINT_DEPTHWAYS_DURATION).SetEase(Ease.OutSine));
        alphaSequence.Append(spriteRenderer.DOFade(0, AnimationConstants.HINT_DEPTHWAYS_DURATION).SetEase(Ease.OutSine));
        alphaSequence.SetLoops(-1, LoopType.Restart);
        
        activeSequences.Add(alphaSequence);
    }
}
