/*
 * Bundles the success delegate and the string-taking failure delegate for cancelling an account's
 * authorization. Both are fixed once constructed.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 注销账号回调
    /// </summary>
    public class CancelAuthorizationCallback
    {
        /// <summary>
        /// 注销成功回调
        /// </summary>
        internal readonly Action OnSuccessCallback;
        
        /// <summary>
        /// 注销失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;
        
        public CancelAuthorizationCallback(Action onSuccessCallback, Action<string> onFailedCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnFailedCallback = onFailedCallback;
        }

        /// <summary>
        /// Leaves both delegates null, so they must be null-checked before invoking.
        /// </summary>
        public CancelAuthorizationCallback()
        {
        }
    }
}
