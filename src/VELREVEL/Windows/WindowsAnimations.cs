/*
 * Three window animations; each Show and Hide returns the seconds WindowManager waits before
 * destroying or disabling the window. One fires an Animator trigger and returns a fixed duration,
 * one does nothing and returns 0, and one tweens position and alpha with DOTween.
 */
using DG.Tweening;
using UnityEngine;

namespace VELREVEL.Windows {

    public class WindowAnimatorAnimation : IWindowAnimation
    {
        private Animator animator;
        private float duration;

        public WindowAnimatorAnimation(Animator animator, float duration)
        {
            this.animator = animator;
            this.duration = duration;
        }

        public float Show()
        {
            // A null animator still returns the duration, so the manager waits the same time.
            if (animator != null)
                animator.SetTrigger("Show");
            return duration;
        }

        public float Hide()
        {
            if (animator != null)
                animator.SetTrigger("Hide");
            return duration;
        }
    }

    public class WindowNullAnimation : IWindowAnimation
    {
        public float Show()
        {
            return 0f;
        }

        public float Hide()
        {
            return 0f;
        }
    }

    public class WindowTweenAnimation :  IWindowAnimation
    {
        public const float DURATION = 0.3f;

        private Transform transform;
        private CanvasGroup canvasGroup;

        public WindowTweenAnimation(Transform transform, CanvasGroup canvasGroup)
        {
            this.transform = transform;
            this.canvasGroup = canvasGroup;
        }

        public float Show()
        {
            // Each show starts 1000 units above at zero alpha, then drops to y 0 and fades in with
            // an overshooting ease over 0.3 seconds.
            transform.localPosition = new Vector3(0, 1000, 0);
            canvasGroup.alpha = 0f;
            transform.DOLocalMoveY(0f, DURATION).SetEase(Ease.OutBack);
            canvasGroup.DOFade(1f, DURATION).SetEase(Ease.OutBack);
            return DURATION;
        }

        public float Hide()
        {
            // Hide moves from wherever the window is to y -1000 while fading out; only Y changes.
            transform.DOLocalMoveY(-1000, DURATION).SetEase(Ease.InBack);
            canvasGroup.DOFade(0f, DURATION).SetEase(Ease.InBack);
            return DURATION;
        }
    }

}
