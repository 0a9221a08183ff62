namespace SDKMerge.Combine.Entity
{
    /// <summary>
    /// 支付限制信息
    /// </summary>
    public class PayLimitInfo
    {
        /// <summary>
        /// 状态
        /// </summary>
        public bool status;
        /// <summary>
        /// 标题
        /// </summary>
        public string title;
        /// <summary>
        /// 描述
        /// </summary>
        public string desc;

        /// <summary>
        /// Field names must match the native JSON keys; a missing key leaves the field at its
        /// default.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(status)}: {status}, {nameof(title)}: {title}, {nameof(desc)}: {desc}";
        }
    }
}
