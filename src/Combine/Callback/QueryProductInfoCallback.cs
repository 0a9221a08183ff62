/*
 * Holds three readonly delegates for a product query: success with a ProductInfo list, failure
 * with a message, and a parameterless one for an unsupported region.
 */
using System;
using System.Collections.Generic;
using SDKMerge.Combine.Entity;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 查询商品信息回调
    /// </summary>
    public class QueryProductInfoCallback
    {
        /// <summary>
        /// 查询商品信息成功回调
        /// </summary>
        internal readonly Action<List<ProductInfo>> OnSuccessCallback;
        
        /// <summary>
        /// 查询商品信息失败回调
        /// </summary>
        internal readonly Action<string> OnFailedCallback;
        
        /// <summary>
        /// 当前地区不支持回调
        /// </summary>
        internal readonly Action OnAreaNotSupported;

        /// <summary>
        /// OnAreaNotSupported has no Callback suffix, unlike the other two fields, but it is set
        /// here in the same way.
        /// </summary>
        public QueryProductInfoCallback(Action<List<ProductInfo>> onSuccessCallback, Action<string> onFailedCallback, Action onAreaNotSupported)
        {
            OnSuccessCallback = onSuccessCallback;
            OnFailedCallback = onFailedCallback;
            OnAreaNotSupported = onAreaNotSupported;
        }

        /// <summary>
        /// Leaves all three delegates null.
        /// </summary>
        public QueryProductInfoCallback()
        {
        }
    }
}
