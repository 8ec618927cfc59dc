/*
 * Declares callbacks for an elapsed time from NIST as a long, or for an integer date error code.
 */
using UnityEngine;

namespace com.garlator.utils
{
    public interface IDateUtils
    {
        void OnElapsedTimeFromNIST(long elapsedTime);
        void OnDateError(int errorCode);
    }
}
