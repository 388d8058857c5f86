/*
 * Drives a tile sprite's alpha with DOTween: it starts fully transparent and fades to 0.75 alpha
 * when spawned.
 */
using DG.Tweening;
using UnityEngine;

public class NonexistentTileView : strange.extensions.mediation.impl.View
{
    //Components
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    //Methods
    public void Initialize()
    {
        // Sets alpha straight to zero so the tile starts invisible.
        FadeOut(0f, Ease.Unset, true);
    }

    public void FadeOut(float duration, Ease ease, bool instantenous = false)
    {
        // Stops any running fade first, so an earlier tween cannot override this one.
        spriteRenderer.DOKill();
        if (instantenous)
        {
            Color color = spriteRenderer.color;
            color.a = 0f;
            spriteRenderer.color = color;
        }
        else
        {
            spriteRenderer.DOFade(0f, duration).SetEase(ease);
        }
    }

    public float FadeIn(float duration, Ease ease)
    {
        spriteRenderer.DOKill();
        spriteRenderer.DOFade(0.75f, duration).SetEase(ease);
        // Returns 0 whatever the duration, while the fade keeps running.
        return 0f;
    }

    public float Spawn()
    {
        return FadeIn(AnimationConstants.TRANSITION_DURATION, Ease.InOutSine);
    }
}
