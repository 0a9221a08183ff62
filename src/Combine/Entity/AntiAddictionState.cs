namespace SDKMerge.Combine.Entity
{
    /// <summary>
    /// Plain int constants rather than an enum so they compare directly with the int state field; 6
    /// to 8 are not defined.
    /// </summary>
    public sealed class AntiAddictionState
    {
        /// <summary>
        /// 返回成功
        /// </summary>
        public const int LOGIN_SUCCESS = 0;
        /// <summary>
        /// 离开游戏 触发退出载入
        /// </summary>
        public const int EXITED = 1;
        /// <summary>
        /// 该账户已注销登录载入
        /// </summary>
        public const int SWITCH_ACCOUNT = 2;
        /// <summary>
        /// 该账户不在放行时间内打者
        /// </summary>
        public const int PERIOD_RESTRICT = 3;
        /// <summary>
        /// 该账户超过时长限制
        /// </summary>
        public const int DURATION_LIMIT = 4;
        /// <summary>
        /// 实名信息库通讯异常
        /// </summary>
        public const int REAL_NAME_STOP = 5;
        /// <summary>
        /// 验证失败
        /// </summary>
        public const int FAILED = 9;
    }
}
