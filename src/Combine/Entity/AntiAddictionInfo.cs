/*
 * Holds the result of an anti-addiction check: a success flag plus a state code. The bridge fills
 * it from native JSON, or uses the default instance when the native query returns nothing.
 */
namespace SDKMerge.Combine.Entity
{
    /// <summary>
    /// 防沉迷
    /// </summary>
    public class AntiAddictionInfo
    {
        /// <summary>
        /// 验证成功
        /// </summary>
        public bool isVerifySuccess;

        /// <summary>
        /// 状态码
        /// <para>详情 <see cref="AntiAddictionState"/></para>
        /// </summary>
        public int state;

        /// <summary>
        /// Defaults to success with state 0. QueryAntiAddictionInfo returns this instance when the
        /// native string is null or empty.
        /// </summary>
        public AntiAddictionInfo()
        {
            isVerifySuccess = true;
        }

        public AntiAddictionInfo(bool isVerifySuccess, int state)
        {
            this.isVerifySuccess = isVerifySuccess;
            this.state = state;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}", nameof(isVerifySuccess), isVerifySuccess, nameof(state), state);
        }
    }
}
