/*
 * Pairs the delegates for a purchase query. Success receives a list of PayCompleteInfo, and
 * failure receives a message string. Both are readonly after construction.
 */
using System;
using System.Collections.Generic;
using SDKMerge.Combine.Entity;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 查询已购商品（成功/失败）回调
    /// </summary>
    public class QueryOwnedPurchasesCallback
    {
        /// <summary>
        /// 查询已购商品成功回调
        /// </summary>
        internal readonly Action<List<PayCompleteInfo>> OnSuccessCallback;
        
        /// <summary>
        /// 查询已购商品失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;

        public QueryOwnedPurchasesCallback(Action<List<PayCompleteInfo>> onSuccessCallback, Action<string> onFailedCallback)
        {
            OnSuccessCallback = onSuccessCallback;
            OnFailedCallback = onFailedCallback;
        }

        /// <summary>
        /// Leaves both delegates null.
        /// </summary>
        public QueryOwnedPurchasesCallback()
        {
        }
    }
}
