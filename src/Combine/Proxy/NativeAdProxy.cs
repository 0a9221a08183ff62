/*
 * Relays native ad events from Android to the game's handlers: shown, failed with a message,
 * clicked and closed. Unset handlers are skipped.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class NativeAdProxy : AndroidJavaProxy
    {
        public NativeAdProxy() : base("com.sdkmerge.combine.callback.INativeAdCallback") { }

        /// <summary>
        /// Assigned by SetNativeAdCallback and replaceable at any time. The registration with the
        /// bridge happens once, in the SDKMergeCombine constructor.
        /// </summary>
        internal NativeAdCallback NativeAdCallback { get; set; }

        public void onShow()
        {
            NativeAdCallback?.OnShowCallback?.Invoke();
        }

        public void onFailed(string msg)
        {
            NativeAdCallback?.OnFailedCallback?.Invoke(msg);
        }

        public void onClicked()
        {
            NativeAdCallback?.OnClickedCallback?.Invoke();
        }

        public void onClosed()
        {
            NativeAdCallback?.OnClosedCallback?.Invoke();
        }
    }
}
