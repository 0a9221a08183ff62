/*
 * Holds the four readonly delegates for an interstitial ad: shown, failed with a message, clicked
 * and closed. They are set together by the four-argument constructor.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 插全屏屏广告回调
    /// </summary>
    public class InterstitialAdCallback
    {
        /// <summary>
        ///广告展示成功回调
        /// </summary>
        internal readonly Action OnShowCallback;

        /// <summary>
        /// 广告播放失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;

        /// <summary>
        ///广告被点击回调
        /// </summary>
        internal readonly Action OnClickedCallback;

        /// <summary>
        ///广告被关闭回调
        /// </summary>
        internal readonly Action OnClosedCallback;

        /// <summary>
        /// Stored exactly as given; a null argument leaves that event unhandled.
        /// </summary>
        public InterstitialAdCallback(Action onShowCallback, Action<string> onFailedCallback, Action onClickedCallback, Action onClosedCallback)
        {
            OnShowCallback = onShowCallback;
            OnFailedCallback = onFailedCallback;
            OnClickedCallback = onClickedCallback;
            OnClosedCallback = onClosedCallback;
        }

        /// <summary>
        /// Leaves all four delegates null.
        /// </summary>
        public InterstitialAdCallback()
        {
        }
    }
}
