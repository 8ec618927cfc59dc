using UnityEngine;

namespace com.garlator.clicker.minigame
{
    /// <summary>
    /// A critical click target was clicked.
    /// </summary>
    public delegate void OnCriticalClick(Vector3 position);
}
