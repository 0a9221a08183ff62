/*
 * Relays interstitial ad lifecycle events from Android to the game's handlers: shown, failed with
 * a message, clicked and closed. Any handler may be left null.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class InterstitialAdProxy : AndroidJavaProxy
    {
        public InterstitialAdProxy() : base("com.sdkmerge.combine.callback.IInterstitialAdCallback") { }

        /// <summary>
        /// Assigned by SetInterstitialAdCallback. The proxy itself is registered with the native
        /// bridge only once, in the SDKMergeCombine constructor.
        /// </summary>
        internal InterstitialAdCallback InterstitialAdCallback { get; set; }

        public void onShow()
        {
            InterstitialAdCallback?.OnShowCallback?.Invoke();
        }

        public void onFailed(string msg)
        {
            InterstitialAdCallback?.OnFailedCallback?.Invoke(msg);
        }

        public void onClicked()
        {
            InterstitialAdCallback?.OnClickedCallback?.Invoke();
        }

        public void onClosed()
        {
            InterstitialAdCallback?.OnClosedCallback?.Invoke();
        }
    }
}
