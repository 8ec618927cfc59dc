/*
 * Declares two button listener interfaces. Item clicks carry a mini heroe id and an item id, buy
 * and upgrade clicks carry an item id with a value or cost, and skill clicks carry a skill id and
 * a value.
 */
namespace com.garlator.ui.miniheroes
{
    public interface IMiniHeroeItemButton
    {
        void OnMiniHeroeItemClicked(int miniheroeId, int itemId);		
		void OnMiniHeroeBuyItemButtonClicked(int itemId, double itemValue);
		void OnMiniHeroeUpgradeItemButtonClicked(int itemId, double upgradeCost);
    }

    public interface IMiniHeroeSkillButton
    {
		void OnMiniHeroeSkillButtonClicked(int skillId, double skillValue);
    }
}
