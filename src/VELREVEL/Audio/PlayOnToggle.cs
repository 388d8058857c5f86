/*
 * Plays the configured clip as a one-shot when the Toggle on this object gets a pointer click,
 * using the pointer event rather than a value change.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace VELREVEL.Audio
{
    [RequireComponent(typeof(Toggle))]
    public class PlayOnToggle : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private AudioClip clip;
        [SerializeField]
        private AudioSource audioSource;

        private Toggle mToggle;


        public void OnPointerClick(PointerEventData eventData)
        {
            // A click on a toggle that cannot be interacted with plays nothing.
            if (mToggle.IsInteractable())
            {
                audioSource.PlayOneShot(clip);
            }
        }


        private void Awake()
        {
            mToggle = GetComponent<Toggle>();
        }
    }
}
