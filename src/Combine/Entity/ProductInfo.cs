using System;

namespace SDKMerge.Combine.Entity
{
    /// <summary>
    /// 商品信息Entity
    /// </summary>
    [Serializable]
    public class ProductInfo
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string id;
        
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name;
        
        /// <summary>
        /// 商品价格
        /// </summary>
        public double price;
        
        /// <summary>
        /// 商品描述
        /// </summary>
        public string desc;
        
        /// <summary>
        /// 实付币种
        /// </summary>
        public string currency;
        
        /// <summary>
        /// 格式化价格
        /// </summary>
        public string priceStr;

        /// <summary>
        /// Lists every field as "name: value" pairs for logging; null strings print as empty and
        /// price uses the current culture's number format.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}, {8}: {9}, {10}: {11}",
                nameof(id), id, nameof(name), name, nameof(price), price, nameof(desc), desc, nameof(currency), currency, nameof(priceStr), priceStr);
        }
    }
}
