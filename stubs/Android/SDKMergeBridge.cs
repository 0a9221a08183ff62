// Stand-in for the Java class com.sdkmerge.combine.SDKMergeBridge of the Android build, which wraps
// the app stores' sign-in, billing and ad services. Those are not rebuilt: this keeps what the game
// sets and answers through the proxies handed to it, as the Java side does. Billing answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;

namespace com.sdkmerge.combine
{
    /// <summary>
    /// Every answer goes to the proxy kept under its Java interface name, with JSON payloads.
    /// </summary>
    public static class SDKMergeBridge
    {
        #region The stand-in channel's settings

        private const string ChannelName = "Stand-in channel";
        private const bool EnablePayOrder = true;
        private const bool QueryProductInfoFromSdkServer = false;
        private const bool SupportAntiAddiction = true;
        private const bool Black = false;
        private const bool Abroad = false;
        private const bool Exit = true;
        private const bool MoreGame = false;
        private const bool JumpToUpdate = false;
        private const string Currency = "CNY";
        private const string Country = "CN";

        #endregion

        private const string CallbackPackage = "com.sdkmerge.combine.callback.";
        private static readonly Dictionary<string, AndroidJavaProxy> _proxies = new Dictionary<string, AndroidJavaProxy>();
        private static readonly List<Dictionary<string, object>> _ownedPurchases = new List<Dictionary<string, object>>();
        private static readonly JsonData _catalog = ReadCatalog();

        private static bool _debug;
        private static bool _sandbox;
        private static bool _channelDebug;
        private static bool _notificationCenter = true;
        private static bool _personalRecommend = true;
        private static bool _exitDisabled;
        private static bool _paid;
        private static int _payType;
        private static long _payAmountMonth;
        private static string _userId;
        private static Dictionary<string, string> _account;

        #region Callbacks

        public static void SetReportErrorInfoCallback(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetInitSDK(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetAccountChangedCallback(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetSignIn(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetSilentSignIn(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetSignOut(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetAntiAddictionDurationLimit(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetCancelAuthorization(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetNotificationCenterCallback(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetExitGame(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetPay(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetQueryProductInfo(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetQueryOwnedPurchase(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetPersonalRecommendCallback(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetRewardAdCallback(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetNativeAdCallback(AndroidJavaProxy proxy) => Keep(proxy);
        public static void SetInterstitialAdCallback(AndroidJavaProxy proxy) => Keep(proxy);

        private static void Keep(AndroidJavaProxy proxy)
        {
            _proxies[proxy.javaInterface] = proxy;
        }

        /// <summary>
        /// Calls the method of the proxy kept for the callback interface, such as IPayCallback;
        /// nothing happens when none is kept.
        /// </summary>
        public static void Callback(string callbackInterface, string methodName, params object[] args)
        {
            if (_proxies.TryGetValue(CallbackPackage + callbackInterface, out var proxy))
            {
                proxy.Invoke(methodName, args);
            }
        }

        /// <summary>
        /// Answers a failure and passes it on to the error callback too.
        /// </summary>
        private static void Fail(string tag, string callbackInterface, string methodName, params object[] args)
        {
            Callback(callbackInterface, methodName, args);
            Callback("IReportErrorInfoCallback", "onError", tag, $"{methodName}: {string.Join(", ", args)}");
        }

        #endregion

        #region Init and settings

        public static void InitSDK() => Callback("IInitSDKCallback", "onSuccess");
        public static void SetDebug(bool debug) => _debug = debug;
        public static void SetSandbox(bool sandbox) => _sandbox = sandbox;
        public static bool IsSandbox() => _sandbox;
        public static void SetChannelDebug(bool debug) => _channelDebug = debug;
        public static bool IsChannelDebug() => _channelDebug;
        public static string GetChannelName() => ChannelName;
        public static bool IsEnablePayOrder() => EnablePayOrder;
        public static bool IsQueryProductInfoFromSdkServer() => QueryProductInfoFromSdkServer;
        public static bool IsSupportAntiAddiction() => SupportAntiAddiction;
        public static bool IsBlack() => Black;
        public static bool IsAbroad() => Abroad;
        public static bool HasExit() => Exit;
        public static bool HasMoreGame() => MoreGame;
        public static bool HasJumpToUpdateGame() => JumpToUpdate;
        public static void SetPayType(int type) => _payType = type;
        public static void DisableExit(bool disable) => _exitDisabled = disable;

        public static void SetNotificationCenter(bool enable)
        {
            _notificationCenter = enable;
            Callback("ISetNotificationCallback", "onSuccess");
        }

        public static bool GetPersonalRecommend() => _personalRecommend;

        public static void SetPersonalRecommend(bool flag)
        {
            _personalRecommend = flag;
            Callback("IPersonalRecommendCallback", "onSuccess");
        }

        #endregion

        #region Account

        public static void SetUserId(string userId) => _userId = userId;

        /// <summary>
        /// Signs in with the kept account, or a new one when there is none.
        /// </summary>
        public static void SignIn()
        {
            _account ??= new Dictionary<string, string>
            {
                ["uid"] = NewId(),
                ["openId"] = NewId(),
                ["unionId"] = NewId(),
                ["idToken"] = NewId(),
                ["accessToken"] = NewId(),
                ["authorizationCode"] = NewId(),
                ["tokenType"] = "Bearer"
            };
            Callback("ISignInCallback", "onSuccess", JsonMapper.ToJson(_account));
        }

        public static void SilentSignIn()
        {
            if (_account == null)
            {
                Fail(nameof(SilentSignIn), "ISilentSignInCallback", "onFailure", "NOT_SIGNED_IN");
                return;
            }
            Callback("ISilentSignInCallback", "onSuccess", JsonMapper.ToJson(_account));
        }

        public static void SignOut()
        {
            Callback("ISignOutCallback", "onSuccess");
            Callback("IAccountChangedCallback", "onAccountLogout");
        }

        /// <summary>
        /// The account is forgotten: a silent sign-in fails until the next sign-in.
        /// </summary>
        public static void CancelAuthorization()
        {
            _account = null;
            Callback("ICancelAuthorizationCallback", "onSuccess");
        }

        /// <summary>
        /// Empty when nobody is signed in.
        /// </summary>
        public static string QueryAntiAddictionInfo()
        {
            return _account == null ? "" : JsonMapper.ToJson(new { isVerifySuccess = true, state = 0 });
        }

        public static void AddPayAmountMonth(long price) => _payAmountMonth += price;
        public static void RedPayAmountMonth(long price) => _payAmountMonth -= price;
        public static long QueryPayAmountMonth() => _payAmountMonth;

        #endregion

        #region Exit and messages

        public static void ExitGame() => Callback("IExitCallback", "onExit");
        public static void ShowMoreGame() => Console.WriteLine("[ShowMoreGame]");
        public static void JumpToUpdateGame() => Console.WriteLine("[JumpToUpdateGame]");
        /// <summary>
        /// Only prints to the console in this stub, where on a device a toast message appears on
        /// the screen.
        /// </summary>
        public static void ShowToast(string msg) => Console.WriteLine("[Toast] " + msg);

        #endregion

        #region Billing

        /// <summary>
        /// For tests only: whether payments go through. Billing cannot run here, so it answers
        /// unpaid until a test says otherwise.
        /// </summary>
        public static void SetPaidForTest(bool paid) => _paid = paid;

        /// <summary>
        /// Answers the catalog's products of the given JSON array of ids.
        /// </summary>
        public static void QueryProductInfo(string productIdListJson)
        {
            var ids = JsonMapper.ToObject<List<string>>(productIdListJson);
            var found = new JsonData();
            found.SetJsonType(JsonType.Array);
            foreach (JsonData product in _catalog)
            {
                if (ids.Contains((string)product["id"]))
                {
                    found.Add(product);
                }
            }
            if (found.Count == 0)
            {
                Fail(nameof(QueryProductInfo), "IQueryProductInfoCallback", "onFailure", "PRODUCT_NOT_FOUND");
                return;
            }
            Callback("IQueryProductInfoCallback", "onSuccess", found.ToJson());
        }

        /// <summary>
        /// Events carry the product id. A paid purchase stays owned until it is consumed, and a
        /// product still owned cannot be bought again.
        /// </summary>
        public static void Pay(string id, float price, string itemName, string desc, string devPayload)
        {
            if (_ownedPurchases.Any(purchase => (string)purchase["productId"] == id))
            {
                Callback("IPayCallback", "onHaveUnconsumedProducts");
                return;
            }
            var orderId = NewId();
            Callback("IPayCallback", "onCreateOrderId", orderId);
            if (!_paid)
            {
                Fail(nameof(Pay), "IPayCallback", "onPayFailure", id, "NOT_PAID");
                return;
            }
            var purchaseToken = NewId();
            var purchase = new Dictionary<string, object>
            {
                ["iapData"] = JsonMapper.ToJson(new { orderId, productId = id, purchaseToken }),
                ["orderId"] = orderId,
                ["kind"] = 1,
                ["productId"] = id,
                ["productName"] = itemName,
                // In the currency's smallest unit.
                ["price"] = (long)Math.Round(price * 100),
                ["purchaseTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ["purchaseToken"] = purchaseToken,
                ["devPayload"] = devPayload,
                ["currency"] = Currency,
                ["country"] = Country,
                ["payOrderId"] = NewId()
            };
            _ownedPurchases.Add(purchase);
            Callback("IPayCallback", "onPayComplete", id, JsonMapper.ToJson(purchase));
            Callback("IPayCallback", "onPaySuccess", id);
        }

        public static void QueryOwnedPurchase()
        {
            Callback("IQueryOwnedPurchasesCallback", "onSuccess", JsonMapper.ToJson(_ownedPurchases));
        }

        public static void ConsumeOwnedPurchase(string orderId, string iapData)
        {
            _ownedPurchases.RemoveAll(purchase => (string)purchase["orderId"] == orderId && (string)purchase["iapData"] == iapData);
        }

        #endregion

        #region Adverts

        /// <summary>
        /// Reports a video ad as loaded at every call in this stub, since no ad is fetched here; on
        /// a device the answer depends on whether the ad network has delivered one yet.
        /// </summary>
        public static bool IsLoadedVideoAd() => true;

        /// <summary>
        /// The show, reward and close events all fire at once, inside this call, and the reward is
        /// always given; on a device they come later, while the ad is shown and watched.
        /// </summary>
        public static void ShowRewardAd()
        {
            Callback("IRewardAdCallback", "onShow");
            Callback("IRewardAdCallback", "onRewarded");
            Callback("IRewardAdCallback", "onClosed");
        }

        public static void ShowNativeAd()
        {
            Callback("INativeAdCallback", "onShow");
            Callback("INativeAdCallback", "onClosed");
        }

        public static void ShowInterstitialAd()
        {
            Callback("IInterstitialAdCallback", "onShow");
            Callback("IInterstitialAdCallback", "onClosed");
        }

        #endregion

        private static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static JsonData ReadCatalog()
        {
            using var reader = new StreamReader(typeof(SDKMergeBridge).Assembly.GetManifestResourceStream("catalog.json"));
            return JsonMapper.ToObject(reader.ReadToEnd());
        }
    }
}
