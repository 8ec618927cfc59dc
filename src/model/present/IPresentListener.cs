/*
 * Declares callbacks for presents. Tap damage, critical chance and video golden time presents each
 * pair an opened call with a close call, and both calls take the same kind of double factor. Clon
 * presents have opened, closed and attack calls with no arguments. Small gold, diamond, video
 * diamond and video gold presents have only an opened call, each taking a double factor, count or
 * amount.
 */
namespace com.garlator.model.present
{
    public interface IPresentListener
    {
        void SmallGoldPresentOpened(double goldFactor);
        
        void TapDamagePresentOpened(double tapDamageFactor);
        void TapDamagePresentClose(double tapDamageFactor);

        void CriticalChancePresentOpened(double criticalChanceFactor);
        void CriticalChancePresentClose(double criticalChanceFactor);

        void ClonPresentOpened();

        void ClonPresentClosed();

        void ClonPresentAttack();

        void DiamondPresentOpened(double diamondCount);

        void VideoDiamondPresentOpened(double diamondCount);

        void VideoGoldPresentOpened(double goldAmount);

        void VideoGoldenTimePresentOpened(double goldFactor);
        void VideoGoldenTimePresentClosed(double goldFactor);

    }
}
