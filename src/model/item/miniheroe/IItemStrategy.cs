/*
 * Declares parameterless strategy hooks for attack rate, damage, shield, cool down and reset.
 */
namespace com.garlator.model.item.miniheroe
{
    public interface IItemStrategy
    {  
        void AttackRateStrategy();
        void DamageStrategy();
        void ShieldStrategy(); 
        void CoolDownStrategy();
        void ResetStrategy();
    }
}
