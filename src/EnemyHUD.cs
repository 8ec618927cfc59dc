/*
 * Shows an enemy's name, HP text and energy bar; UpdateHUD refreshes the HP text and the bar from
 * an enemy object, and Reset refills the bar.
 */
using com.garlator.model.currency;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class EnemyHUD : MonoBehaviour
    {
        public Text enemyName;
        public Text enemyHPText;
        public Image enemyEnergyBar;

        public void SetEnemyName(string name)
        {
            enemyName.text = name;
        }

        public void SetEnemyHP(string hp)
        {
            enemyHPText.text = hp;
        }

        public void SetEneryBarFillAmount(float currentFillAmount)
        {
            if(enemyEnergyBar != null)
            {
                enemyEnergyBar.fillAmount = currentFillAmount;
            }
        }

        public void UpdateHUD(com.garlator.model.enemy.Enemy enemyScript)
        {
            enemyHPText.text = CurrencyHelper.instance.ConvertCurrency(enemyScript.Hp, true);
            // The fill is current HP over max HP, so 50 of 200 gives 0.25.
            enemyEnergyBar.fillAmount = (float)(enemyScript.Hp / enemyScript.HpMax);
        }

        public void Reset()
        {
            if(enemyEnergyBar != null)
            {
                // Refills the bar to full; skipped when no bar is assigned.
                enemyEnergyBar.fillAmount = 1f;
            }
        }
    }
}
