/*
 * Lists the callbacks a rewarded video reports to its listener: four general outcomes, then two
 * completions tied to specific rewards.
 */
namespace com.garlator.advertisement
{
    /// <summary>
    /// Result of a rewarded video.
    /// </summary>
    public interface IVideoPresent
    {
        void OnVideoPresentFinished();
        void OnVideoPresentSkipped();
        void OnVideoPresentCanceled();
        void OnVideoPresentError();
        void OnGoldMultiplierVideoFinished();
        void OnDiamondVideoFinished();
    }
}
