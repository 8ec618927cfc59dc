/*
 * Routes achievement and reward events to the active social backend. A scene object is found and
 * initialized on first use of Instance. InitSocialServices starts the Google Play proxy assigned
 * in the Inspector and stores it as the target. Each listener callback forwards to that target, or
 * does nothing if no proxy was set.
 */
using com.zentedor.commons.model.achievements;
using com.garlator.social.services.googleplay;
using UnityEngine;

namespace com.garlator.social.services
{
    public class SocialServices : MonoBehaviour, IAchievementListener
    {
        /// <summary>
        /// Stays null until InitSocialServices finds a gpProxy, so until then all the listener
        /// callbacks below have no effect.
        /// </summary>
        private ISocialProxy proxyImpl;

        /// <summary>
        /// Looks up the scene object on first access and initializes it once; later reads return
        /// the cached reference without initializing again.
        /// </summary>
        public static SocialServices Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<SocialServices>();
                    instance.InitSocialServices();
                }
                return instance;
            }
        }

        private static SocialServices instance;

        public GPServicesProxy gpProxy;

        /// <summary>
        /// If gpProxy is null, proxyImpl stays null and events are dropped rather than raising
        /// errors.
        /// </summary>
        public void InitSocialServices()
        {
            if (gpProxy != null)
            {
                gpProxy.InitializeSocial();
                // Set only after InitializeSocial returns, so events reach the proxy only once
                // Google Play setup has run.
                proxyImpl = gpProxy;
            }
        }

        public ISocialProxy ProxyImpl
        {
            get { return proxyImpl; }
        }

        #region IAchievementListener implementation

        /// <summary>
        /// Every callback in this region follows the same null-check-then-forward pattern against
        /// proxyImpl.
        /// </summary>
        public void OnAchievementUnlocked(AchievementProperty theAchievementProperty)
        {
            if (proxyImpl != null)
            {
                proxyImpl.OnAchievementUnlocked(theAchievementProperty);
            }
        }

        public void OnSocialAchievementUnlocked(AchievementProperty theAchievementProperty)
        {
            if (proxyImpl != null)
            {
                proxyImpl.OnSocialAchievementUnlocked(theAchievementProperty);
            }
        }

        public void OnAllAchievementOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType)
        {
            if (proxyImpl != null)
            {
                proxyImpl.OnAllAchievementOfTypeUnlocked(theAchievementType);
            }
        }

        public void OnAllAchievementsUnlocked()
        {
            if (proxyImpl != null)
            {
                proxyImpl.OnAllAchievementsUnlocked();
            }
        }

        public void OnRewardUnclaimed()
        {
            if (proxyImpl != null)
            {
                proxyImpl.OnRewardUnclaimed();
            }
        }

        public void OnRewardClaimed(double rewardValue)
        {
            if (proxyImpl != null)
            {
                proxyImpl.OnRewardClaimed(rewardValue);
            }
        }

        #endregion
    }
}
