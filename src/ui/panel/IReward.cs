/*
 * Declares callbacks for the consecutive login reward and close buttons being pressed.
 */
using UnityEngine;

namespace com.garlator.ui.panel
{
    public interface IReward
    {
        void OnConsecutiveLoginRewardButtonPressed();
        void OnConsecutiveLoginCloseButtonPressed();
    }
}
