/*
 * Receives account-change and logout events from Android and forwards them to the game's
 * AccountChangedCallback. Account JSON is turned into an AuthAccountInfo on the way.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;
    using SDKMerge.Combine.Entity;

    using UnityEngine;
    using LitJson;
    
    public class AccountChangedProxy : AndroidJavaProxy
    {
        public AccountChangedProxy() : base("com.sdkmerge.combine.callback.IAccountChangedCallback") { }

        internal AccountChangedCallback AccountChangedCallback { get; set; }

        public void onAccountChanged(string authAccountJson)
        {
            // A null or empty payload is passed on as a null account instead of being parsed. With
            // no callback or handler set, the event is dropped.
            AccountChangedCallback?.OnAccountChangedCallback?.Invoke(string.IsNullOrEmpty(authAccountJson) ? null : JsonMapper.ToObject<AuthAccountInfo>(authAccountJson));
        }

        public void onAccountLogout()
        {
            AccountChangedCallback?.OnAccountLogoutCallback?.Invoke();
        }
    }
}
