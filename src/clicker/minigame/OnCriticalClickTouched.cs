using UnityEngine;

namespace com.garlator.clicker.minigame
{
    /// <summary>
    /// A critical click target was touched.
    /// </summary>
    public delegate void OnCriticalClickTouched(Vector3 position);
}
