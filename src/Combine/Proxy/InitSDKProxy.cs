/*
 * Forwards the four native initialization outcomes to the game's InitSDKCallback: success, exit,
 * network error, and failure with a message.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class InitSDKProxy : AndroidJavaProxy
    {
        public InitSDKProxy() : base("com.sdkmerge.combine.callback.IInitSDKCallback") { }

        /// <summary>
        /// Assign it through SetInitSDK before calling InitSDK, because events that arrive while it
        /// is null are dropped.
        /// </summary>
        internal InitSDKCallback InitSDKCallback { get; set; }

        public void onSuccess()
        {
            InitSDKCallback?.OnSuccessCallback?.Invoke();
        }

        public void onExit()
        {
            InitSDKCallback?.OnExitCallback?.Invoke();
        }

        public void onNetworkError()
        {
            InitSDKCallback?.OnNetworkErrorCallback?.Invoke();
        }

        public void onFailure(string msg)
        {
            InitSDKCallback?.OnFailedCallback?.Invoke(msg);
        }
    }
}
