/*
 * Declares notifications for a float gold multiplier and an int diamond count gained from video.
 */
namespace com.garlator.model.specialEvents
{
    public interface ISpecialEvents
    {
        void OnVideoGoldMultiplierGained(float factor);
        void OnVideoDiamondGained(int diamondCount);
    }
}
