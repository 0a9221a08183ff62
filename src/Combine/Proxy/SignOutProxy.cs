/*
 * Reports whether the native sign-out started by SignOut succeeded or failed, forwarding the
 * failure code string unchanged. It is registered once with the bridge at construction.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class SignOutProxy : AndroidJavaProxy
    {
        public SignOutProxy() : base("com.sdkmerge.combine.callback.ISignOutCallback") { }

        internal SignOutCallback SignOutCallback { get; set; }

        public void onSuccess()
        {
            SignOutCallback?.OnSuccessCallback?.Invoke();
        }

        public void onFailure(string code)
        {
            SignOutCallback?.OnFailedCallback?.Invoke(code);
        }
    }
}
