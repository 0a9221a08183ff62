namespace SDKMerge.Combine
{
    using System.Collections.Generic;

    using SDKMerge.Combine.Callback;
    using SDKMerge.Combine.Proxy;
    using SDKMerge.Combine.Entity;

    using LitJson;

    using UnityEngine;

    /// <summary>
    /// Bridge from the game to the static Java class that merges channel SDKs; every public call is
    /// forwarded to it, and every native callback arrives through one of the proxies held here.
    /// </summary>
    internal class SDKMergeCombine : ISDKMergeCombine
    {
        /// <summary>
        /// 版本号
        /// </summary>
        private const string VER = "1.1.2";
        /// <summary>
        /// 日志标签[Tag] 打印类前缀
        /// </summary>
        private const string TAG = "SDKMergeCombine";

        /// <summary>
        /// 聚合SDK操作类
        /// </summary>
        private AndroidJavaClass _jc = null;

        /// <summary>
        /// 记录错误信息，将错误信息回调
        /// </summary>
        private ReportErrorInfoProxy _reportErrorInfoProxy = null;

        /// <summary>
        /// 初始化回调
        /// </summary>
        private InitSDKProxy _initSDKProxy = null;

        /// <summary>
        /// 账号切换/注销 登出回调
        /// </summary>
        private AccountChangedProxy _accountChangedProxy = null;

        /// <summary>
        /// 登录回调
        /// </summary>
        private SignInProxy _signInProxy = null;

        /// <summary>
        /// 静默登录（自动登录）
        /// </summary>
        private SilentSignInProxy _silentSignInProxy = null;

        /// <summary>
        /// 登出回调
        /// </summary>
        private SignOutProxy _signOutProxy = null;

        /// <summary>
        /// 时长限制回调
        /// </summary>
        private DurationLimitProxy _durationLimitProxy = null;

        /// <summary>
        /// 解除绑定回调
        /// </summary>
        private CancelAuthorizationProxy _cancelAuthorizationProxy = null;

        /// <summary>
        /// 推送通信回调
        /// </summary>
        private SetNotificationCenterProxy _setNotificationCenterProxy = null;

        /// <summary>
        /// 退出回调
        /// </summary>
        private ExitProxy _exitProxy = null;

        /// <summary>
        /// 支付回调
        /// </summary>
        private PayProxy _payProxy = null;

        /// <summary>
        /// 获取商品支付详情回调
        /// </summary>
        private QueryProductInfoProxy _queryProductInfoProxy = null;

        /// <summary>
        /// 获取已经购买商品回调
        /// </summary>
        private QueryOwnedPurchasesProxy _queryOwnedPurchasesProxy = null;

        /// <summary>
        /// 个性化推荐回调
        /// </summary>
        private PersonalRecommendProxy _personalRecommendProxy = null;

        /// <summary>
        /// 插屏广告回调
        /// </summary>
        private InterstitialAdProxy _interstitialAdProxy = null;

        /// <summary>
        /// 原生广告回调
        /// </summary>
        private NativeAdProxy _nativeAdProxy = null;

        /// <summary>
        /// 视频广告回调
        /// </summary>
        private RewardAdProxy _rewardAdProxy = null;


        /// <summary>
        /// All proxies are created and handed to the Java side once, here, so callbacks set later
        /// only swap the game-side delegate inside an already registered proxy and never need a new
        /// native call.
        /// </summary>
        public SDKMergeCombine()
        {
            // The Java class name must match the bridge packaged in the Android build, or
            // construction fails before any proxy is registered.
            _jc = new AndroidJavaClass("com.sdkmerge.combine.SDKMergeBridge");

            _reportErrorInfoProxy = new ReportErrorInfoProxy();

            _initSDKProxy = new InitSDKProxy();
            _accountChangedProxy = new AccountChangedProxy();

            _signInProxy = new SignInProxy();
            _silentSignInProxy = new SilentSignInProxy();
            _signOutProxy = new SignOutProxy();
            _durationLimitProxy = new DurationLimitProxy();
            _cancelAuthorizationProxy = new CancelAuthorizationProxy();
            _setNotificationCenterProxy = new SetNotificationCenterProxy();

            _exitProxy = new ExitProxy();

            _payProxy = new PayProxy();
            _queryProductInfoProxy = new QueryProductInfoProxy();
            _queryOwnedPurchasesProxy = new QueryOwnedPurchasesProxy();

            _personalRecommendProxy = new PersonalRecommendProxy();
            _interstitialAdProxy = new InterstitialAdProxy();
            _nativeAdProxy = new NativeAdProxy();
            _rewardAdProxy = new RewardAdProxy();

            // The error reporter is registered first so that faults raised while the other
            // callbacks are being set can still reach it.
            _jc.CallStatic("SetReportErrorInfoCallback", _reportErrorInfoProxy);

            // 初始化
            _jc.CallStatic("SetInitSDK", _initSDKProxy);
            // Account changes and logouts can arrive at any time after init, so this proxy is
            // registered alongside init rather than with the sign-in group.
            _jc.CallStatic("SetAccountChangedCallback", _accountChangedProxy);

            // 账户相关
            _jc.CallStatic("SetSignIn", _signInProxy);
            _jc.CallStatic("SetSilentSignIn", _silentSignInProxy);
            _jc.CallStatic("SetSignOut", _signOutProxy);
            _jc.CallStatic("SetAntiAddictionDurationLimit", _durationLimitProxy);
            _jc.CallStatic("SetCancelAuthorization", _cancelAuthorizationProxy);
            _jc.CallStatic("SetNotificationCenterCallback", _setNotificationCenterProxy);

            // 退出相关
            _jc.CallStatic("SetExitGame", _exitProxy);

            // 支付
            _jc.CallStatic("SetPay", _payProxy);
            _jc.CallStatic("SetQueryProductInfo", _queryProductInfoProxy);
            _jc.CallStatic("SetQueryOwnedPurchase", _queryOwnedPurchasesProxy);

            // 广告相关
            _jc.CallStatic("SetPersonalRecommendCallback", _personalRecommendProxy);
            _jc.CallStatic("SetRewardAdCallback", _rewardAdProxy);
            _jc.CallStatic("SetNativeAdCallback", _nativeAdProxy);
            _jc.CallStatic("SetInterstitialAdCallback", _interstitialAdProxy);
        }

        #region Android JavaClass

        /// <summary>
        /// 设置初始化回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetInitSDK(InitSDKCallback callback)
        {
            // Only the delegate changes; the proxy registered in the constructor stays the same,
            // so this may be called before or after InitSDK.
            _initSDKProxy.InitSDKCallback = callback;
        }

        /// <summary>
        /// 初始化框架SDK
        /// </summary>
        public void InitSDK()
        {
            Debug.Log($"[{nameof(SDKMergeCombine)}]: ver= {VER}");
            // Init results come back through the init proxy, so the init callback should be set
            // before this call to avoid missing them.
            _jc.CallStatic("InitSDK");
        }

        /// <summary>
        /// 获取渠道名
        /// </summary>
        public string GetChannelName()
        {
            return _jc.CallStatic<string>("GetChannelName");
        }

        /// <summary>
        /// 是否启用订单
        /// </summary>
        /// <returns></returns>
        public bool IsEnablePayOrder()
        {
            return _jc.CallStatic<bool>("IsEnablePayOrder");
        }

        /// <summary>
        /// 是否渠道SDK测试模式
        /// </summary>
        /// <returns></returns>
        public bool IsChannelDebug()
        {
            return _jc.CallStatic<bool>("IsChannelDebug");
        }

        /// <summary>
        /// 商品是否为测试配置
        /// </summary>
        /// <returns></returns>
        public bool IsSandbox()
        {
            return _jc.CallStatic<bool>("IsSandbox");
        }

        /// <summary>
        /// 测试模式
        /// </summary>
        /// <param name="debug"></param>
        public void SetDebug(bool debug)
        {
            _jc.CallStatic("SetDebug", debug);
        }

        /// <summary>
        /// 沙盒
        /// </summary>
        /// <param name="sandbox"></param>
        public void SetSandbox(bool sandbox)
        {
            _jc.CallStatic("SetSandbox", sandbox);
        }

        /// <summary>
        /// 渠道SDK调试模式
        /// </summary>
        /// <param name="debug"></param>
        public void SetChannelDebug(bool debug)
        {
            _jc.CallStatic("SetChannelDebug", debug);
        }

        /// <summary>
        /// 设置错误日志回调
        /// <para>若设置，则不弹toast；反之，则弹出toast</para>
        /// </summary>
        /// <param name="reportErrorInfoCallback"></param>
        public void SetReportErrorInfoCallback(ReportErrorInfoCallback reportErrorInfoCallback)
        {
            // A null value leaves the proxy with nothing to invoke, and errors are then dropped on
            // this side.
            _reportErrorInfoProxy.ReportErrorInfoCallback = reportErrorInfoCallback;
        }

        /// <summary>
        /// 设置账户变化回调
        /// <para>注: 切换账号以及账号登出，会回调登出方法</para>
        /// <para>在游戏图中会有多处登出的情况，游戏开始时把它放到Awake就行了，只需设置一次！</para>
        /// </summary>
        /// <param name="accountChangedCallback"></param>
        public void SetAccountChangedCallback(AccountChangedCallback accountChangedCallback)
        {
            // Setting this again replaces the earlier handler; only one account handler is kept at
            // a time.
            _accountChangedProxy.AccountChangedCallback = accountChangedCallback;
        }

        /// <summary>
        /// 设置用户uid
        /// </summary>
        public void SetUserId(string userId)
        {
            _jc.CallStatic("SetUserId", userId);
        }

        /// <summary>
        /// 设置登录回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetSignIn(SignInCallback callback)
        {
            _signInProxy.SignInCallback = callback;
        }

        /// <summary>
        /// 登录
        /// </summary>
        public void SignIn()
        {
            _jc.CallStatic("SignIn");
        }

        /// <summary>
        /// 设置静默登录回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetSilentSignIn(SilentSignInCallback callback)
        {
            _silentSignInProxy.SilentSignInCallback = callback;
        }

        /// <summary>
        /// 静默登录
        /// </summary>
        public void SilentSignIn()
        {
            _jc.CallStatic("SilentSignIn");
        }

        /// <summary>
        /// 设置登出回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetSignOut(SignOutCallback callback)
        {
            _signOutProxy.SignOutCallback = callback;
        }

        /// <summary>
        /// 登出
        /// </summary>
        public void SignOut()
        {
            _jc.CallStatic("SignOut");
        }

        /// <summary>
        /// 设置解除绑定
        /// <para>CancelAuthorizationCallback</para>
        /// <para>.onSuccess() 绑定解除成功注销用户账户并退出游戏</para>
        /// <para>.onFailure(String code) 绑定解除失败注销用户账户并退出游戏</para>
        /// </summary>
        /// <param name="callback"></param>
        public void SetCancelAuthorization(CancelAuthorizationCallback callback)
        {
            _cancelAuthorizationProxy.CancelAuthorizationCallback = callback;
        }

        /// <summary>
        /// 解除绑定
        /// </summary>
        public void CancelAuthorization()
        {
            _jc.CallStatic("CancelAuthorization");
        }

        /// <summary>
        /// 设置通知回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetNotificationCenterCallback(SetNotificationCenterCallback callback)
        {
            _setNotificationCenterProxy.SetNotificationCenterCallback = callback;
        }

        /// <summary>
        /// 是否打开通知推送 默认打开
        /// </summary>
        public void SetNotificationCenter(bool isEnb)
        {
            _jc.CallStatic("SetNotificationCenter", isEnb);
        }

        /// <summary>
        /// 当前渠道是否支持防沉迷
        /// </summary>
        /// <returns></returns>
        public bool IsSupportAntiAddiction()
        {
            return _jc.CallStatic<bool>("IsSupportAntiAddiction");
        }

        /// <summary>
        /// 返回防沉迷结果
        /// </summary>
        /// <returns></returns>
        public AntiAddictionInfo QueryAntiAddictionInfo()
        {
            // The native side returns JSON; null or empty falls back to a default info, which
            // reports verification as successful with state 0.
            var json = _jc.CallStatic<string>("QueryAntiAddictionInfo");
            if (!string.IsNullOrEmpty(json))
            {
                // LitJSON maps fields by name, so the JSON keys must match the public field names
                // of the info class.
                return JsonMapper.ToObject<AntiAddictionInfo>(json);
            }
            return new AntiAddictionInfo();
        }

        /// <summary>
        /// 设置时长限制回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetAntiAddictionDurationLimit(DurationLimitCallback callback)
        {
            _durationLimitProxy.DurationLimitCallback = callback;
        }

        /// <summary>
        /// 增加某金额
        /// </summary>
        /// <param name="price"></param>
        public void AddPayAmountMonth(long price)
        {
            // The amount is sent as a long with no unit conversion here, so it must match the unit
            // the native side expects.
            _jc.CallStatic("AddPayAmountMonth", price);
        }

        /// <summary>
        /// 减少某金额
        /// </summary>
        /// <param name="price"></param>
        public void RedPayAmountMonth(long price)
        {
            _jc.CallStatic("RedPayAmountMonth", price);
        }

        /// <summary>
        /// 返回月限额
        /// </summary>
        /// <returns></returns>
        public long QueryPayAmountMonth()
        {
            // Returned as a long in the same unit that the add and reduce calls use.
            return _jc.CallStatic<long>("QueryPayAmountMonth");
        }

        /// <summary>
        /// 设置退出回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetExitGame(ExitCallback callback)
        {
            _exitProxy.ExitCallback = callback;
        }

        /// <summary>
        /// 退出游戏
        /// <para>需要先判断 HasExit() 是否为true 再判断 HasMoreGame() 是否为true, 再判断 HasJumpToUpdateGame() 是否为true, 都为false 执行 原来退出游戏接口</para>
        /// </summary>
        public void ExitGame()
        {
            // Call this only after HasExit, HasMoreGame and HasJumpToUpdateGame have been checked
            // in that order; the result comes back through the exit proxy.
            _jc.CallStatic("ExitGame");
        }

        /// <summary>
        /// 当前渠道是否支持退出
        /// </summary>
        /// <returns></returns>
        public bool HasExit()
        {
            return _jc.CallStatic<bool>("HasExit");
        }

        /// <summary>
        /// 当前渠道是否支持查看更多游戏
        /// </summary>
        /// <returns></returns>
        public bool HasMoreGame()
        {
            return _jc.CallStatic<bool>("HasMoreGame");
        }

        /// <summary>
        /// 显示更多游戏
        /// </summary>
        public void ShowMoreGame()
        {
            _jc.CallStatic("ShowMoreGame");
        }

        /// <summary>
        /// 该渠道是否跳游戏
        /// </summary>
        /// <returns></returns>
        public bool HasJumpToUpdateGame()
        {
            return _jc.CallStatic<bool>("HasJumpToUpdateGame");
        }

        /// <summary>
        /// 退出跳转游戏 HasJumpToUpdateGame
        /// </summary>
        public void JumpToUpdateGame()
        {
            _jc.CallStatic("JumpToUpdateGame");
        }

        /// <summary>
        /// 设置选择渠道
        /// </summary>
        /// <param name="type">Useless, For compatibility</param>
        public void SetPayType(int type)
        {
            // The value is forwarded unchanged, and the parameter note marks it as kept only for
            // compatibility.
            _jc.CallStatic("SetPayType", type);
        }

        /// <summary>
        /// 设置支付回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetPay(PayCallback callback)
        {
            _payProxy.PayCallback = callback;
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="id"></param>
        /// <param name="price"></param>
        /// <param name="itemName"></param>
        /// <param name="desc"></param>
        /// <param name="devPayload"></param>
        public void Pay(string id, float price, string itemName, string desc, string devPayload)
        {
            // The price goes to Java as a float, while the completed payment data reports price as
            // a long.
            _jc.CallStatic("Pay", id, price, itemName, desc, devPayload);
        }

        /// <summary>
        /// 查询商品是由服务器获取
        /// </summary>
        /// <returns></returns>
        public bool IsQueryProductInfoFromSdkServer()
        {
            return _jc.CallStatic<bool>("IsQueryProductInfoFromSdkServer");
        }

        /// <summary>
        /// 设置查询商品详情回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetQueryProductInfo(QueryProductInfoCallback callback)
        {
            _queryProductInfoProxy.QueryProductInfoCallback = callback;
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="productIdList"></param>
        public void QueryProductInfo(List<string> productIdList)
        {
            // The id list is serialised to a JSON array string before it crosses to Java; a null
            // list becomes the JSON value null.
            _jc.CallStatic("QueryProductInfo", JsonMapper.ToJson(productIdList));
        }

        /// <summary>
        /// 设置查询已购买商品回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetQueryOwnedPurchase(QueryOwnedPurchasesCallback callback)
        {
            _queryOwnedPurchasesProxy.QueryOwnedPurchasesCallback = callback;
        }

        /// <summary>
        /// 获取已购买商品信息
        /// </summary>
        public void QueryOwnedPurchase()
        {
            _jc.CallStatic("QueryOwnedPurchase");
        }

        /// <summary>
        /// 核销商品, 请确认订单完成后调用
        /// </summary>
        public void ConsumeOwnedPurchase(string cpOrderId, string iapData)
        {
            // Consume only after the order has been fulfilled; iapData is the value received in
            // the completed payment info.
            _jc.CallStatic("ConsumeOwnedPurchase", cpOrderId, iapData);
        }

        /// <summary>
        /// 当前是否受限 是否入库
        /// </summary>
        /// <returns></returns>
        public bool IsBlack()
        {
            return _jc.CallStatic<bool>("IsBlack");
        }

        /// <summary>
        /// 当前是否国外用户
        /// </summary>
        /// <returns></returns>
        public bool IsAbroad()
        {
            return _jc.CallStatic<bool>("IsAbroad");
        }

        /// <summary>
        /// 是否已加载激励视频广告
        /// </summary>
        /// <returns></returns>
        public bool IsLoadedRewardAdAd()
        {
            // The public name says reward ad, but the native method called is IsLoadedVideoAd;
            // both names must stay as they are.
            return _jc.CallStatic<bool>("IsLoadedVideoAd");
        }

        /// <summary>
        /// 是否开启个性化推荐
        /// </summary>
        /// <returns></returns>
        public bool GetPersonalRecommend()
        {
            return _jc.CallStatic<bool>("GetPersonalRecommend");
        }

        /// <summary>
        /// 设置个性化回调
        /// </summary>
        /// <param name="personalRecommendCallback"></param>
        public void SetPersonalRecommendCallback(PersonalRecommendCallback personalRecommendCallback)
        {
            _personalRecommendProxy.PersonalRecommendCallback = personalRecommendCallback;
        }

        /// <summary>
        /// 设置个性化 默认开启
        /// </summary>
        /// <param name="flag"></param>
        public void SetPersonalRecommend(bool flag)
        {
            _jc.CallStatic("SetPersonalRecommend", flag);
        }

        /// <summary>
        /// 设置视频广告回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetRewardAdCallback(RewardAdCallback callback)
        {
            _rewardAdProxy.RewardAdCallback = callback;
        }

        /// <summary>
        /// 显示视频广告
        /// </summary>
        public void ShowRewardAd()
        {
            _jc.CallStatic("ShowRewardAd");
        }

        /// <summary>
        /// 设置原生广告回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetNativeAdCallback(NativeAdCallback callback)
        {
            _nativeAdProxy.NativeAdCallback = callback;
        }

        /// <summary>
        /// 显示原生广告
        /// </summary>
        public void ShowNativeAd()
        {
            _jc.CallStatic("ShowNativeAd");
        }

        /// <summary>
        /// 设置插屏广告回调
        /// </summary>
        /// <param name="callback"></param>
        public void SetInterstitialAdCallback(InterstitialAdCallback callback)
        {
            _interstitialAdProxy.InterstitialAdCallback = callback;
        }

        /// <summary>
        /// 显示插屏广告
        /// </summary>
        public void ShowInterstitialAd()
        {
            _jc.CallStatic("ShowInterstitialAd");
        }

        /// <summary>
        /// 关闭断网退出
        /// </summary>
        /// <param name="bo"></param>
        public void DisableExit(bool bo)
        {
            _jc.CallStatic("DisableExit", bo);
        }

        /// <summary>
        /// 展示Toast
        /// </summary>
        /// <param name="msg"></param>
        public void ShowToast(string msg)
        {
            _jc.CallStatic("ShowToast", msg);
        }

        #endregion
    }
}
