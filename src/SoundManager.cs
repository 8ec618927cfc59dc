/*
 * Plays the game's music and sound effects from one scene-wide instance, which the static instance
 * property finds on first use and caches. Each effect has its own AudioSource in a public field,
 * and the music has one more. Effect methods play only while soundActive is set, and the theme
 * plays only while musicActive is set. The option callbacks switch these flags and start or stop
 * the music. Pause, resume, enable and disable also start and stop the theme.
 */
using UnityEngine;
using com.garlator.options;
using com.garlator.model.options;

namespace com.garlator
{
    public class SoundManager : MonoBehaviour, IOptionListener, IPausable
    {

        /// <summary>
        /// Cached instance: it stays null until the instance getter first finds a SoundManager in
        /// the scene.
        /// </summary>
        private static SoundManager soundManager;

        /// <summary>
        /// These sources are public fields set outside this code. The named effect methods call
        /// Play on them directly, so each one must be assigned before its method is used.
        /// </summary>
        public AudioSource buttonSource;
        public AudioSource rewardSource;
        public AudioSource alertSource;
        public AudioSource enemyKilledSource;
        public AudioSource playerSkillSource;
        public AudioSource megaStrikeSource;
        public AudioSource shopLevelUpSource;
        public AudioSource goldSource;
        public AudioSource diamondSource;
        public AudioSource amuletSource;
        public AudioSource strategySource;
        public AudioSource goldRewardSource;
        public AudioSource helperSource;
        public AudioSource goldHelperSource;
        public AudioSource musicSource;

        /// <summary>
        /// Both flags start false, so nothing is heard until the option callbacks or the properties
        /// turn them on.
        /// </summary>
        public bool musicActive = false;
        public bool soundActive = false;

        public static SoundManager instance
        {
            get
            {
                // Unity's bool test on an object is false for a destroyed object, so the lookup
                // runs again if the cached instance has been destroyed.
                if (!soundManager)
                {
                    // If no SoundManager exists, an error is logged and null is returned. Init
                    // runs only when the lookup succeeds.
                    soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
                    
                    if(!soundManager)
                    {
                        Debug.LogError("Tiene que haber un solo SoundManager script en un GameObject en la escena");
                    }
                    else
                    {
                        soundManager.Init();
                    }
                }

                return soundManager;
            }
        }

        public void Init()
        {
        }
        
        public void PlayMainTheme()
        {
            // Checking isPlaying keeps a repeated call, such as resume while the theme is already
            // running, from restarting the track.
            if(musicActive && !musicSource.isPlaying)
            {
                musicSource.Play();
            }
        }

        public void StopMainTheme()
        {
            // The null check lets pause, disable and the music-off option run even when no music
            // source is assigned.
            if(musicSource != null)
            {
                musicSource.Stop();
            }
        }

        public void PlayButtonSFX()
        {
            if(soundActive)
            {
                buttonSource.Play();
            }
        }

        /// <summary>
        /// Achievement, card, reward panel and bonus events all share rewardSource, so they sound
        /// the same.
        /// </summary>
        public void PlayAchievementSFX()
        {
            PlayRewardSFX();
        }

        public void PlayCardSelectedSFX()
        {
            PlayRewardSFX();
        }

        public void PlayRewardPanelSFX()
        {
            PlayRewardSFX();
        }

        public void PlayBonusRewardSFX()
        {
            PlayRewardSFX();
        }

        private void PlayRewardSFX()
        {
            if(soundActive)
            {
                rewardSource.Play();
            }
        }

        public void PlayAlertSFX()
        {
            // Unlike most effects, the alert is not restarted while it plays, so quick repeated
            // alerts do not cut each other off.
            if(soundActive && !alertSource.isPlaying)
            {
                alertSource.Play();
            }
        }

        public void PlayEnemyKilledSFX()
        {
            if(soundActive)
            {
                enemyKilledSource.Play();
            }
        }

        public void PlayGoldSFX()
        {
            if(soundActive)
            {
                goldSource.Play();
            }
        }

        /// <summary>
        /// Coin bags share goldSource with PlayGoldSFX but skip the call while gold is already
        /// sounding. PlayGoldSFX instead restarts the sound.
        /// </summary>
        public void PlayCoinBagSFX()
        {
            if(soundActive && !goldSource.isPlaying)
            {
                goldSource.Play();
            }
        }

        public void PlayAmuletSFX()
        {
            if(soundActive)
            {
                amuletSource.Play();
            }
        }

        public void PlayDiamondSFX()
        {
            if(soundActive)
            {
                diamondSource.Play();
            }
        }

        public void PlayPlayerSkillSFX()
        {
            if(soundActive)
            {
                playerSkillSource.Play();
            }
        }

        public void PlayMegaStrikeSFX()
        {
            if(soundActive)
            {
                megaStrikeSource.Play();
            }
        }

        public void PlayLevelUpSFX()
        {
            if(soundActive)
            {
                shopLevelUpSource.Play();
            }
        }

        /// <summary>
        /// Artifact level-ups and item unlocks reuse the shop level-up source.
        /// </summary>
        public void PlayArtifactLevelUpSFX()
        {
            PlayLevelUpSFX();
        }

        public void PlayItemUnlockedSFX()
        {
            PlayLevelUpSFX();
        }

        public void PlayGoldRewardSFX()
        {
            if(soundActive)
            {
                goldRewardSource.Play();
            }
        }

        public void PlayStrategySFX()
        {
            if(soundActive)
            {
                strategySource.Play();
            }
        }

        public void PlayCommonHelperSFX()
        {
            if(soundActive)
            {
                helperSource.Play();
            }
        }

        public void PlayGoldHelperSFX()
        {
            if(soundActive)
            {
                goldHelperSource.Play();
            }
        }

        public void PlaySFX(AudioSource theSFX)
        {
            // A source passed in by the caller plays only if it is non-null, active and enabled,
            // and not already playing. Otherwise the call does nothing.
            if(soundActive && theSFX != null && theSFX.isActiveAndEnabled && !theSFX.isPlaying)
            {
                theSFX.Play();
            }
        }

        public void StopSFX(AudioSource theSFX)
        {
            // Stops the source whether or not sound is on, so a source started earlier can be halted.
            if(theSFX != null && theSFX.isPlaying)
            {
                theSFX.Stop();
            }
        }

        public void PlayAttackSFX(AudioSource theSFX)
        {
            // Attack sounds are restarted even if they are already playing, so each quick attack
            // retriggers from the start. Only null and the sound flag are checked.
            if(soundActive && theSFX != null)
            {
                theSFX.Play();
            }
        }

        /// <summary>
        /// The property only wraps the field. Setting it neither starts nor stops music, which
        /// OnBGMOn and OnBGMOff do.
        /// </summary>
        public bool MusicActive
        {
            get { return musicActive; } 
            set { musicActive = value; }
        }

        public bool SoundActive
        {
            get { return soundActive; } 
            set { soundActive = value; }
        }

        /// <summary>
        /// Turning effects off only blocks later plays. Sources that are already playing keep
        /// running.
        /// </summary>
        public void OnSFXOn()
        {
            SoundActive = true;
        }

        public void OnSFXOff()
        {
            SoundActive = false;
        }

        public void OnBGMOn()
        {
            // The flag must be set first, because PlayMainTheme does nothing while musicActive is
            // false.
            MusicActive = true;
            PlayMainTheme();
        }

        public void OnBGMOff()
        {
            MusicActive = false;
            StopMainTheme();
        }

        public void OnLanguajeChanged()
        {
        }

        public void OnLanguajeLoaded()
        {
        }

        /// <summary>
        /// Stop, rather than pause, means resume starts the track over from its beginning, and only
        /// if music is enabled.
        /// </summary>
        public void OnPauseGame()
        {
            StopMainTheme();
        }

        public void OnResumeGame()
        {
            PlayMainTheme();
        }

        /// <summary>
        /// Unity calls these when the component is enabled or disabled, so music follows that state
        /// while music is on.
        /// </summary>
        private void OnEnable()
        {
            if(musicActive)
            {
                PlayMainTheme();
            }
        }

        private void OnDisable()
        {
            if(musicActive)
            {
                StopMainTheme();
            }
        }
    }
}
