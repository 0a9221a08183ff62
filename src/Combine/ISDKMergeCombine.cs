/*
 * Declares the channel SDK surface a game calls: account sign-in and sign-out, anti-addiction
 * limits, monthly payment totals, in-app purchases and product queries, ads, exit and update
 * flows, and notification and recommendation settings. Most actions are declared next to a Set
 * method that takes the callback type named for that action. Boolean Is and Has queries sit beside
 * the actions they relate to.
 */
using SDKMerge.Combine.Callback;
using SDKMerge.Combine.Entity;
using System.Collections.Generic;

namespace SDKMerge.Combine
{
    public interface ISDKMergeCombine
    {
        // 获取渠道中文名
        string GetChannelName();
        /// <summary>
        /// The debug and sandbox flags come as query and setter pairs: IsChannelDebug with
        /// SetChannelDebug, and IsSandbox with SetSandbox. SetDebug has no matching query here.
        /// </summary>
        bool IsEnablePayOrder();
        bool IsChannelDebug();
        bool IsSandbox();
        void SetDebug(bool debug);
        void SetSandbox(bool sandbox);
        void SetChannelDebug(bool debug);
        void SetReportErrorInfoCallback(ReportErrorInfoCallback reportErrorInfoCallback);
        // 设置SDK初始化回调
        void SetInitSDK(InitSDKCallback callback);
        /// <summary>
        /// Declared right after SetInitSDK, which takes the InitSDKCallback for this call.
        /// </summary>
        void InitSDK();
        // 设置账号切换回调
        void SetAccountChangedCallback (AccountChangedCallback accountChangedCallback);
        /// <summary> 
        /// 设置用户账号 建议设置成:渠道名:csn
        /// 在登录、先锋商城等涉及到用户的操作之前尽可能早的调用此方法
        /// </summary>
        /// <param name="userId">用户账号/游戏"渠道名:uid"记录</param>
        void SetUserId(string userId);

        /// <summary>
        /// 可重复设置回调
        /// </summary>
        void SetSignIn(SignInCallback callback);
        // 登录
        void SignIn();
        // 设置自动登录回调
        void SetSilentSignIn(SilentSignInCallback callback);
        // 自动登录
        void SilentSignIn();

        /// <summary>
        /// 可重复设置回调
        /// 游戏退出登录后，用户回到登录界面
        /// </summary>
        void SetSignOut(SignOutCallback callback);
        /// <summary>
        /// 退出登录
        /// 在退出登录前确保游戏进度已上传
        /// </summary>
        void SignOut();

        /// <summary>
        /// 可重复设置回调
        /// </summary>
        void SetCancelAuthorization(CancelAuthorizationCallback callback);
        /// <summary>
        /// 清除授权状态
        /// 在退出登录前确保游戏进度已上传
        /// </summary>
        void CancelAuthorization();

        // 通知
        void SetNotificationCenterCallback(SetNotificationCenterCallback setNotificationCenterCallback);
        /// <summary>
        /// Takes one on/off flag and is paired with SetNotificationCenterCallback above.
        /// </summary>
        void SetNotificationCenter(bool isEnb);


        // 是否是支持防沉迷 渠道定义 type
        bool IsSupportAntiAddiction();
        // 获取防沉迷信息
        AntiAddictionInfo QueryAntiAddictionInfo();
        // 设置防沉迷时长回调 提示时长
        void SetAntiAddictionDurationLimit(DurationLimitCallback callback);

        // 月付费总额 自增接口
        void AddPayAmountMonth(long price);
        /// <summary>
        /// Takes the same long price as AddPayAmountMonth, and QueryPayAmountMonth returns the
        /// total as a long.
        /// </summary>
        void RedPayAmountMonth(long price);
        // 查询计费金额
        long QueryPayAmountMonth();

        /// <summary>
        /// 可重复设置回调
        /// </summary>
        void SetExitGame(ExitCallback callback);
        /// <summary>
        /// HasExit, HasMoreGame and HasJumpToUpdateGame each sit beside an action, letting a caller
        /// check before calling ExitGame, ShowMoreGame or JumpToUpdateGame.
        /// </summary>
        void ExitGame();
        bool HasExit();

        bool HasMoreGame();
        void ShowMoreGame();

        // 检测是否支持更新
        bool HasJumpToUpdateGame();
        void JumpToUpdateGame();

        //IAP 支付类型，如果需要切换支付方式，请在初始化后，弹出支付前调用
        void SetPayType (int type);

        // 设置内购支付回调
        void SetPay(PayCallback callback);
        /// <summary>
        /// Price is a float here, while ISDKAnalytics.Pay takes an int price plus a currency, so
        /// reporting the same purchase to both needs a conversion.
        /// </summary>
        void Pay(string id, float price, string itemName, string desc, string devPayload);

        /// <summary>
        /// A boolean query placed next to the product-info pair below. QueryProductInfo takes a
        /// list of product id strings.
        /// </summary>
        bool IsQueryProductInfoFromSdkServer();
        // 查询商品信息 在InitSDK成功后调用
        void SetQueryProductInfo(QueryProductInfoCallback callback);
        void QueryProductInfo(List<string> productIdList);

        // 设置查询订单回调
        void SetQueryOwnedPurchase(QueryOwnedPurchasesCallback callback);
        /// <summary>
        /// Paired with SetQueryOwnedPurchase. ConsumeOwnedPurchase below takes a cpOrderId and an
        /// iapData string.
        /// </summary>
        void QueryOwnedPurchase();

        // 消费订单
        void ConsumeOwnedPurchase(string cpOrderId, string iapData);

        // 查询强制归类地区
        bool IsBlack();
        // 查询是否海外
        bool IsAbroad();

        /// <summary>
        /// 激励广告回调设置
        /// </summary>
        /// <param name="callback"></param>
        void SetRewardAdCallback(RewardAdCallback callback);
        /// <summary>
        /// A boolean query paired with ShowRewardAd below and with the RewardAdCallback set above.
        /// </summary>
        bool IsLoadedRewardAdAd();

        // 查询是否是个性化
        bool GetPersonalRecommend();
        void SetPersonalRecommendCallback(PersonalRecommendCallback personalRecommendCallback);
        void SetPersonalRecommend(bool flag);

        // 激励广告展示方法
        void ShowRewardAd();

        // 信息流广告回调设置
        void SetNativeAdCallback(NativeAdCallback callback);
        // 信息流广告
        void ShowNativeAd();
        
        // 插屏广告回调设置
        void SetInterstitialAdCallback(InterstitialAdCallback callback);
        // 插屏广告展示方法
        void ShowInterstitialAd();

        /// <summary>
        /// Takes a single bool and sits alongside ExitGame and HasExit above.
        /// </summary>
        void DisableExit(bool bo);

        // 使用 Native 的 Toast
        void ShowToast(string msg);
    }
}
