/*
 * Returns product query results from Android to the game: a list of ProductInfo mapped from JSON,
 * a failure code, or an unsupported-area notice.
 */
namespace SDKMerge.Combine.Proxy
{
    using System.Collections.Generic;

    using SDKMerge.Combine.Callback;
    using SDKMerge.Combine.Entity;

    using UnityEngine;
    using LitJson;

    public class QueryProductInfoProxy : AndroidJavaProxy
    {
        public QueryProductInfoProxy() : base("com.sdkmerge.combine.callback.IQueryProductInfoCallback") { }

        internal QueryProductInfoCallback QueryProductInfoCallback { get; set; }

        public void onSuccess(string productListJson)
        {
            // Null or empty input reaches the handler as null. The request side sends product ids
            // as a JSON array built by JsonMapper.ToJson.
            QueryProductInfoCallback?.OnSuccessCallback?.Invoke(string.IsNullOrEmpty(productListJson) ? null : JsonMapper.ToObject<List<ProductInfo>>(productListJson));
        }

        public void onFailure(string returnCode)
        {
            QueryProductInfoCallback?.OnFailedCallback?.Invoke(returnCode);
        }

        public void onAreaNotSupported()
        {
            QueryProductInfoCallback?.OnAreaNotSupported?.Invoke();
        }
    }
}
