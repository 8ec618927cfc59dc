/*
 * Declares overloads of UpdateInfoPanel: one with no argument, and one each that takes a Player,
 * PlayerSkill, MiniHeroe or Artifact script.
 */
using com.garlator.model.artifact;
using com.garlator.model.miniheroe;
using com.garlator.model.player;
using com.garlator.model.skill.player;

namespace com.garlator.model.ui.shop.infopanel
{
    public interface IShopInfoPanel
    {
        void UpdateInfoPanel();
        void UpdateInfoPanel(Player playerScript);
        void UpdateInfoPanel(PlayerSkill skillScript);
        void UpdateInfoPanel(MiniHeroe miniHeroeScript);
        void UpdateInfoPanel(Artifact theArtifactScript);
    }
}
