namespace com.garlator
{
    /// <summary>
    /// The info button of a mini heroe weapon was clicked.
    /// </summary>
    public delegate void OnMiniHeroeWeaponInfoButtonClicked(int weaponId);
}
