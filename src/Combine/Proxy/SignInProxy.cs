/*
 * Relays interactive sign-in results. Success carries account JSON mapped onto AuthAccountInfo,
 * failure carries a native code string, and cancel carries nothing.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;
    using SDKMerge.Combine.Entity;

    using UnityEngine;
    using LitJson;

    public class SignInProxy : AndroidJavaProxy
    {
        public SignInProxy() : base("com.sdkmerge.combine.callback.ISignInCallback") { }

        internal SignInCallback SignInCallback { get; set; }

        public void onSuccess(string authAccountJson)
        {
            // Null or empty JSON reaches the handler as a null account, so a success event does
            // not guarantee account data.
            SignInCallback?.OnSuccessCallback?.Invoke(string.IsNullOrEmpty(authAccountJson) ? null : JsonMapper.ToObject<AuthAccountInfo>(authAccountJson));
        }

        public void onFailure(string code)
        {
            SignInCallback?.OnFailedCallback?.Invoke(code);
        }

        public void onCancel()
        {
            SignInCallback?.OnCancelCallback?.Invoke();
        }
    }
}
