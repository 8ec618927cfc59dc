/*
 * Declares player actions: use a skill by id; change hair, attack, aura, wisp or armor to an item
 * id; reset hair, attack and armor to defaults; and remove the aura or wisp.
 */
namespace com.garlator.model.player
{
    public interface IPlayerController
    {
        void UseSkill(int skillId);
        void ChangeHair (int itemId);
        void ChangeAttack (int itemId);
        void ChangeAura (int itemId);
        void ChangeWisp (int itemId);
        void ChangeArmor (int itemId);
        void SetDefaultHair ();
        void SetDefaultAttack ();
        void RemoveAura ();
        void RemoveWisp ();
        void SetDefaultArmor ();
    }
}
