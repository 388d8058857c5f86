/*
 * Plays the configured clip through the configured audio source each time the Button on this
 * object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VELREVEL.Audio
{
    [RequireComponent(typeof(Button))]
    public class PlayOnClick : MonoBehaviour
    {
        [SerializeField]
        private AudioClip clip;
        [SerializeField]
        private AudioSource audioSource;

        private Button mButton;


        private void Awake()
        {
            mButton = GetComponent<Button>();
        }


        /// <summary>
        /// Adding on enable and removing on disable keeps a disabled object silent and stops a
        /// re-enable from adding a second listener.
        /// </summary>
        private void OnEnable()
        {
            mButton.onClick.AddListener(OnClick);
        }


        private void OnDisable()
        {
            if (mButton != null)
            {
                mButton.onClick.RemoveListener(OnClick);
            }
        }


        private void OnClick()
        {
            audioSource.PlayOneShot(clip);
        }
    }
}
