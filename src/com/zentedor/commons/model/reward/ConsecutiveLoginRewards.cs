/*
 * Runs a five-day login reward schedule: Init rebuilds the reward list, sets up the HUD and, after
 * a delay, shows the reward button. When the player presses that button, ClaimReward finds the
 * reward for the current day, tells each registered listener through the callback for that reward
 * type, shows a popup and moves to the next day, after which the panel and button are hidden. The
 * day counter, the enabled flag and the listener list are shared by these steps. Reset returns to
 * day 1 with claiming turned off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.garlator;
using com.garlator.model.helper;
using com.garlator.model.manager;
using com.garlator.ui.panel;
using com.garlator.util.languaje;
using UnityEngine;

namespace com.zentedor.commons.model.reward {

    public class ConsecutiveLoginRewards : MonoBehaviour, IReward, IPausable
    {
        /// <summary>
        /// Matches the five entries LoadRewards builds, one for each of days 1 to 5.
        /// </summary>
        public const int  REWARD_COUNT = 5;
        const      double DIAMOND_REWARD_10 = 10f;
        const      double DIAMOND_REWARD_15 = 15f;
        const      double DIAMOND_REWARD_20 = 20f;
        const      double AMULET_REWARD_5 = 5f;
        const      double PLATINUM_COINS_REWARD_10 = 10f;
        
        
        private bool  paused;
        private bool  loginRewardsEnabled;
        private float loginRewardTimer;

        /// <summary>
        /// One-based day matched against LoginReward.DayOfTheReward; ClaimReward moves it forward
        /// by one after a matching reward is found, and Reset sets it back to 1.
        /// </summary>
        private int dayOfTheRewardToClaim;

        public  ConsecutiveLoginRewardHUD hudScript;
        public  SpecialEventsHUD        specialEventHUDScript;
        [SerializeField]
        private List<LoginReward>       rewards;
        private List<ILoginReward>      listeners;

        public RewardPopup rewardPopup;
        

        /// <summary>
        /// Must run before any claim: it builds the rewards, hands them to the HUD with a
        /// 7200-second timer (shown as 2:00:00), registers this object with the HUD, enables
        /// claiming and shows the reward button two seconds later.
        /// </summary>
        public void Init(int loginsInARow)
        {
            dayOfTheRewardToClaim = loginsInARow;
            LoadRewards();
            if(hudScript != null)
            {
                hudScript.Init(dayOfTheRewardToClaim, rewards);
                loginRewardTimer = 7200;
                hudScript.SetTimeLeft(TimeSpan.FromSeconds(loginRewardTimer));
                hudScript.AddListener(this);
            }
            loginRewardsEnabled = true;
            StartCoroutine(WaitAndShowLoginRewardButton(2f));
        }

        private IEnumerator WaitAndShowLoginRewardPanel(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            ShowLoginRewards();
        }
        
        private IEnumerator WaitAndShowLoginRewardButton(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            if(specialEventHUDScript != null)
            {
                specialEventHUDScript.ShowConsecutiveLoginRewardButton();
            }
        }

        /// <summary>
        /// Rebuilds the schedule in day order: 10 diamonds on days 1 and 2, 15 on day 3, the
        /// kill-enemy reward on day 4 and 5 amulets on day 5. The diamond sprite is fetched once
        /// and reused for the first three days, and a missing sprite leaves rewardSprite unset.
        /// </summary>
        private void LoadRewards()
        {
            if(rewards != null)
            {
                rewards.Clear();
            }
            else
            {
                rewards = new List<LoginReward>();
            }

            LoginReward reward = new DiamondLoginReward(DIAMOND_REWARD_10);
            Sprite diamondRewardSprite = ResourceLoader.instance.GetLoginRewardSprite(reward);
            if(diamondRewardSprite != null)
            {
                reward.rewardSprite = diamondRewardSprite;
            }
            reward.DayOfTheReward = 1;
            rewards.Add(reward);

            LoginReward reward2 = new DiamondLoginReward(DIAMOND_REWARD_10);
            if(diamondRewardSprite != null)
            {
                reward2.rewardSprite = diamondRewardSprite;
            }
            reward2.DayOfTheReward = 2;
            rewards.Add(reward2);

            LoginReward reward3 = new DiamondLoginReward(DIAMOND_REWARD_15);
            if(diamondRewardSprite != null)
            {
                reward3.rewardSprite = diamondRewardSprite;
            }
            reward3.DayOfTheReward = 3;
            rewards.Add(reward3);

            LoginReward reward4 = new KillEnemyLoginReward();
            Sprite killEnemySprite = ResourceLoader.instance.GetLoginRewardSprite(reward4);
            if(killEnemySprite != null)
            {
                reward4.rewardSprite = killEnemySprite;
            }
            reward4.DayOfTheReward = 4;
            rewards.Add(reward4);

            LoginReward reward5 = new AmuletLoginReward(AMULET_REWARD_5);
            Sprite amuleitSprite = ResourceLoader.instance.GetLoginRewardSprite(reward5);
            if(amuleitSprite != null)
            {
                reward5.rewardSprite = amuleitSprite;
            }
            reward5.DayOfTheReward = 5;
            rewards.Add(reward5);

        }

        void Start () {
		
        }
	
        void Update () {
            if(paused)
            {
                return;
            }
        }

        /// <summary>
        /// Does nothing while claiming is disabled or when no reward matches the current day, and
        /// in that case the day does not advance. Types are compared exactly, so a subclass of a
        /// reward type, or a type with no branch such as HelperLoginReward, notifies no one and
        /// shows no popup but still advances the day.
        /// </summary>
        private void ClaimReward()
        {
            if(loginRewardsEnabled)
            {
                LoginReward reward = GetRewardForDay();
                if(reward != null)
                {
                    if(reward.GetType() == typeof(DiamondLoginReward))
                    {
                        // listeners is iterated directly, so AddListener must have run at least
                        // once before a claim. For example, on day 3 each listener gets
                        // OnDiamondLoginReward(15) and the day becomes 4.
                        foreach(ILoginReward listener in listeners)
                        {
                            listener.OnDiamondLoginReward(reward.RewardValue);     
                        }
                        ShowRewardPopup(LanguajeManager.Instance.GetText("units.panel.diamond"), ResourceLoader.instance.GetDiamondRewardSprite());
                    }
                    
                    if(reward.GetType() == typeof(KillEnemyLoginReward))
                    {
                        foreach(ILoginReward listener in listeners)
                        {
                            listener.OnKillEnemyLoginReward();     
                        }
                        // The localized perks text is used as a format string, with the kill-enemy
                        // helper's localized name inserted into it.
                        ShowRewardPopup(String.Format(LanguajeManager.Instance.GetText("commons.perks"), LanguajeManager.Instance.GetText(HelperManager.KILL_ENEMY_HELPER_NAME)), ResourceLoader.instance.GetKillEnemySprite());
                    }
                    
                    if(reward.GetType() == typeof(AmuletLoginReward))
                    {
                        foreach(ILoginReward listener in listeners)
                        {
                            listener.OnAmuletLoginReward(reward.RewardValue);     
                        }
                        ShowRewardPopup(LanguajeManager.Instance.GetText("units.panel.bronze"), ResourceLoader.instance.GetAmuletSprite());
                    }
                    
                    if(reward.GetType() == typeof(PlatinumCoinLoginReward))
                    {
                        foreach(ILoginReward listener in listeners)
                        {
                            listener.OnPlatinumCoinLoginReward(reward.RewardValue);     
                        }
                        ShowRewardPopup(LanguajeManager.Instance.GetText("units.panel.silver"), ResourceLoader.instance.GetPlatinumCoinSprite());
                    }
                    // Advancing past 5 leaves no matching reward, so later claims do nothing until
                    // Init, Reset or the DayOfTheRewardToClaim setter moves the day back into
                    // range.
                    dayOfTheRewardToClaim++;

                }
            }
        }

        /// <summary>
        /// Linear search that stops at the first reward whose day equals dayOfTheRewardToClaim; it
        /// returns null for a missing or empty list, or for an unmatched day such as 0 or 6.
        /// </summary>
        private LoginReward GetRewardForDay()
        {
            LoginReward reward = null;
            if(rewards != null && rewards.Count > 0)
            {
                bool rewardFound = false;
                for(int i=0; i < rewards.Count && !rewardFound; i++)
                {
                    if(rewards[i].DayOfTheReward == dayOfTheRewardToClaim)
                    {
                        reward = rewards[i];
                        rewardFound = true;
                    }
                }
		    }
            return reward;

        }

        /// <summary>
        /// Returns to day 1 and blocks claims until Init or the LoginRewardsEnabled setter enables
        /// them again; the reward list itself is kept.
        /// </summary>
        public void Reset()
        {
            dayOfTheRewardToClaim = 1;
            loginRewardsEnabled = false;
            if(hudScript != null)
            {
                hudScript.Reset();
            }
        }

        public void ShowLoginRewards()
        {
            if(hudScript != null)
            {
                hudScript.ShowConsecutiveLoginRewardPanel();
            }
        }

        public void HideLoginRewards()
        {
            if(hudScript != null)
            {
                hudScript.HideConsecutiveLoginRewardPanel();
            }
            
            if(specialEventHUDScript != null)
            {
                specialEventHUDScript.HideConsecutiveLoginRewardButton();
            }
        }

        /// <summary>
        /// The panel and button are hidden even when the claim gave nothing.
        /// </summary>
        public void OnConsecutiveLoginRewardButtonPressed()
        {
            ClaimReward();
            HideLoginRewards();
        }

        public void OnConsecutiveLoginCloseButtonPressed()
        {
            HideLoginRewards();
        }

        public void OnPauseGame()
        {
            paused = true;
        }

        public void OnResumeGame()
        {
            paused = false;
        }

        /// <summary>
        /// Null is ignored but duplicates are not checked, so a listener added twice is notified
        /// twice for each claim.
        /// </summary>
        public void AddListener(ILoginReward theListener)
        {
            if(theListener == null)
            {
                return;
            }
            if(listeners == null)
            {
                listeners = new List<ILoginReward>();
            }
            listeners.Add(theListener);
        }

        public bool LoginRewardsEnabled
        {
            get
            {
                return loginRewardsEnabled;
            }

            set
            {
                loginRewardsEnabled = value;
            }
        }

        public int DayOfTheRewardToClaim
        {
            get
            {
                return dayOfTheRewardToClaim;
            }

            set
            {
                dayOfTheRewardToClaim = value;
            }
        }

        /// <summary>
        /// Shows whatever messages the popup already holds, without adding a new one.
        /// </summary>
        private void ShowRewardPopup()
        {
            if(rewardPopup != null)
            {
                rewardPopup.ShowMessage();
            }
        }

        /// <summary>
        /// Queues the message and sprite, then shows the popup; with no popup assigned, nothing is
        /// shown.
        /// </summary>
        private void ShowRewardPopup(string message, Sprite sprite)
        {
            if(rewardPopup != null)
            {
                rewardPopup.AddMessage(message, sprite);
                rewardPopup.ShowMessage();
            }
        }

    }

}
