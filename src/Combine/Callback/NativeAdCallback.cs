/*
 * Holds the four readonly delegates for a native ad: shown, failed with a message, clicked and
 * closed. The argument order matches InterstitialAdCallback.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    ///原生广告回调
    /// </summary>
    public class NativeAdCallback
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
        /// Each argument is stored unchecked, so null is allowed and leaves that event unset.
        /// </summary>
        public NativeAdCallback(Action onShowCallback, Action<string> onFailedCallback, Action onClickedCallback, Action onClosedCallback)
        {
            OnShowCallback = onShowCallback;
            OnFailedCallback = onFailedCallback;
            OnClickedCallback = onClickedCallback;
            OnClosedCallback = onClosedCallback;
        }

        /// <summary>
        /// Leaves all four delegates null.
        /// </summary>
        public NativeAdCallback()
        {
        }
    }
}
