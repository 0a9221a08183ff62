/*
 * Holds three readonly delegates for a silent sign-in. It has the same shape as SignInCallback:
 * success with AuthAccountInfo, failure with a message, and cancel.
 */
using System;
using SDKMerge.Combine.Entity;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 静默登录结果返回回调
    /// </summary>
    public class SilentSignInCallback
    {
        /// <summary>
        /// 静默登录成功回调
        /// </summary>
        internal readonly Action<AuthAccountInfo> OnSuccessCallback;

        /// <summary>
        /// 静默登录失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;
        
        /// <summary>
        /// 静默登录取消回调
        /// </summary>
        internal readonly Action OnCancelCallback;

        /// <summary>
        /// Stored in the given order; any argument may be null.
        /// </summary>
        public SilentSignInCallback(Action<AuthAccountInfo> onSuccessCallback, Action<string> onFailedCallback, Action onCancelCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnFailedCallback = onFailedCallback;
            OnCancelCallback = onCancelCallback;
        }

        /// <summary>
        /// Leaves all three delegates null.
        /// </summary>
        public SilentSignInCallback()
        {
        }
    }
}
