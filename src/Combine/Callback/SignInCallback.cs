/*
 * Holds three readonly delegates for an interactive sign-in. Success receives AuthAccountInfo,
 * failure receives a message, and cancel takes no argument.
 */
using System;
using SDKMerge.Combine.Entity;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 账户登录结果返回回调
    /// </summary>
    public class SignInCallback
    {
        /// <summary>
        /// 登录成功回调
        /// </summary>
        internal readonly Action<AuthAccountInfo> OnSuccessCallback;

        /// <summary>
        /// 登录失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;
        
        /// <summary>
        /// 登录取消回调
        /// </summary>
        internal readonly Action OnCancelCallback;

        /// <summary>
        /// Stored in the given order without checks; null leaves that outcome unhandled.
        /// </summary>
        public SignInCallback(Action<AuthAccountInfo> onSuccessCallback, Action<string> onFailedCallback, Action onCancelCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnFailedCallback = onFailedCallback;
            OnCancelCallback = onCancelCallback;
        }

        /// <summary>
        /// Leaves all three delegates null.
        /// </summary>
        public SignInCallback()
        {
        }
    }
}
