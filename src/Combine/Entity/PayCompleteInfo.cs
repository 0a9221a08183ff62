namespace SDKMerge.Combine.Entity
{
    /// <summary>
    /// 支付信息
    /// </summary>
    public class PayCompleteInfo
    {
        /// <summary>
        /// 当前购买支付 支付成功的数据调用
        /// </summary>
        public string iapData;
        /// <summary>
        /// 签名结果 （有些渠道没有签名）
        /// </summary>
        public string iapSignature;
        /// <summary>
        ///  匹配createOrder 生成的订单ID可为null
        /// </summary>
        public string orderId;
        /// <summary>
        /// 购买商品种类 0：非消耗型商品，1：消耗型商品
        /// </summary>
        public int kind;
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName;
        /// <summary>
        /// 购买价格
        /// </summary>
        public long price;
        /// <summary>
        /// 购买时间
        /// </summary>
        public long purchaseTime;
        /// <summary>
        /// setDeveloperPayload被调用的时候设置的参数
        /// </summary>
        public string purchaseToken;
        /// <summary>
        /// 编号
        /// </summary>
        public string devPayload;
        /// <summary>
        /// 货币
        /// </summary>
        public string currency;
        /// <summary>
        /// 国家或者地区的ISO代码
        /// </summary>
        public string country;
        /// <summary>
        /// 订单号
        /// </summary>
        public string payOrderId;

        /// <summary>
        /// Field names must match the native JSON keys; price and purchaseTime map to long.
        /// </summary>
        public override string ToString()
        {
            // The output contains purchase data and signature as they are.
            return $"{nameof(iapData)}: {iapData}, {nameof(iapSignature)}: {iapSignature}, {nameof(orderId)}: {orderId}, {nameof(kind)}: {kind}, {nameof(productId)}: {productId}, {nameof(productName)}: {productName}, {nameof(price)}: {price}, {nameof(purchaseTime)}: {purchaseTime}, {nameof(purchaseToken)}: {purchaseToken}, {nameof(devPayload)}: {devPayload}, {nameof(currency)}: {currency}, {nameof(country)}: {country}, {nameof(payOrderId)}: {payOrderId}";
        }
    }
}
