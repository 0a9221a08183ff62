/*
 * Pairs the sign-out success delegate with a failure delegate that receives a message string.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 账户退出登录结果返回回调
    /// </summary>
    public class SignOutCallback
    {
        /// <summary>
        /// 退出登录成功回调
        /// </summary>
        internal readonly Action OnSuccessCallback;
        
        /// <summary>
        /// 退出登录失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;
        
        public SignOutCallback(Action onSuccessCallback, Action<string> onFailedCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnFailedCallback = onFailedCallback;
        }

        /// <summary>
        /// Leaves both delegates null, so they must be null-checked before invoking.
        /// </summary>
        public SignOutCallback()
        {
        }
    }
}
