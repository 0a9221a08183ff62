using System.Collections.Generic;
using SDKMerge.Combine.Callback;
using SDKMerge.Combine.Entity;
using Xunit;
using JavaBridge = com.sdkmerge.combine.SDKMergeBridge;

namespace SDKMerge.Tests
{
    /// <summary>
    /// Each job through SDKMergeBridge.Instance as a game calls it, answered by the Java-side
    /// stand-in through the proxies that the bridge registers.
    /// </summary>
    public class CombineTests
    {
        /// <summary>
        /// Tests go through the ISDKMergeCombine interface rather than the concrete bridge type.
        /// </summary>
        private static readonly Combine.ISDKMergeCombine Bridge = SDKMergeBridge.Instance;

        /// <summary>
        /// Returns null if the success handler did not run during SignIn; the two null arguments
        /// give no handler for the other outcomes.
        /// </summary>
        private static AuthAccountInfo SignIn()
        {
            AuthAccountInfo account = null;
            Bridge.SetSignIn(new SignInCallback(info => account = info, null, null));
            Bridge.SignIn();
            return account;
        }

        private static (AuthAccountInfo account, string code) SilentSignIn()
        {
            (AuthAccountInfo, string) result = default;
            // The lambdas capture the local tuple, so their writes to Item1 and Item2 show up in
            // the returned value; if neither handler runs, both parts stay null.
            Bridge.SetSilentSignIn(new SilentSignInCallback(info => result.Item1 = info, code => result.Item2 = code, null));
            Bridge.SilentSignIn();
            return result;
        }

        [Fact]
        public void InitSDK_ReportsSuccess()
        {
            var success = false;
            // Only the first of the four handlers is given, and it must have run by the time
            // InitSDK returns.
            Bridge.SetInitSDK(new InitSDKCallback(() => success = true, null, null, null));
            Bridge.InitSDK();
            Assert.True(success);
        }

        [Fact]
        public void ChannelFlags_AreKeptAndRead()
        {
            // Each flag is set both ways and read back after each setting, so a reader that
            // ignored the setter would fail one of the two halves.
            Bridge.SetSandbox(true);
            Bridge.SetChannelDebug(false);
            Assert.True(Bridge.IsSandbox());
            Assert.False(Bridge.IsChannelDebug());
            Bridge.SetSandbox(false);
            Bridge.SetChannelDebug(true);
            Assert.False(Bridge.IsSandbox());
            Assert.True(Bridge.IsChannelDebug());
            Assert.False(string.IsNullOrEmpty(Bridge.GetChannelName()));
        }

        [Fact]
        public void SignIn_GivesTheAccount()
        {
            var account = SignIn();
            Assert.False(string.IsNullOrEmpty(account.openId));
            Assert.False(string.IsNullOrEmpty(account.accessToken));
        }

        [Fact]
        public void SilentSignIn_FailsBeforeSignIn_AndGivesTheSignedInAccountAfter()
        {
            // A sign-in left over from an earlier test would make the silent sign-in succeed, so
            // authorization is cancelled first.
            Bridge.CancelAuthorization();
            var before = SilentSignIn();
            Assert.Null(before.account);
            // A failed silent sign-in gives no account and the code NOT_SIGNED_IN.
            Assert.Equal("NOT_SIGNED_IN", before.code);

            var account = SignIn();
            var after = SilentSignIn();
            // After an interactive sign-in, the silent one returns the same open id.
            Assert.Equal(account.openId, after.account.openId);
        }

        [Fact]
        public void SignOut_ReportsSuccessAndTheLogout()
        {
            var events = new List<string>();
            Bridge.SetSignOut(new SignOutCallback(() => events.Add("signed out"), null));
            Bridge.SetAccountChangedCallback(new AccountChangedCallback(null, () => events.Add("logout")));
            Bridge.SignOut();
            // Order matters: the sign-out success handler runs before the account-changed logout
            // handler.
            Assert.Equal(new[] { "signed out", "logout" }, events);
        }

        [Fact]
        public void CancelAuthorization_ReportsSuccess()
        {
            // Signing in first leaves an authorization for the cancel to remove.
            SignIn();
            var success = false;
            Bridge.SetCancelAuthorization(new CancelAuthorizationCallback(() => success = true, null));
            Bridge.CancelAuthorization();
            Assert.True(success);
        }

        [Fact]
        public void AntiAddictionInfo_ForTheAccount_AndTheDefaultWhenNobodyIsSignedIn()
        {
            SignIn();
            var info = Bridge.QueryAntiAddictionInfo();
            Assert.True(info.isVerifySuccess);
            Assert.Equal(AntiAddictionState.LOGIN_SUCCESS, info.state);

            // After the cancel nobody is signed in, yet the query still gives a verified
            // LOGIN_SUCCESS answer.
            Bridge.CancelAuthorization();
            var missing = Bridge.QueryAntiAddictionInfo();
            Assert.True(missing.isVerifySuccess);
            Assert.Equal(AntiAddictionState.LOGIN_SUCCESS, missing.state);
        }

        [Fact]
        public void PayAmountMonth_AddsReducesAndIsQueried()
        {
            // Read first because the total carries over between tests: start + 600 + 3000 − 600 =
            // start + 3000.
            var start = Bridge.QueryPayAmountMonth();
            Bridge.AddPayAmountMonth(600);
            Bridge.AddPayAmountMonth(3000);
            Bridge.RedPayAmountMonth(600);
            Assert.Equal(start + 3000, Bridge.QueryPayAmountMonth());
        }

        [Fact]
        public void ExitGame_ReportsExit()
        {
            var exited = false;
            Bridge.SetExitGame(new ExitCallback(() => exited = true, null));
            Bridge.ExitGame();
            Assert.True(exited);
        }

        [Fact]
        public void Pay_Unpaid_FailsAndReportsTheError()
        {
            string orderId = null, failedId = null, code = null, errorTag = null;
            // The first handler gets the order id, and the fourth gets the product id and the
            // error code; the remaining slots are left empty.
            Bridge.SetPay(new PayCallback(id => orderId = id, null, null, (id, c) => (failedId, code) = (id, c), null, null, null));
            Bridge.SetReportErrorInfoCallback(new ReportErrorInfoCallback((tag, msg) => errorTag = tag));
            Bridge.Pay("Gold_6_A", 6f, "6 Gold", "desc", "{}");
            Assert.False(string.IsNullOrEmpty(orderId));
            Assert.Equal("Gold_6_A", failedId);
            Assert.Equal("NOT_PAID", code);
            // A failed payment is also passed to the error-info callback, with the tag Pay.
            Assert.Equal("Pay", errorTag);
        }

        [Fact]
        public void Pay_Paid_CompletesStaysOwnedAndIsConsumed()
        {
            string orderId = null, succeeded = null;
            PayCompleteInfo info = null;
            var unconsumed = false;
            List<PayCompleteInfo> owned = null;
            Bridge.SetPay(new PayCallback(id => orderId = id, (id, data) => info = data, id => succeeded = id, null, () => unconsumed = true, null, null));
            Bridge.SetQueryOwnedPurchase(new QueryOwnedPurchasesCallback(list => owned = list, null));
            JavaBridge.SetPaidForTest(true);
            try
            {
                Bridge.Pay("Gold_30_A", 30f, "30 Gold", "desc", "{\"UserID\":\"u1\"}");
                Assert.Equal("Gold_30_A", succeeded);
                Assert.Equal(orderId, info.orderId);
                Assert.Equal("Gold_30_A", info.productId);
                // A price of 30f comes back as 3000, a hundred times the amount passed, while the
                // payload string is returned unchanged.
                Assert.Equal(3000, info.price);
                Assert.Equal("{\"UserID\":\"u1\"}", info.devPayload);

                Bridge.QueryOwnedPurchase();
                // The completed order stays owned until it is consumed, and it is matched on both
                // order id and iapData.
                Assert.Contains(owned, purchase => purchase.orderId == info.orderId && purchase.iapData == info.iapData);
                // Buying the same product while it is still owned calls the fifth handler, the one
                // that takes no arguments.
                Bridge.Pay("Gold_30_A", 30f, "30 Gold", "desc", "{}");
                Assert.True(unconsumed);

                // Consuming by order id and iapData removes the order from the next owned-purchase
                // query.
                Bridge.ConsumeOwnedPurchase(info.orderId, info.iapData);
                Bridge.QueryOwnedPurchase();
                Assert.DoesNotContain(owned, purchase => purchase.orderId == info.orderId);
            }
            finally
            {
                JavaBridge.SetPaidForTest(false);
            }
        }

        [Fact]
        public void QueryProductInfo_GivesTheCatalogProducts_OrFailsWhenNoneIsFound()
        {
            List<ProductInfo> products = null;
            string code = null;
            Bridge.SetQueryProductInfo(new QueryProductInfoCallback(list => products = list, c => code = c, null));
            Bridge.QueryProductInfo(new List<string> { "Gold_6_A", "Unknown" });
            // Of the two ids, only the catalog product comes back; the unknown id is dropped
            // rather than failing the whole query.
            var product = Assert.Single(products);
            Assert.Equal("Gold_6_A", product.id);
            Assert.Equal(6.0, product.price);

            Bridge.QueryProductInfo(new List<string> { "Unknown" });
            // With no known id at all, the failure handler gets PRODUCT_NOT_FOUND.
            Assert.Equal("PRODUCT_NOT_FOUND", code);
        }

        [Fact]
        public void Adverts_ShowAndClose_AndTheRewardAdRewards()
        {
            var events = new List<string>();
            Bridge.SetRewardAdCallback(new RewardAdCallback(() => events.Add("rewarded"), null, () => events.Add("show"), () => events.Add("closed")));
            Bridge.SetNativeAdCallback(new NativeAdCallback(() => events.Add("native show"), null, null, () => events.Add("native closed")));
            Bridge.SetInterstitialAdCallback(new InterstitialAdCallback(() => events.Add("interstitial show"), null, null, () => events.Add("interstitial closed")));
            // The reward ad reports loaded before any show. The single event list then checks
            // order across all three ad kinds: each Show call delivers its show, reward and close
            // events before the next call starts.
            Assert.True(Bridge.IsLoadedRewardAdAd());
            Bridge.ShowRewardAd();
            Bridge.ShowNativeAd();
            Bridge.ShowInterstitialAd();
            Assert.Equal(new[] { "show", "rewarded", "closed", "native show", "native closed", "interstitial show", "interstitial closed" }, events);
        }

        [Fact]
        public void PersonalRecommend_IsSetAndRead()
        {
            var successes = 0;
            Bridge.SetPersonalRecommendCallback(new PersonalRecommendCallback(() => successes++, null, null));
            Bridge.SetPersonalRecommend(false);
            Assert.False(Bridge.GetPersonalRecommend());
            Bridge.SetPersonalRecommend(true);
            Assert.True(Bridge.GetPersonalRecommend());
            // Each SetPersonalRecommend call fires the success handler once, so the two calls give
            // 2.
            Assert.Equal(2, successes);
        }

        [Fact]
        public void NotificationCenter_SwitchReportsSuccess()
        {
            var success = false;
            Bridge.SetNotificationCenterCallback(new SetNotificationCenterCallback(() => success = true, null));
            // Switching the notification center off reports success just as switching it on does.
            Bridge.SetNotificationCenter(false);
            Assert.True(success);
        }

        [Fact]
        public void Proxies_GivenEmptyJson_HandTheGameNull()
        {
            // Every handler appends whatever it receives, so the list counts the deliveries and
            // holds their payloads.
            var received = new List<object>();
            Bridge.SetSignIn(new SignInCallback(received.Add, null, null));
            Bridge.SetSilentSignIn(new SilentSignInCallback(received.Add, null, null));
            Bridge.SetAccountChangedCallback(new AccountChangedCallback(received.Add, null));
            Bridge.SetPay(new PayCallback(null, (id, info) => received.Add(info), null, null, null, null, (id, info) => received.Add(info)));
            Bridge.SetQueryProductInfo(new QueryProductInfoCallback(received.Add, null, null));
            Bridge.SetQueryOwnedPurchase(new QueryOwnedPurchasesCallback(received.Add, null));
            // Each call plays the Java side: interface name, method, then string arguments, where
            // every payload is an empty string or null.
            JavaBridge.Callback("ISignInCallback", "onSuccess", "");
            JavaBridge.Callback("ISilentSignInCallback", "onSuccess", "");
            JavaBridge.Callback("IAccountChangedCallback", "onAccountChanged", "");
            JavaBridge.Callback("IPayCallback", "onPayComplete", "Gold_6_A", "");
            JavaBridge.Callback("IPayCallback", "onPayLimit", "Gold_6_A", null);
            JavaBridge.Callback("IQueryProductInfoCallback", "onSuccess", "");
            JavaBridge.Callback("IQueryOwnedPurchasesCallback", "onSuccess", (string)null);
            // Seven handlers and seven deliveries, each of them null: an empty or missing JSON
            // payload reaches the game as null, not as an empty object.
            Assert.Equal(7, received.Count);
            Assert.All(received, Assert.Null);
        }

        [Fact]
        public void PayLimit_ReachesTheGameAsPayLimitInfo()
        {
            PayLimitInfo limit = null;
            Bridge.SetPay(new PayCallback(null, null, null, null, null, null, (id, info) => limit = info));
            // The JSON fields status, title and desc fill the PayLimitInfo fields of the same
            // names.
            JavaBridge.Callback("IPayCallback", "onPayLimit", "Gold_6_A", "{\"status\":true,\"title\":\"Limit\",\"desc\":\"Monthly limit reached\"}");
            Assert.True(limit.status);
            Assert.Equal("Limit", limit.title);
            Assert.Equal("Monthly limit reached", limit.desc);
        }

        [Fact]
        public void DurationLimit_ReachesTheGame()
        {
            var limited = false;
            Bridge.SetAntiAddictionDurationLimit(new DurationLimitCallback(() => limited = true));
            // onDurationLimit takes no arguments, so only the interface and method names are
            // passed.
            JavaBridge.Callback("IDurationLimitCallback", "onDurationLimit");
            Assert.True(limited);
        }
    }
}
