using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SDKMerge.Tests
{
    public class TestDemoTests
    {
        /// <summary>
        /// Drives the test screen as the example does: each button, then frames until it settles.
        /// </summary>
        [Fact]
        public void Buttons_WriteTheirResultsToTheLog()
        {
            var demo = new GameObject("TestDemo").AddComponent<TestDemo.TestDemo>();
            // The assertions read logText.text, so the label must exist before the first press.
            demo.logText = new Text { text = "" };
            demo.scrollbar = new Scrollbar();
            // CopyText comes last so that the clipboard holds the whole log, which the final
            // assertion compares.
            foreach (var button in new System.Action[] { demo.InitSDK, demo.SignIn, demo.QueryProductInfo, demo.Pay, demo.RewardAd, demo.CopyText })
            {
                button();
                EngineLoop.RunFrames(10);
            }

            var log = demo.logText.text;
            Assert.Contains("初始化SDK-成功", log);
            Assert.Contains("登陆-成功 info = uid: ", log);
            Assert.Contains("查询商品-成功 count = 1", log);
            Assert.Contains("info = id: Gold_6_A", log);
            Assert.Contains("支付-失败 id = Gold_6_A errCode = NOT_PAID", log);
            Assert.Contains("奖励广告-发放奖励", log);
            Assert.Equal(log, GUIUtility.systemCopyBuffer);
        }
    }
}
