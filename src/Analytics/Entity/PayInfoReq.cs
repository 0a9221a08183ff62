namespace SDKMerge.Analytics.Entity
{
    /// <summary>
    /// Body of a purchase report. Reports that fail to send are stored and read back as JSON, so
    /// the class also has a parameterless constructor.
    /// </summary>
    public class PayInfoReq
    {
        public int user_id;
        public string version;
        public string order_id;
        public string item_name;
        public int price;
        public string currency;

        public int target_api;

        public PayInfoReq()
        {
        }

        public PayInfoReq(int userId, string version, string orderId, string itemName, int price, string currency, int targetAPI)
        {
            user_id = userId;
            order_id = orderId;
            item_name = itemName;
            target_api = targetAPI;

            this.version = version;
            this.price = price;
            this.currency = currency;
        }

        public override string ToString()
        {
            return $"{nameof(user_id)}: {user_id}, {nameof(version)}: {version}, {nameof(order_id)}: {order_id}, {nameof(item_name)}: {item_name}, {nameof(price)}: {price}, {nameof(currency)}: {currency}, {nameof(target_api)}: {target_api}";
        }
    }
}
