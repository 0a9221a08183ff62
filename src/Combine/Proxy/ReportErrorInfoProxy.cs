/*
 * Passes each native error report, a tag plus a message, to the game's OnErrorCallback. With no
 * callback assigned, the report is dropped here.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class ReportErrorInfoProxy : AndroidJavaProxy
    {
        public ReportErrorInfoProxy() : base("com.sdkmerge.combine.callback.IReportErrorInfoCallback") { }

        internal ReportErrorInfoCallback ReportErrorInfoCallback { get; set; }

        public void onError(string tag, string msg)
        {
            ReportErrorInfoCallback?.OnErrorCallback?.Invoke(tag, msg);
        }
    }
}
