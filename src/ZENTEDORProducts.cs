using UnityEngine;

/// <summary>
/// Static, non-readonly fields, so any code can reassign these shared values at runtime.
/// </summary>
public class ZENTEDORProducts {

    public static string APP_VERSION = "1.2.0";

    /// <summary>
    /// Left at the default of 0, which keeps it distinct from WINDOWS_PHONE_STORE (1).
    /// </summary>
    public static int ANDROID_GP_MARKET;

    public static int WINDOWS_PHONE_STORE = 1;

    public static string THIS_GAME_GP_URL = "https://play.google.com/store/apps/details?id=com.garlator.clicker.little.heroes";
    public static string CUTE_BLOCK_CRUSH_GP_URL = "https://play.google.com/store/apps/details?id=com.garlator.cuteblockcrush";
    public static string SURVIVE_THE_TEMPLE_OF_DOOM_GP_URL = "https://play.google.com/store/apps/details?id=com.zentedor.dungeon";
	public static string SCARY_PRANK_BUTTON_GP_URL = "https://play.google.com/store/apps/details?id=com.zentedor.pranks.scaryprankbutton";

	public static string CUTE_BLOCK_CRUSH_WP_URL = "https://www.microsoft.com/es-es/store/apps/cute-block-crush/9nblggh07rg6";
    public static string SURVIVE_THE_TEMPLE_OF_DOOM_WP_URL = "https://www.microsoft.com/es-es/store/apps/cute-block-crush/9nblggh07rg6";
	public static string SCARY_PRANK_BUTTON_WP_URL = "https://www.microsoft.com/es-es/store/apps/prank-scary-button/9wzdncrd8mjm";
	
	public static string ZENTEDOR_WEBSITE = "http://www.studio.example/";
}
