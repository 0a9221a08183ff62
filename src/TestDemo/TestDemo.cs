/*
 * Drives a Unity test screen that exercises the merged SDK and the analytics SDK, and each public
 * method serves as a UI hook. Most actions follow the same pattern: register a callback object on
 * SDKMergeBridge.Instance, then call the matching operation, and each callback writes a colored
 * line to the on-screen log. Sign-in and payment results are kept in fields so later actions can
 * use them. Pay reads the signed-in account, and the consume button replays the order id and IAP
 * data captured by the last completed payment. Owned purchases found by a query are consumed as
 * soon as they are listed.
 */
using System.Collections.Generic;
using LitJson;
using SDKMerge.Analytics;
using SDKMerge.Combine.Callback;
using SDKMerge.Combine.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace SDKMerge.TestDemo
{
    public class TestDemo : MonoBehaviour
    {
        /// <summary>
        /// Log output; SetText prepends to it, so the newest line shows at the top.
        /// </summary>
        public Text logText;
        public Scrollbar scrollbar;

        /// <summary>
        /// Account from the latest successful sign-in or silent sign-in; null until one succeeds.
        /// </summary>
        private AuthAccountInfo _authAccountInfo;
        /// <summary>
        /// Order id from the latest payment callbacks; the consume button reuses it, so it is null
        /// before any payment.
        /// </summary>
        private string CP_ORDER_ID;
        /// <summary>
        /// IAP data from the last completed payment, paired with CP_ORDER_ID when
        /// ConsumeOwnedPurchase is pressed.
        /// </summary>
        private string IAP_DATA;
        private void SetText(string txt)
        {
            // Prepends rather than appends: after SetText("a\n") then SetText("b\n"), the log
            // shows "b" above "a". Each message must carry its own trailing newline.
            this.logText.text = txt + this.logText.text;
        }


        /// <summary>
        /// Game-side data serialized with LitJson and passed as the last argument of Pay, so its
        /// public field names become the JSON keys.
        /// </summary>
        public class Payload
        {
            public string UnityID;
            public string UserID;
            public string Server;

            public Payload() { }

            public Payload(string unityID, string userID, string server)
            {
                UnityID = unityID;
                UserID = userID;
                Server = server;
            }
        }

        public void CopyText()
        {
            // TextEditor serves only as a clipboard helper: selecting all of the log and copying
            // puts the whole log text on the system clipboard.
            var text = new TextEditor();
            text.text = this.logText.text;
            text.SelectAll();
            text.Copy();
        }

        private void Awake()
        {
            // Parses a sample payment record at startup, with price 600 and a purchaseTime of
            // long.MaxValue, and writes the result to the Unity console.
            var obj = JsonMapper.ToObject<PayCompleteInfo>("{\"price\":600,\"purchaseTime\":9223372036854775807}");
            Debug.Log(obj);
        }

        private void Update()
        {
            // Key A logs one analytics event without parameters; SetLogUserId runs first so the
            // event carries the test user id.
            if (Input.GetKeyDown(KeyCode.A))
            {
                SDKAnalytics.Instance.SetLogUserId("test___0001");
                SDKAnalytics.Instance.Log("test_key_01","text_content");
            }
            if (Input.GetKeyDown(KeyCode.B))
            {
                // Key B sends the same event with six parameters. Dictionary.Add throws on a
                // duplicate key, so each key here must stay distinct.
                var ps = new Dictionary<string, string>();
                ps.Add("aaa","111");
                ps.Add("bbb","222");
                ps.Add("ccc","333");
                ps.Add("ddd","444");
                ps.Add("eee","555");
                ps.Add("fff","666");
                var time = System.DateTime.Now;
                time = time.ToLocalTime();
                var timeStr = time.ToString("yyyy-MM-dd HH:mm:ss");
                SDKAnalytics.Instance.SetLogUserId("test___0001");
                SDKAnalytics.Instance.Log("test_key_01","text_content", ps);
            }
        }

        public void InitSDK()
        {
            SetText("[InitSDK]: 点击初始化SDK按钮\n");
            // Analytics is initialized first, with a numeric id and a string tag, before the merge
            // SDK.
            SDKAnalytics.Instance.Init(601001,"TEST_2");
            // The init callback is registered before InitSDK is called so it is in place when the
            // result arrives. Its four handlers cover success, exit, failure with a message, and
            // network error.
            SDKMergeBridge.Instance.SetInitSDK(new InitSDKCallback(() =>
            {
                SetText("[InitSDK]: <color=green>初始化SDK-成功</color>\n");
            }, () =>
            {
                SetText("[InitSDK]: <color=yellow>初始化SDK-退出</color>\n");
            }, (msg) =>
            {
                SetText("[InitSDK]: <color=red>初始化SDK-失败 msg = " + msg + "</color>\n");
            }, () =>
            {
                SetText("[InitSDK]: <color=red>初始化SDK-网络错误</color>\n");
            }));
            SDKMergeBridge.Instance.InitSDK();
            // The exit callback is registered only after InitSDK has been called; its two handlers
            // both log the same line.
            SDKMergeBridge.Instance.SetExitGame(new ExitCallback(() =>
            {
                SetText($"[ExitGame]: <color=green>退出-成功</color>\n");
            }, () =>
            {
                SetText($"[ExitGame]: <color=green>退出-成功</color>\n");
            }));
        }

        public void SetChannelDebug(bool debug)
        {
            SDKMergeBridge.Instance.SetChannelDebug(debug);
        }

        public void SetSandbox(bool sandbox)
        {
            SDKMergeBridge.Instance.SetSandbox(sandbox);
        }

        public void SignIn()
        {
            SetText("[SignIn]: 点击登陆按钮\n");
            // The success handler stores the account, passes its openId to the SDK, and logs the
            // anti-addiction data. It then registers the account-changed and error-report
            // callbacks, so they are registered again on every successful sign-in.
            SDKMergeBridge.Instance.SetSignIn(new SignInCallback(info =>
            {
                // Pay later reads openId from this field; before a sign-in it sends none.
                _authAccountInfo = info;
                SDKMergeBridge.Instance.SetUserId(info.openId);
                SetText($"[SignIn]: <color=green>登陆-成功 info = {info}</color>\n");
                SetText($"[AntiAddiction]: <color=yellow>防沉迷-支持: </color>" + SDKMergeBridge.Instance.IsSupportAntiAddiction() + "\n");
                SetText($"[AntiAddiction]: <color=yellow>防沉迷-年龄范围: </color>" + "\n");
                SetText($"[AntiAddiction]: <color=yellow>已支付金额(月): </color>" + SDKMergeBridge.Instance.QueryPayAmountMonth() + "\n");
                SetText($"[AntiAddiction]: <color=yellow>防沉迷-信息</color>" + "\n" + SDKMergeBridge.Instance.QueryAntiAddictionInfo() + "\n");
                SDKMergeBridge.Instance.SetAccountChangedCallback(new AccountChangedCallback(accountInfo =>
                {
                    SetText($"[AccountChanged]: <color=green>切换账号-成功 info = {accountInfo}</color>\n");
                }, () =>
                {
                    SetText($"[AccountChanged]: <color=green>账号退出</color>\n");
                }));
                // Written through Debug.LogError to the Unity console rather than to the on-screen
                // log.
                Debug.LogError("IsQueryProductInfoFromSdkServer= " + SDKMergeBridge.Instance.IsQueryProductInfoFromSdkServer());
                SDKMergeBridge.Instance.SetReportErrorInfoCallback(new ReportErrorInfoCallback((tagInfo, msg) =>
                {
                    SetText("[" + tagInfo + "]: <color=red>" + msg + "</color>\n");
                }));
            }, msg =>
            {
                SetText("[SignIn]: <color=red>登陆-失败 msg = " + msg + "</color>\n");
            }, () =>
            {
                SetText("[SignIn]: <color=red>登陆-取消</color>\n");
            }));
            SDKMergeBridge.Instance.SignIn();
        }

        public void SilentSignIn()
        {
            SetText("[SilentSignIn]: 点击静默登陆按钮\n");
            // Unlike SignIn, the silent path also passes the openId to SDKAnalytics and registers
            // no account-changed or error-report callbacks.
            SDKMergeBridge.Instance.SetSilentSignIn(new SilentSignInCallback(info =>
            {
                _authAccountInfo = info;
                SDKMergeBridge.Instance.SetUserId(info.openId);
                SetText($"[SilentSignIn]: <color=green>静默登陆-成功 info = {info}</color>\n");
                SDKAnalytics.Instance.SetUserId(info.openId);
            }, msg =>
            {
                SetText("[SilentSignIn]: <color=red>静默登陆-失败 msg = " + msg + "</color>\n");
            }, () =>
            {
                SetText("[SilentSignIn]: <color=red>登陆-取消</color>\n");
            }));
            SDKMergeBridge.Instance.SilentSignIn();
        }

        public void SignOut()
        {
            SetText("[SignOut]: 点击登出按钮\n");
            // The success handler leaves _authAccountInfo as it was, so a later Pay still sends
            // the previous account's openId.
            SDKMergeBridge.Instance.SetSignOut(new SignOutCallback(() =>
            {
                SetText("[SignOut]: <color=green>登出-成功</color>\n");
            }, msg =>
            {
                SetText("[SignOut]: <color=red>登出-失败 msg = " + msg + "</color>\n");
            }));
            SDKMergeBridge.Instance.SignOut();
        }

        public void CancelAuthorization()
        {
            SetText("[CancelAuthorization]: 点击取消授权按钮\n");
            SDKMergeBridge.Instance.SetCancelAuthorization(new CancelAuthorizationCallback(() =>
            {
                SetText("[CancelAuthorization]: <color=green>取消授权-成功</color>\n");
            }, msg =>
            {
                SetText("[CancelAuthorization]: <color=red>取消授权-失败 msg = " + msg + "</color>\n");
            }));
            SDKMergeBridge.Instance.CancelAuthorization();
        }

        public void QueryProductInfo()
        {
            // Queries one fixed product id; the success handler lists each returned product with
            // its index.
            var productIds = new List<string> { "Gold_6_A" };
            SetText("[QueryProductInfo]: 点击查询商品按钮\n");
            // The third handler covers a region where product queries are unsupported.
            SDKMergeBridge.Instance.SetQueryProductInfo(new QueryProductInfoCallback(products =>
            {
                SetText($"[QueryProductInfo]: <color=green>查询商品-成功 count = {products.Count}</color>\n");
                SetText($"==============================\n");
                for (var i = 0; i < products.Count; i++)
                {
                    SetText($"[QueryProductInfo]: \t查询商品 index = {i} info = {products[i]}\n");
                }
                SetText($"==============================\n");
            }, msg =>
            {
                SetText("[QueryProductInfo]: <color=red>查询商品-失败 msg = " + msg + "</color>\n");
            }, () =>
            {
                SetText("[QueryProductInfo]: <color=red>查询商品-所在区域不支持</color>\n");
            }));
            SDKMergeBridge.Instance.QueryProductInfo(productIds);
        }

        public void QueryOwnedPurchase()
        {
            SetText("[QueryOwnedPurchase]: 点击查询已有购买按钮\n");
            // Each owned purchase returned is consumed right away inside the loop, using its own
            // orderId and iapData, so listing purchases also consumes them.
            SDKMergeBridge.Instance.SetQueryOwnedPurchase(new QueryOwnedPurchasesCallback(payInfos =>
            {
                SetText($"[QueryOwnedPurchase]: <color=green>查询已有购买-成功 count = {payInfos.Count}</color>\n");
                SetText($"==============================\n");
                for (var i = 0; i < payInfos.Count; i++)
                {
                    SetText($"[QueryOwnedPurchase]: \t查询已有购买 index = {i} info = {payInfos[i]}\n");
                    _consumeOwnedPurchase(payInfos[i].orderId,payInfos[i].iapData);
                }
                SetText($"==============================\n");
            }, msg =>
            {
                SetText("[QueryOwnedPurchase]: <color=red>查询已有购买-失败 msg = " + msg + "</color>\n");
            }));
            SDKMergeBridge.Instance.QueryOwnedPurchase();
        }
        /// <summary>
        /// Sends the signed-in openId in the payload; before a sign-in it is null.
        /// </summary>
        public void Pay()
        {
            // The monthly paid amount is logged before the order is placed.
            SetText($"[AntiAddiction]: <color=yellow>已支付金额(月): </color>" + SDKMergeBridge.Instance.QueryPayAmountMonth() + "\n");
            var fun_params = new Payload("test_unityId", _authAccountInfo?.openId, "test_server");
            SetText("[Pay]: 点击支付按钮\n");
            // PayCallback takes seven handlers in this order: order created, pay complete,
            // success, failure with code, unconsumed product present, cancel, and limit with info.
            SDKMergeBridge.Instance.SetPay(new PayCallback(id =>
                {
                    CP_ORDER_ID = id;
                    SetText($"[Pay]: <color=green>支付-订单创建完成 cpOrderId = {id}</color>\n");
                },
                (id, info) =>
                {
                    // Overwrites the cpOrderId stored on order creation with the orderId of the
                    // completed payment, and keeps iapData so the consume button can use both.
                    CP_ORDER_ID = info.orderId;
                    IAP_DATA = info.iapData;
                    SetText($"[Pay]: <color=green>支付-支付完成 id = {id} info = {info}</color>\n");
                    // If price is a floating type, the (int) cast drops any fraction, so a price
                    // of 0.01 would be reported as 0.
                    SDKAnalytics.Instance.Pay(info.orderId,info.productId,(int)info.price,info.currency);
                },
                (id) =>
                {
                    SetText($"[Pay]: <color=green>支付-成功 id = {id}</color>\n");
                },
                (id, code) =>
                {
                    SetText($"[Pay]: <color=red>支付-失败 id = {id} errCode = {code}</color>\n");
                },
                () =>
                {
                    SetText($"[Pay]: <color=yellow>支付-存在未消耗产品</color>\n");
                },
                (id) =>
                {
                    SetText($"[Pay]: <color=yellow>支付-取消 id = {id}</color>\n");
                },
                (id, info) =>
                {
                    SetText($"[Pay]: <color=red>支付-限制 id = {id}</color>\n");
                    SetText($"[Pay]: <color=red>支付-限制 info = {info}</color>\n");
                }));
            // Buys Gold_6_A at 0.01 with the Payload as a JSON string; the SetPay handlers above
            // are registered first so they receive the results.
            SDKMergeBridge.Instance.Pay("Gold_6_A",0.01F,"test","desc",JsonMapper.ToJson(fun_params));
        }

        /// <summary>
        /// Shared by the consume button and the owned-purchase loop; it logs the iapData, then
        /// hands both values to the SDK.
        /// </summary>
        private void _consumeOwnedPurchase(string cpOrderId, string iapData)
        {
            SetText("[ConsumeOwnedPurchase]: 点击消耗按钮 iapData = " + iapData + "\n");
            SDKMergeBridge.Instance.ConsumeOwnedPurchase(cpOrderId,iapData);
        }
        
        public void ConsumeOwnedPurchase()
        {
            // Uses the values captured by the last completed payment; if no payment has completed,
            // both are null.
            _consumeOwnedPurchase(CP_ORDER_ID, IAP_DATA);
        }
        public void RewardAd()
        {
            SetText("[RewardAd]: 点击奖励广告按钮\n");
            // Handler order is reward granted, failure with message, shown, and closed.
            SDKMergeBridge.Instance.SetRewardAdCallback(new RewardAdCallback(() =>
            {
                SetText("[RewardAd]: <color=yellow>奖励广告-发放奖励</color>\n");
            }, (msg) =>
            {
                SetText("[RewardAd]: <color=red>奖励广告-失败 -> " + msg + "</color>\n");
            }, () =>
            {
                SetText("[RewardAd]: <color=green>奖励广告-显示</color>\n");
            }, () =>
            {
                SetText("[RewardAd]: 奖励广告-关闭\n");
            }));
            SDKMergeBridge.Instance.ShowRewardAd();
        }
        
        public void NativeAd()
        {
            SetText("[NativeAd]: 点击原生广告按钮\n");
            // Handler order is shown, failure with message, clicked, and closed; the interstitial
            // ad below uses the same order.
            SDKMergeBridge.Instance.SetNativeAdCallback(new NativeAdCallback(() =>
            {
                SetText("[NativeAd]: <color=green>原生广告-显示</color>\n");
            }, (msg) =>
            {
                SetText("[NativeAd]: <color=red>原生广告-失败 -> " + msg + "</color>\n");
            }, () =>
            {
                SetText("[NativeAd]: <color=yellow>原生广告-点击</color>\n");
            }, () =>
            {
                SetText("[NativeAd]: 原生广告-关闭\n");
            }));
            SDKMergeBridge.Instance.ShowNativeAd();
        }
        
        public void InterstitialAd()
        {
            SetText("[InterstitialAd]: 点击插屏广告按钮\n");
            SDKMergeBridge.Instance.SetInterstitialAdCallback(new InterstitialAdCallback(() =>
            {
                SetText("[InterstitialAd]: <color=green>插屏广告-显示</color>\n");
            }, (msg) =>
            {
                SetText("[InterstitialAd]: <color=red>插屏广告-失败 -> " + msg + "</color>\n");
            }, () =>
            {
                SetText("[InterstitialAd]: <color=yellow>插屏广告-点击</color>\n");
            }, () =>
            {
                SetText("[InterstitialAd]: 插屏广告-关闭\n");
            }));
            SDKMergeBridge.Instance.ShowInterstitialAd();
        }

        public void Toast()
        {
            // Passes a fixed message to the SDK toast; nothing is written to the on-screen log.
            SDKMergeBridge.Instance.ShowToast("toast: 这是一条消息");
        }

    }
}
