/*
 * Returns the outcome of SetNotificationCenter to the game: success, or failure with a message.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class SetNotificationCenterProxy : AndroidJavaProxy
    {
        public SetNotificationCenterProxy() : base("com.sdkmerge.combine.callback.ISetNotificationCallback") { }

        /// <summary>
        /// Assigned by SetNotificationCenterCallback. While it is null, results are ignored.
        /// </summary>
        internal SetNotificationCenterCallback SetNotificationCenterCallback { get; set; }

        public void onSuccess()
        {
            SetNotificationCenterCallback?.OnSuccessCallback?.Invoke();
        }

        public void onFailure(string msg)
        {
            SetNotificationCenterCallback?.OnFailedCallback?.Invoke(msg);
        }
    }
}
