/*
 * Test harness for a consecutive-login-reward script. It registers itself as a listener on the
 * reward script and on a date helper, writes the current date and the reward state into UI text
 * every frame, and shows a message for each reward the reward script pays out. InitTest must run
 * first, because it creates the date helper and registers both listeners.
 * UpdateDateAndInitConsecutiveLoginRewards then either reads the system clock and initializes
 * rewards at once, or asks for an internet time and waits for the callback to set a flag that
 * Update consumes. The day passed to the reward script is a 1 to 5 counter that buttons move up
 * and down.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.utils;
using System;
using com.zentedor.commons.model.reward;

namespace com.garlator
{
    public class LoginRewardTestUtils : MonoBehaviour, ILoginReward, IDateUtils
    {

        public Text systemCurrentDateText;
        public Text internetCurrentDateText;
        public Text clrEnabledText;
        public Text clrNumberText;
        public Text clrClaimedTodayText;
        public Text consoleText;
        public ConsecutiveLoginRewards rewardScript;

        private DateTime currentSystemDate;
        private DateTime internetCurrentDate;
        private DateUtils dateUtils;
        public bool useInternetDate;
        /// <summary>
        /// Set by the internet-time callback and consumed once by Update, which then calls
        /// InitReward.
        /// </summary>
        bool canInitLoginReward;
        /// <summary>
        /// Day number passed to the reward script's Init. InitTest resets it to 1, and
        /// AddDayToRewardToClaim and RemoveDayToRewardToClaim keep it in the range 1 to 5.
        /// </summary>
        int rewardDayToClaim;
        public com.garlator.model.options.Options optionScript;
        public SpecialEventsHUD specialEventHudScript;
        public RewardPopup rewardPopup;
        public Sprite imageReward1;
        public Sprite imageReward2;
        public Sprite imageReward3;
        public Sprite imageReward4;
        public Sprite imageReward5;
        public Sprite imageReward6;

        void Start()
        {
        }

        public void InitTest()
        {
            rewardDayToClaim = 1;
            // Both listeners are added here, so the reward and date callbacks below only arrive
            // after InitTest. dateUtils stays null until then, so the internet-date path of
            // UpdateDateAndInitConsecutiveLoginRewards needs InitTest to have run.
            rewardScript.AddListener(this);
            dateUtils = new DateUtils();
            dateUtils.AddListener(this);

            if (optionScript != null)
            {
                optionScript.Init();
            }

            if (specialEventHudScript != null)
            {
                specialEventHudScript.Init();
            }
        }

        // Update is called once per frame
        void Update()
        {
            // Only the label for the active date source is refreshed; the other label keeps its
            // last text.
            if (useInternetDate)
            {
                internetCurrentDateText.text = string.Format("Internet date {0}", internetCurrentDate.Date);
            }
            else
            {
                systemCurrentDateText.text = string.Format("System date {0}", currentSystemDate.Date);
            }

            clrEnabledText.text = string.Format("Reward Enabled: {0}", rewardScript.LoginRewardsEnabled);
            clrNumberText.text = string.Format("Day for next Reward to Claim: {0}", this.rewardDayToClaim);

            if (canInitLoginReward)
            {
                // The flag is cleared before InitReward, so one internet-time result causes
                // exactly one reward initialization.
                canInitLoginReward = false;
                InitReward();
            }
        }

        public void OnDiamondLoginReward(double diamondCount)
        {
            // Each payout callback only shows a message with the day the reward script reports.
            // The counts are not applied anywhere here, and only the diamond message includes its
            // count.
            ShowMessage(string.Format("Cobrando recompensa de [{0} Diamantes] para el dia {1}", diamondCount, rewardScript.DayOfTheRewardToClaim));
        }

        public void OnKillEnemyLoginReward()
        {
            ShowMessage(string.Format("Cobrando recompensa de [Kill Enemy Perk] para el dia {0}", rewardScript.DayOfTheRewardToClaim));
        }
        public void OnAmuletLoginReward(double amuletCount)
        {
            ShowMessage(string.Format("Cobrando recompensa de [Amuletos] para el dia {0}", rewardScript.DayOfTheRewardToClaim));
        }
        public void OnPlatinumCoinLoginReward(double coinCount)
        {
            ShowMessage(string.Format("Cobrando recompensa de [Platinum Coin] para el dia {0}", rewardScript.DayOfTheRewardToClaim));
        }

        #region IDateUtils

        public void OnElapsedTimeFromNIST(long elapsedTime)
        {
            Debug.Log(string.Format("El NIST dio {0}ms", elapsedTime));
            // Treats elapsedTime as milliseconds since 1 January 1900, at 10,000 ticks per
            // millisecond: 1,500 ms adds 15,000,000 ticks, which is 1.5 seconds. The constructed
            // DateTime has unspecified kind, which ToLocalTime treats as UTC before shifting it to
            // local time.
            DateTime epoch = new DateTime(1900, 1, 1);
            epoch += TimeSpan.FromTicks(elapsedTime * 10000);
            internetCurrentDate = epoch.ToLocalTime();
            this.canInitLoginReward = true;
        }
        public void OnDateError(int errorCode)
        {
            // The flag is not set on error, so this request leads to no reward initialization.
            Debug.Log("No se pudo obtener la hora desde el DateUtils");
        }
        #endregion

        public void UpdateDateAndInitConsecutiveLoginRewards()
        {
            if (useInternetDate)
            {
                // This path is asynchronous: rewards are initialized later, from Update, after
                // OnElapsedTimeFromNIST sets the flag.
                dateUtils.GetAsyncDateTime();
            }
            else
            {
                currentSystemDate = System.DateTime.Now;
                InitReward();
            }
        }
        public void InitReward()
        {
            if (rewardScript != null)
            {
                rewardScript.Init(this.rewardDayToClaim);
            }
        }
        private void ShowMessage(string message)
        {
            if (consoleText != null)
            {
                consoleText.text = message;
            }
        }
        public void AddDayToRewardToClaim()
        {
            // Wraps forward: 5 becomes 6, which is reset to 1.
            this.rewardDayToClaim++;
            if (this.rewardDayToClaim > 5)
            {
                this.rewardDayToClaim = 1;
            }
        }
        public void RemoveDayToRewardToClaim()
        {
            // Wraps backward: 1 becomes 0, which is reset to 5.
            this.rewardDayToClaim--;
            if (this.rewardDayToClaim < 1)
            {
                this.rewardDayToClaim = 5;
            }
        }
        /// <summary>
        /// Does the same as ShowLoginRewards: both only ask the reward script to show its login
        /// rewards.
        /// </summary>
        public void ClaimReward()
        {
            if (rewardScript != null)
            {
                rewardScript.ShowLoginRewards();
            }
        }
        public void ResetRewards()
        {
            if (rewardScript != null)
            {
                rewardScript.Reset();
            }
        }
        public void ShowLoginRewards()
        {
            if (rewardScript != null)
            {
                rewardScript.ShowLoginRewards();
            }
        }
        public void ShowRewards()
        {
            // Queues six messages, each keyed by name with its sprite, then displays them with a
            // single ShowMessage call. Nothing happens when no popup is assigned.
            if (this.rewardPopup != null)
            {
                rewardPopup.AddMessage("reward1", imageReward1);
                rewardPopup.AddMessage("reward2", imageReward2);
                rewardPopup.AddMessage("reward3", imageReward3);
                rewardPopup.AddMessage("reward4", imageReward4);
                rewardPopup.AddMessage("reward5", imageReward5);
                rewardPopup.AddMessage("reward6", imageReward6);
                rewardPopup.ShowMessage();
            }
        }
    }
}
