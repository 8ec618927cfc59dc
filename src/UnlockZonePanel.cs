/*
 * Holds references to a zone-name label and an unlocked-status label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class UnlockZonePanel : MonoBehaviour
    {
        public Text zoneNameText;
        public Text unlockedText;
    }
}
