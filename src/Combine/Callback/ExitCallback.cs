/*
 * Pairs the delegates for confirming and for cancelling an exit. Both are readonly, set only by
 * the two-argument constructor, and null when the empty constructor is used.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 退出回调
    /// </summary>
    public class ExitCallback
    {
        /// <summary>
        /// 退出成功回调
        /// </summary>
        internal readonly Action OnExitCallback;
        
        /// <summary>
        /// 取消回调
        /// </summary>
        internal readonly Action OnCancelCallback;

        public ExitCallback(Action onExitCallback, Action onCancelCallback)
        {
            OnExitCallback = onExitCallback;
            OnCancelCallback = onCancelCallback;
        }

        public ExitCallback()
        {
        }
    }
}
