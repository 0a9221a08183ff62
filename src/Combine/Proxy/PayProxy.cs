/*
 * Carries payment events from Android to the game's PayCallback. The completion and limit payloads
 * arrive as JSON and are mapped with LitJson onto PayCompleteInfo and PayLimitInfo. All other
 * events pass their strings through unchanged.
 */
namespace SDKMerge.Combine.Proxy
{
    using SDKMerge.Combine.Callback;
    using SDKMerge.Combine.Entity;

    using UnityEngine;
    using LitJson;

    public class PayProxy : AndroidJavaProxy
    {
        public PayProxy() : base("com.sdkmerge.combine.callback.IPayCallback") { }

        internal PayCallback PayCallback { get; set; }

        public void onCreateOrderId(string orderId)
        {
            PayCallback?.OnCreateOrderIdCallback?.Invoke(orderId);
        }

        public void onPayComplete(string id, string dataJson)
        {
            // A null or empty dataJson yields null, so handlers must accept a completion without
            // details. Malformed JSON makes JsonMapper throw inside this call.
            PayCallback?.OnPayCompleteCallback?.Invoke(id, string.IsNullOrEmpty(dataJson) ? null : JsonMapper.ToObject<PayCompleteInfo>(dataJson));
        }

        public void onPaySuccess(string id)
        {
            PayCallback?.OnPaySuccessCallback?.Invoke(id);
        }

        public void onPayFailure(string id, string code)
        {
            PayCallback?.OnPayFailedCallback?.Invoke(id, code);
        }

        public void onHaveUnconsumedProducts()
        {
            PayCallback?.OnHaveUnconsumedProductsCallback?.Invoke();
        }

        public void onPayCancel(string id)
        {
            PayCallback?.OnPayCancelCallback?.Invoke(id);
        }

        public void onPayLimit(string id, string dataJson)
        {
            // Follows the same null-or-empty-to-null rule as completion, applied to the limit
            // payload.
            PayCallback?.OnPayLimitCallback?.Invoke(id, string.IsNullOrEmpty(dataJson) ? null : JsonMapper.ToObject<PayLimitInfo>(dataJson));
        }
    }
}
