/*
 * Relays rewarded ad events from Android to the game's RewardAdCallback: shown, failed with a
 * message, closed and rewarded.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class RewardAdProxy : AndroidJavaProxy
    {
        public RewardAdProxy() : base("com.sdkmerge.combine.callback.IRewardAdCallback") { }

        internal RewardAdCallback RewardAdCallback { get; set; }

        public void onShow()
        {
            RewardAdCallback?.OnShowCallback?.Invoke();
        }

        public void onFailed(string msg)
        {
            RewardAdCallback?.OnFailedCallback?.Invoke(msg);
        }

        public void onClosed()
        {
            RewardAdCallback?.OnClosedCallback?.Invoke();
        }

        /// <summary>
        /// Arrives as a separate call from onClosed. Nothing in this class ties the two events
        /// together or fixes their order.
        /// </summary>
        public void onRewarded()
        {
            RewardAdCallback?.OnRewardedCallback?.Invoke();
        }
    }
}
