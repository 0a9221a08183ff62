/*
 * Relays the two outcomes of the native exit flow, exit or cancel, to the game's ExitCallback
 * handlers. Events with no handler set are dropped.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class ExitProxy : AndroidJavaProxy
    {
        public ExitProxy() : base("com.sdkmerge.combine.callback.IExitCallback") { }

        internal ExitCallback ExitCallback { get; set; }

        public void onExit()
        {
            ExitCallback?.OnExitCallback?.Invoke();
        }

        public void onCancel()
        {
            ExitCallback?.OnCancelCallback?.Invoke();
        }
    }
}
