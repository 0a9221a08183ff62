/*
 * Relays the native result of cancelling authorization to the game: success with no data, or
 * failure with the native code string.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class CancelAuthorizationProxy : AndroidJavaProxy
    {
        public CancelAuthorizationProxy() : base("com.sdkmerge.combine.callback.ICancelAuthorizationCallback") { }

        /// <summary>
        /// Set by SetCancelAuthorization. While it is null, both events are ignored.
        /// </summary>
        internal CancelAuthorizationCallback CancelAuthorizationCallback { get; set; }

        public void onSuccess()
        {
            CancelAuthorizationCallback?.OnSuccessCallback?.Invoke();
        }

        public void onFailure(string code)
        {
            CancelAuthorizationCallback?.OnFailedCallback?.Invoke(code);
        }
    }
}
