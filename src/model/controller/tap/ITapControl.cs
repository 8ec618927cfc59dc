/*
 * Declares tap handling with or without a Vector3 position, a tap over currency, a swipe at a
 * finger position, and finger down and up.
 */
using UnityEngine;

namespace com.garlator.model.controller.tap
{
    public interface ITapControl
    {
        void OnTap();
        void OnTap(Vector3 tapPosition);
        void OnTapOverCurrency();
        void OnSwipe(Vector3 fingerPosition);
        void OnFingerDown();
        void OnFingerUp();
    }
}
