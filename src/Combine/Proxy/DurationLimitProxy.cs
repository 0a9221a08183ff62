/*
 * Forwards the native play-time limit event to the game's handler. The proxy is registered once at
 * bridge construction, so reassigning the callback later needs no re-registration.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class DurationLimitProxy : AndroidJavaProxy
    {
        public DurationLimitProxy() : base("com.sdkmerge.combine.callback.IDurationLimitCallback") { }

        internal DurationLimitCallback DurationLimitCallback { get; set; }

        public void onDurationLimit()
        {
            DurationLimitCallback?.OnDurationLimitCallback?.Invoke();
        }
    }
}
