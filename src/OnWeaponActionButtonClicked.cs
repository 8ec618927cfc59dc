namespace com.garlator
{
    /// <summary>
    /// The action button of a weapon row was clicked.
    /// </summary>
    public delegate void OnWeaponActionButtonClicked(int weaponId);
}
