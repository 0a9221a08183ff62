/*
 * Wraps one delegate that receives an error code and an error message as two strings.
 */
using System;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 错误上报回调
    /// </summary>
    public class ReportErrorInfoCallback
    {
        /// <summary>
        /// 错误上报（错误码+错误信息）回调
        /// </summary>
        internal readonly Action<string, string> OnErrorCallback;
        
        public ReportErrorInfoCallback(Action<string, string> onErrorCallback)
        {
            OnErrorCallback = onErrorCallback;
        }

        /// <summary>
        /// Leaves the delegate null.
        /// </summary>
        public ReportErrorInfoCallback()
        {
        }
    }
}
