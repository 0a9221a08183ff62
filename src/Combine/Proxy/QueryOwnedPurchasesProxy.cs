/*
 * Delivers the owned-purchases query result. On success, a JSON array is mapped with LitJson into
 * a list of PayCompleteInfo. On failure, the native return code is passed through.
 */
namespace SDKMerge.Combine.Proxy
{
    using System.Collections.Generic;

    using SDKMerge.Combine.Callback;
    using SDKMerge.Combine.Entity;

    using UnityEngine;
    using LitJson;
    
    public class QueryOwnedPurchasesProxy : AndroidJavaProxy
    {
        public QueryOwnedPurchasesProxy() : base("com.sdkmerge.combine.callback.IQueryOwnedPurchasesCallback") { }

        internal QueryOwnedPurchasesCallback QueryOwnedPurchasesCallback { get; set; }
        
        public void onSuccess(string payCompleteInfoListJson)
        {
            // Null or empty JSON gives a null list rather than an empty one, so handlers need a
            // null check. The JSON "[]" gives an empty list.
            QueryOwnedPurchasesCallback?.OnSuccessCallback?.Invoke(string.IsNullOrEmpty(payCompleteInfoListJson) ? null : JsonMapper.ToObject<List<PayCompleteInfo>>(payCompleteInfoListJson));
        }

        public void onFailure(string returnCode)
        {
            QueryOwnedPurchasesCallback?.OnFailedCallback?.Invoke(returnCode);
        }
    }
}
