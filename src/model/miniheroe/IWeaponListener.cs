namespace com.garlator.model.miniheroe
{
    /// <summary>
    /// Events sent by a mini heroe weapon.
    /// </summary>
    public interface IWeaponListener
    {
        /// <summary>The weapon was unlocked.</summary>
        void OnWeaponActive(int weaponId);
        /// <summary>The weapon levelled up.</summary>
        void OnWeaponLevelUp(int weaponId);
    }
}
