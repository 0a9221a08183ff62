/*
 * Mirrors SignInProxy for the silent sign-in started by SilentSignIn. It has its own callback, so
 * interactive and silent results go to separate handlers.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;
    using SDKMerge.Combine.Entity;

    using UnityEngine;
    using LitJson;
    
    public class SilentSignInProxy : AndroidJavaProxy
    {
        public SilentSignInProxy() : base("com.sdkmerge.combine.callback.ISilentSignInCallback") { }

        internal SilentSignInCallback SilentSignInCallback { get; set; }

        public void onSuccess(string authAccountJson)
        {
            // Null or empty account JSON becomes a null AuthAccountInfo. Otherwise LitJson fills
            // the matching fields by name, and fields absent from the JSON stay null.
            SilentSignInCallback?.OnSuccessCallback?.Invoke(string.IsNullOrEmpty(authAccountJson) ? null : JsonMapper.ToObject<AuthAccountInfo>(authAccountJson));
        }

        public void onFailure(string code)
        {
            SilentSignInCallback?.OnFailedCallback?.Invoke(code);
        }

        public void onCancel()
        {
            SilentSignInCallback?.OnCancelCallback?.Invoke();
        }
    }
}
