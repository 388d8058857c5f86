/*
 * Base for a UI window driven by WindowManager. Show and Hide only forward to the manager's static
 * methods; the manager then calls AnimateShow or AnimateHide and uses the returned seconds to
 * delay destroying or disabling the window. The first animate call creates the animation once
 * through the overridable GetAnimation.
 */
using VELREVEL.Windows;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

namespace VELREVEL.Windows
{
    public class Window : View
    {
        public UnityAction OnWindowShow;
        public UnityAction OnWindowHide;

        /// <summary>
        /// Read by WindowManager while this window is on top to set input blocking, the fade and
        /// the canvas sorting order.
        /// </summary>
        public bool blockInput = true;
        public bool fadeScreen = true;
        public int canvasOrder = 1000;

        private IWindowAnimation animation;
        private bool initialized;

        public void Show(float delay = -1f)
        {
            WindowManager.ShowWindow(this, delay);
        }

        public void Hide(bool destroy)
        {
            WindowManager.HideWindow(this, destroy);
        }

        public void Hide()
        {
            this.Hide(true);
        }

        public float AnimateShow()
        {
            TryInitialize();
            float duration = animation.Show();
            // The subclass hook runs before the external callback.
            OnShow();
            if (OnWindowShow != null)
                OnWindowShow();
            return duration;
        }

        public float AnimateHide()
        {
            TryInitialize();
            float duration = animation.Hide();
            OnHide();
            if (OnWindowHide != null)
                OnWindowHide();
            return duration;
        }

        protected virtual IWindowAnimation GetAnimation()
        {
            return new WindowNullAnimation();
        }

        protected virtual void OnShow()
        {
        }

        protected virtual void OnHide()
        {
        }

        private void TryInitialize()
        {
            if (!initialized)
            {
                this.animation = GetAnimation();
                this.initialized = true;
            }
        }
    }

}
