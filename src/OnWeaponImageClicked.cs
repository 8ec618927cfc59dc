namespace com.garlator
{
    /// <summary>
    /// The image of a weapon row was clicked.
    /// </summary>
    public delegate void OnWeaponImageClicked(int weaponId);
}
