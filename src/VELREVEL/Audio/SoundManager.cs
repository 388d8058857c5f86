/*
 * Tracks three sound switches (overall, effects and music) and maps their combination onto one of
 * four audio mixer snapshots. The properties and SetModeValue change the flags, and every change
 * calls Refresh. Refresh restarts a coroutine that waits one frame, transitions to the matching
 * snapshot and raises OnChange. Because the coroutine restarts, several changes in one frame
 * produce one transition to the final state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;

namespace VELREVEL.Audio
{
    public class SoundManager : MonoBehaviour
    {
        [Space]
        [SerializeField]
        private AudioMixerSnapshot both;
        [SerializeField]
        private AudioMixerSnapshot sfx;
        [SerializeField]
        private AudioMixerSnapshot music;
        [SerializeField]
        private AudioMixerSnapshot none;

        [SerializeField]
        private float transitionDuration = 0.1f;

        private bool mSoundsEnabled = true;
        private bool mSFXEnabled = true;
        private bool mMusicEnabled = true;

        public UnityAction OnChange;


        /// <summary>
        /// For SFX or Music, turning a channel on while all sound is off first clears the other
        /// channel. Enabling music from a muted state with both flags set leaves sfx off, music on
        /// and sounds on.
        /// </summary>
        public void SetModeValue(SoundToggleMode mode, bool value)
        {
            switch (mode)
            {
                case SoundToggleMode.Both:
                    soundsEnabled = value;
                    break;
                case SoundToggleMode.SFX:
                    if (value && !soundsEnabled)
                    {
                        musicEnabled = false;
                    }

                    sfxEnabled = value;
                    break;
                case SoundToggleMode.Music:
                    if (value && !soundsEnabled)
                    {
                        sfxEnabled = false;
                    }

                    musicEnabled = value;
                    break;
            }
        }


        public bool GetModeValue(SoundToggleMode mode)
        {
            switch (mode)
            {
                case SoundToggleMode.Both:
                    return soundsEnabled;
                case SoundToggleMode.SFX:
                    // A channel reads as off whenever overall sound is off, even if its own flag
                    // is still set.
                    return sfxEnabled && soundsEnabled;
                case SoundToggleMode.Music:
                    return musicEnabled && soundsEnabled;
            }

            return false;
        }


        public bool soundsEnabled
        {
            get { return mSoundsEnabled; }
            set
            {
                bool wasEnabled = mSoundsEnabled;

                mSoundsEnabled = value;

                // Unmuting while both channels are off turns both on, so this path never ends with
                // sound on and nothing audible.
                if (!wasEnabled && value && !mSFXEnabled && !mMusicEnabled)
                {
                    mSFXEnabled = mMusicEnabled = true;
                }

                Refresh();
            }
        }


        public bool sfxEnabled
        {
            get { return mSFXEnabled; }
            set
            {
                mSFXEnabled = value;
                // The overall flag follows the channels and is on exactly when at least one
                // channel is on.
                mSoundsEnabled = mSFXEnabled || mMusicEnabled;

                Refresh();
            }
        }


        public bool musicEnabled
        {
            get { return mMusicEnabled; }
            set
            {
                mMusicEnabled = value;
                mSoundsEnabled = mSFXEnabled || mMusicEnabled;

                Refresh();
            }
        }


        /// <summary>
        /// Stores the three flags as given, without the coupling the properties apply: (true,
        /// false, false) is kept and selects the none snapshot.
        /// </summary>
        public void SetEnabled(bool sounds, bool sfx, bool music)
        {
            mSoundsEnabled = sounds;
            mSFXEnabled = sfx;
            mMusicEnabled = music;

            Refresh();
        }


        private void Refresh()
        {
            StopAllCoroutines();
            StartCoroutine(RefreshCor());
        }


        private IEnumerator RefreshCor()
        {
            // Any change made in the same frame stops this coroutine before it passes this wait,
            // so only the last state is applied.
            yield return 0;

            // When overall sound is off, none is chosen whatever the channel flags are.
            if (mSoundsEnabled)
            {
                if (mSFXEnabled && mMusicEnabled)
                {
                    both.TransitionTo(transitionDuration);
                }
                else if (mSFXEnabled && !mMusicEnabled)
                {
                    sfx.TransitionTo(transitionDuration);
                }
                else if (!mSFXEnabled && mMusicEnabled)
                {
                    music.TransitionTo(transitionDuration);
                }
                else
                {
                    none.TransitionTo(transitionDuration);
                }
            }
            else
            {
                none.TransitionTo(transitionDuration);
            }

            if (OnChange != null)
            {
                OnChange();
            }
        }
    }
}
