/*
 * Holds three readonly delegates for a personal recommendation step: completion, continuing to the
 * next activation, and failure with a message.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 个性推荐结果返回回调
    /// </summary>
    public class PersonalRecommendCallback
    {
        /// <summary>
        /// 个性推荐成功回调（完成）
        /// </summary>
        internal readonly Action OnSuccessCallback;
        
        /// <summary>
        /// 下一步激活回调（继续）
        /// </summary>
        internal readonly Action OnNextActivationCallback;
        
        /// <summary>
        /// 个性推荐失败回调
        /// </summary>
        internal readonly Action<string> OnFailureCallback;
        
        /// <summary>
        /// Stored in the given order without checks; any argument may be null.
        /// </summary>
        public PersonalRecommendCallback(Action onSuccessCallback, Action onNextActivationCallback, Action<string> onFailureCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnNextActivationCallback = onNextActivationCallback;
            OnFailureCallback = onFailureCallback;
        }

        /// <summary>
        /// Leaves all three delegates null.
        /// </summary>
        public PersonalRecommendCallback()
        {
        }
    }
}
