/*
 * Pairs the success delegate and the string-taking failure delegate for setting the
 * notification-center entry. Both are fixed once constructed.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 设置消息中心入口回调
    /// </summary>
    public class SetNotificationCenterCallback
    {
        /// <summary>
        /// 设置消息中心入口成功回调
        /// </summary>
        internal readonly Action OnSuccessCallback;

        /// <summary>
        /// 设置消息中心入口失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;
        
        public SetNotificationCenterCallback(Action onSuccessCallback, Action<string> onFailedCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnFailedCallback = onFailedCallback;
        }

        /// <summary>
        /// Leaves both delegates null, so they must be null-checked before invoking.
        /// </summary>
        public SetNotificationCenterCallback()
        {
        }
    }
}
