/*
 * Holds the two delegates for account events: one receives the new AuthAccountInfo, the other
 * handles logout. The fields are readonly and internal, so they are fixed at construction and read
 * only within this assembly.
 */
using System;
using SDKMerge.Combine.Entity;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 账号状态变更回调
    /// </summary>
    public class AccountChangedCallback
    {
        /// <summary>
        /// 账号状态变更回调
        /// </summary>
        internal readonly Action<AuthAccountInfo> OnAccountChangedCallback;

        /// <summary>
        /// 账号退出回调
        /// </summary>
        internal readonly Action OnAccountLogoutCallback;
        
        public AccountChangedCallback(Action<AuthAccountInfo> onAccountChangedCallback, Action onAccountLogoutCallback)
        {
            OnAccountChangedCallback = onAccountChangedCallback;
            OnAccountLogoutCallback = onAccountLogoutCallback;
        }

        /// <summary>
        /// Leaves both delegates null.
        /// </summary>
        public AccountChangedCallback()
        {
        }
    }
}
