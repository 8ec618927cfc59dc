namespace com.garlator
{
    /// <summary>
    /// The action button of a mini heroe weapon was clicked.
    /// </summary>
    public delegate void OnMiniHeroeWeaponActionButtonClicked(int weaponId);
}
