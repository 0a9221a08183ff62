/*
 * Wraps a single parameterless delegate for a play-time limit. The parameterless constructor
 * leaves it null.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 实时时间限制回调
    /// </summary>
    public class DurationLimitCallback
    {
        /// <summary>
        /// 实时时间限制回调
        /// </summary>
        internal readonly Action OnDurationLimitCallback;

        public DurationLimitCallback(Action onDurationLimitCallback)
        {
            OnDurationLimitCallback = onDurationLimitCallback;
        }

        public DurationLimitCallback()
        {
        }
    }
}
