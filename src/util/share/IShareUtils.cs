/*
 * Declares failure callbacks for sharing the app, rating it, and opening a product URL.
 */
using UnityEngine;

namespace com.garlator.util.share
{
    public interface IShareUtils
    {
        void OnShareAppFailed();
        void OnRateAppFailed();
        void OnOpenUrlToProductFailed();
    }
}
