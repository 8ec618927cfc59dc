/*
 * Declares parameterless gesture callbacks for tap, OnPresing, release, left swipe, right swipe
 * and swipe end.
 */
namespace com.garlator.model.controller.input
{
    public interface IHandInput
    {
        void OnTapped();
        void OnPresing();
        void OnReleased();
        void OnSwipeLeft();
        void OnSwipeRight();
        void OnSwipeEnded();
    }
}
