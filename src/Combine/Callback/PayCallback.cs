/*
 * Holds seven delegates for the payment flow: order creation, completion with a PayCompleteInfo,
 * success, failure with two strings, unconsumed products, cancellation, and a limit hit with
 * PayLimitInfo. Every one except the unconsumed-products delegate takes a leading string argument.
 */
using System;
using SDKMerge.Combine.Entity;

namespace SDKMerge.Combine.Callback
{
    /// <summary>
    /// 支付回调
    /// </summary>
    public class PayCallback
    {
        /// <summary>
        /// 创建产品订单结果-成功
        /// </summary>
        internal readonly Action<string> OnCreateOrderIdCallback;
        
        /// <summary>
        /// 支付完成结果
        /// </summary>
        internal readonly Action<string, PayCompleteInfo> OnPayCompleteCallback;
        
        /// <summary>
        /// 支付成功回调
        /// </summary>
        internal readonly Action<string> OnPaySuccessCallback;
        
        /// <summary>
        /// 支付失败回调
        /// </summary>
        internal readonly Action<string, string> OnPayFailedCallback;
        
        /// <summary>
        /// 有未消耗商品回调
        /// </summary>
        internal readonly Action OnHaveUnconsumedProductsCallback;
        
        /// <summary>
        /// 支付取消回调
        /// </summary>
        internal readonly Action<string> OnPayCancelCallback;
        
        /// <summary>
        /// 支付金额限制回调
        /// </summary>
        internal readonly Action<string, PayLimitInfo> OnPayLimitCallback;

        /// <summary>
        /// Seven positional delegates of closely matching types. Because several are
        /// Action&lt;string&gt;, swapping two arguments still compiles, so keep the order in step
        /// with the field list.
        /// </summary>
        public PayCallback(Action<string> onCreateOrderIdCallback, Action<string, PayCompleteInfo> onPayCompleteCallback, Action<string> onPaySuccessCallback, Action<string, string> onPayFailedCallback, Action onHaveUnconsumedProductsCallback, Action<string> onPayCancelCallback, Action<string, PayLimitInfo> onPayLimitCallback)
        {
            OnCreateOrderIdCallback = onCreateOrderIdCallback;
            OnPayCompleteCallback = onPayCompleteCallback;
            OnPaySuccessCallback = onPaySuccessCallback;
            OnPayFailedCallback = onPayFailedCallback;
            OnHaveUnconsumedProductsCallback = onHaveUnconsumedProductsCallback;
            OnPayCancelCallback = onPayCancelCallback;
            OnPayLimitCallback = onPayLimitCallback;
        }

        /// <summary>
        /// Leaves all seven delegates null.
        /// </summary>
        public PayCallback()
        {
        }
    }
}
