/*
 * Holds the four readonly delegates for a rewarded video ad: reward granted, failure with a
 * message, shown and closed.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 激励视频广告回调
    /// </summary>
    public class RewardAdCallback
    {
        /// <summary>
        /// 激励视频广告奖励回调
        /// </summary>
        internal readonly Action OnRewardedCallback;
        
        /// <summary>
        /// 激励视频广告展示失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;
        
        /// <summary>
        /// 激励视频广告展示回调
        /// </summary>
        internal readonly Action OnShowCallback;
        
        /// <summary>
        /// 激励视频广告关闭回调
        /// </summary>
        internal readonly Action OnClosedCallback;
        
        /// <summary>
        /// The argument order differs from the other ad callbacks: reward comes first and show
        /// third. Check positions when passing lambdas.
        /// </summary>
        public RewardAdCallback(Action onRewardedCallback, Action<string> onFailedCallback, Action onShowCallback, Action onClosedCallback)
        {
            OnRewardedCallback = onRewardedCallback;
            OnFailedCallback = onFailedCallback;
            OnShowCallback = onShowCallback;
            OnClosedCallback = onClosedCallback;
        }

        /// <summary>
        /// Leaves all four delegates null.
        /// </summary>
        public RewardAdCallback()
        {
        }
    }
}
