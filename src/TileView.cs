using DG.Tweening;
using UnityEngine;

public class TileView : strange.extensions.mediation.impl.View
{
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Fades the tile in and returns how long that takes.
    /// </summary>
    public float Spawn()
    {
        spriteRenderer.DOKill();
        spriteRenderer.DOFade(1f, AnimationConstants.TRANSITION_DURATION).SetEase(Ease.InOutSine);
        return AnimationConstants.TRANSITION_DURATION;
    }
}
