/*
 * Keeps a stack of open windows under its own transform, with the last one shown on top, plus a
 * list of windows waiting out a show delay. Static helpers route calls to the registered instance;
 * showing parents a window here, runs its show animation and updates the shared fade image, while
 * hiding removes it and destroys or disables it after its hide animation. Every window is hidden
 * at Start and on each scene load.
 */
using BI.Scenes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace VELREVEL.Windows {

    public class WindowManager : ProtectedSingleton<WindowManager>
    {
        [SerializeField]
        private Canvas canvas;
        [SerializeField]
        private Image fadeImage;
        [SerializeField]
        private float fadeDuration = 0.2f;
        [SerializeField]
        [Range(0f, 1f)]
        private float fadeAmount = 0.2f;

        private List<Window> windows = new List<Window>();
        private List<Window> delayedWindows = new List<Window>();
        private Transform mTransform;

        private void Awake()
        {
            // Registering here lets the static helpers find this manager without the scene search
            // in ProtectedSingleton.
            WindowManager.instance = this;
            mTransform = GetComponent<Transform>();
        }

        private void OnEnable()
        {
            SceneController.OnLoadScene += OnLoadScene;
        }

        private void OnDisable()
        {
            SceneController.OnLoadScene -= OnLoadScene;
        }

        private void OnLoadScene(string sceneName)
        {
            this.Hide();
        }

        private void Start()
        {
            this.Hide();
        }

        public Window GetTop()
        {
            if (windows.Count > 0)
                return windows[windows.Count - 1];
            return null;
        }

        public void Show(Window window, float delay = 0f)
        {
            // The window stays inactive through any delay until ShowNow activates it.
            window.gameObject.SetActive(false);
            if (delay > 0f)
                StartCoroutine(this.ShowDelayed(window, delay));
            else ShowNow(window);
        }

        private IEnumerator ShowDelayed(Window window, float delay)
        {
            delayedWindows.Add(window);
            yield return new WaitForSeconds(delay);
            // A window hidden during the delay is not shown.
            if (delayedWindows.Remove(window))
                ShowNow(window);
        }

        private void ShowNow(Window window)
        {
            if (window == null)
                return;
            window.gameObject.SetActive(true);
            // Input is turned back on in case an earlier Hide without destroy switched it off.
            CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
            if (canvasGroup != null)
            {
                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;
            }
            windows.Add(window);
            // Passing false keeps the window's local position, rotation and scale under the new
            // parent.
            window.transform.SetParent(mTransform, false);
            window.AnimateShow();
            RefreshFade();
        }

        public void Hide(Window window, bool destroy = true)
        {
            // A window still waiting for its delay is dropped; windows in neither list are ignored,
            // so hiding twice does nothing.
            if (delayedWindows.Remove(window) && destroy)
                Destroy(window.gameObject);
            // A delayed window hidden without destroy stays inactive, since Show deactivated it.
            bool remove = windows.Remove(window);
            if (remove && destroy)
            {
                // Destruction waits for the duration returned by the hide animation.
                StartCoroutine(this.DestroyDelayed(window.gameObject, window.AnimateHide()));
                RefreshFade();
            }
            else if (remove && !destroy)
            {
                // Without destroy the object stays active and parented; after the animation only
                // its CanvasGroup stops taking input.
                StartCoroutine(this.DisableDelayed(window.gameObject, window.AnimateHide()));
                RefreshFade();
            }
        }

        public void Hide<T>()
        {
            // Matching windows are always destroyed, and stepping i back after RemoveAt keeps the
            // next window from being skipped; windows still waiting on a delay are not touched.
            for (int i = 0; i < windows.Count; i++)
            {
                Window window = windows[i];
                if (window is T)
                {
                    StartCoroutine(this.DestroyDelayed(window.gameObject, window.AnimateHide()));
                    windows.RemoveAt(i);
                    i--;
                }
            }
            RefreshFade();
        }

        public void Hide()
        {
            // Delayed windows are not cleared here, so they still appear when their delay ends.
            foreach (Window window in windows)
            {
                StartCoroutine(this.DestroyDelayed(window.gameObject, window.AnimateHide()));
            }
            windows.Clear();
            RefreshFade();
        }

        private void RefreshFade()
        {
            // Index count − 1 (2 with three windows, 0 with one or none) puts the fade image just
            // before the newest window when the children are the fade image followed by the open
            // windows in order.
            fadeImage.transform.SetSiblingIndex(Mathf.Max(windows.Count - 1, 0));
            if (windows.Count > 0)
            {
                Window window = windows[windows.Count - 1];
                fadeImage.CrossFadeAlpha(window.fadeScreen ? fadeAmount : 0f, fadeDuration, false);
                fadeImage.raycastTarget = window.blockInput;
                canvas.sortingOrder = window.canvasOrder;
            }
            else
            {
                // With no windows open the canvas sorting order keeps its last value.
                fadeImage.CrossFadeAlpha(0f, fadeDuration, false);
                fadeImage.raycastTarget = false;
            }
        }

        private IEnumerator DestroyDelayed(GameObject window, float delay)
        {
            yield return new WaitForSeconds(delay);
            Destroy(window);
        }

        private IEnumerator DisableDelayed(GameObject window, float delay)
        {
            yield return new WaitForSeconds(delay);
            CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
            if (canvasGroup != null)
            {
                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;
            }
        }

        public static void ShowWindow(Window window, float delay)
        {
            // Negative delays, such as Window.Show's default -1, become 0 and show the window at
            // once.
            if (delay < 0f)
                delay = 0f;
            if (window != null)
                instance.Show(window, delay);
        }

        public static void HideWindow(Window window, bool destroy = true)
        {
            // A null window hides every open window instead.
            if (window != null)
                instance.Hide(window, destroy);
            else instance.Hide();
        }

        public static void HideAll()
        {
            instance.Hide();
        }

        public static void HideAll<T>() where T : Window
        {
            instance.Hide<T>();
        }

        public static Window GetTopWindow()
        {
            return instance.GetTop();
        }
    }

}
