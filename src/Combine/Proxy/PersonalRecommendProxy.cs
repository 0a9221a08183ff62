/*
 * Forwards the native outcome of the personalized recommendation setting to the game: success,
 * next activation, or failure with a message.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;

    using UnityEngine;
    
    public class PersonalRecommendProxy : AndroidJavaProxy
    {
        public PersonalRecommendProxy() : base("com.sdkmerge.combine.callback.IPersonalRecommendCallback") { }

        internal PersonalRecommendCallback PersonalRecommendCallback { get; set; }

        public void onSuccess()
        {
            PersonalRecommendCallback?.OnSuccessCallback?.Invoke();
        }

        public void onNextActivation()
        {
            PersonalRecommendCallback?.OnNextActivationCallback?.Invoke();
        }

        public void onFailure(string msg)
        {
            // The handler used here is named OnFailureCallback, not OnFailedCallback as in most
            // other proxies.
            PersonalRecommendCallback?.OnFailureCallback?.Invoke(msg);
        }
    }
}
