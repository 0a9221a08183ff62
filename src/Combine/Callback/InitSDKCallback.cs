/*
 * Carries four delegates for SDK start-up outcomes: success, the user choosing to exit, failure
 * with a message, and a network error. The fields are readonly and internal.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 初始化sdk回调
    /// </summary>
    public class InitSDKCallback
    {
        /// <summary>
        /// 初始化成功回调
        /// </summary>
        internal readonly Action OnSuccessCallback;

        /// <summary>
        /// 点击退出游戏回调
        /// </summary>
        internal readonly Action OnExitCallback;

        /// <summary>
        /// 初始化失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;

        /// <summary>
        /// 网络异常回调
        /// </summary>
        internal readonly Action OnNetworkErrorCallback;

        /// <summary>
        /// Arguments are stored in declaration order without checks, so any of them may be null.
        /// </summary>
        public InitSDKCallback(Action onSuccessCallback, Action onExitCallback, Action<string> onFailedCallback, Action onNetworkErrorCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnExitCallback = onExitCallback;
            OnFailedCallback = onFailedCallback;
            OnNetworkErrorCallback = onNetworkErrorCallback;
        }

        /// <summary>
        /// Leaves all four delegates null.
        /// </summary>
        public InitSDKCallback()
        {
        }
    }
}
