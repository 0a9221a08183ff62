/*
 * Drives the analytics client end to end: most tests call Init, run engine frames so the pending
 * work finishes, then read what the in-process stats server recorded for this device and app id.
 * Most tests share SDKAnalytics.Instance and the server, so they match records by a fresh Guid key
 * or compare counts rather than totals. Two tests build a fresh component instead, to see a client
 * with no log user id or one that was never initialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using com.sdkmerge.analytics;
using SDKMerge.Analytics;
using UnityEngine;
using Xunit;

namespace SDKMerge.Tests
{
    /// <summary>
    /// Each job through SDKAnalytics.Instance as a game calls it, against the stats server stand-in.
    /// </summary>
    public class AnalyticsTests
    {
        // The test screen's values: whichever test runs first, the shared instance keeps them.
        private const int AppId = 601001;
        private const string Channel = "TEST_2";
        /// <summary>
        /// PlayerPrefs key whose value holds the queued, unsent pay reports as JSON array text;
        /// "[]" is both the default read here and the value expected once the queue is emptied.
        /// </summary>
        private const string RestoreKey = "_sdk_analytics_restore_pay_report";

        /// <summary>
        /// TestStatsServer starts this server once per test module on a free port and points the
        /// client at it.
        /// </summary>
        private static AnalyticsServer.StatsServer Server => TestStatsServer.Server;
        /// <summary>
        /// Computed once, with null passed, and matched against the device_id2 field that the
        /// server stored for each user.
        /// </summary>
        private static readonly string DeviceId = DeviceIdUtil.getDeviceId(null);

        /// <summary>
        /// Single throws unless exactly one stored user has this device id and app id, so every
        /// test that reads UserId depends on the device being registered only once.
        /// </summary>
        private static int UserId => Server.Users.Single(user => (string)user.Value["device_id2"] == DeviceId && (int)user.Value["app_id"] == AppId).Key;

        /// <summary>
        /// Returns the value that Init's callback passed, or null if the callback has not run
        /// within ten frames; callers either assert it is true or ignore it.
        /// </summary>
        private static bool? Init(SDKAnalytics analytics)
        {
            bool? result = null;
            analytics.Init(AppId, Channel, done => result = done);
            EngineLoop.RunFrames(10);
            return result;
        }

        [Fact]
        public void Init_Succeeds_AndTheServerHoldsTheDevice()
        {
            // Init must report true before the server's record is read; each stored field is
            // compared with what DeviceIdUtil and Application give in this process.
            Assert.True(Init(SDKAnalytics.Instance));
            var user = Server.Users[UserId];
            Assert.Equal(Channel, (string)user["channel"]);
            Assert.Equal(DeviceIdUtil.getAndroidId(null), (string)user["anid"]);
            Assert.Equal(DeviceIdUtil.getBrand(), (string)user["brand"]);
            Assert.Equal(Application.identifier, (string)user["pkg_name"]);
        }

        [Fact]
        public void SetUserId_ReachesTheServer()
        {
            // A new Guid in its 32-digit "N" form, so a match on the server cannot come from
            // another test using the shared instance.
            var gameUserId = Guid.NewGuid().ToString("N");
            Init(SDKAnalytics.Instance);
            SDKAnalytics.Instance.SetUserId(gameUserId);
            // The frames let the SetUserId request finish before the server's map is read.
            EngineLoop.RunFrames(10);
            Assert.Equal(gameUserId, Server.GameUserIds[UserId]);
        }

        [Fact]
        public void Pay_ReachesTheServer()
        {
            var orderId = Guid.NewGuid().ToString("N");
            Init(SDKAnalytics.Instance);
            SDKAnalytics.Instance.Pay(orderId, "Gold_6_A", 6, "CNY");
            EngineLoop.RunFrames(10);
            // Single fails if the order reached the server twice or not at all.
            var report = Server.PayReports.Single(r => (string)r["order_id"] == orderId);
            Assert.Equal(UserId, (int)report["user_id"]);
            Assert.Equal("Gold_6_A", (string)report["item_name"]);
            Assert.Equal(6, (int)report["price"]);
            Assert.Equal("CNY", (string)report["currency"]);
        }

        [Fact]
        public void Pay_WhileTheServerIsDown_IsQueued_AndRestoredAfterTheNextInit()
        {
            var orderId = Guid.NewGuid().ToString("N");
            Init(SDKAnalytics.Instance);
            Server.Stop();
            try
            {
                SDKAnalytics.Instance.Pay(orderId, "Gold_6_A", 6, "CNY");
                EngineLoop.RunFrames(10);
                // Checked as a substring of the raw stored text, since the queue is kept as a
                // string.
                Assert.Contains(orderId, PlayerPrefs.GetString(RestoreKey, "[]"));
            }
            finally
            {
                // Restarted in finally so that a failed assertion does not leave the later tests
                // without a server.
                Server.Start();
            }

            // The next Init resends the queued report: the server files it among restored reports
            // and never among plain pay reports, and the stored queue goes back to "[]".
            Assert.True(Init(SDKAnalytics.Instance));
            Assert.Contains(Server.RestoredPayReports, r => (string)r["order_id"] == orderId && (int)r["user_id"] == UserId);
            Assert.DoesNotContain(Server.PayReports, r => (string)r["order_id"] == orderId);
            Assert.Equal("[]", PlayerPrefs.GetString(RestoreKey, "[]"));
        }

        [Fact]
        public void Log_WithAndWithoutExtraPairs_ReachesTheServer()
        {
            var key = Guid.NewGuid().ToString("N");
            Init(SDKAnalytics.Instance);
            // SetLogUserId comes before any Log call; Log_BeforeSetLogUserId shows that nothing is
            // sent without it.
            SDKAnalytics.Instance.SetLogUserId("log-user");
            SDKAnalytics.Instance.Log(key, "plain");
            SDKAnalytics.Instance.Log(key, "with pairs", new Dictionary<string, string> { ["level"] = "3", ["map"] = "forest" });
            EngineLoop.RunFrames(10);
            var logs = Server.Logs.Where(log => (string)log["key"] == key).ToList();
            var plain = logs.Single(log => (string)log["content"] == "plain");
            Assert.Equal("log-user", (string)plain["log_user_id"]);
            Assert.Equal(AppId, (int)plain["app_id"]);
            // A log without extra pairs has a null cus field; with pairs, cus arrives as JSON
            // text, so it is parsed before the values are read.
            Assert.Null(plain["cus"]);
            var pairs = JsonNode.Parse((string)logs.Single(log => (string)log["content"] == "with pairs")["cus"]);
            Assert.Equal("3", (string)pairs["level"]);
            Assert.Equal("forest", (string)pairs["map"]);
        }

        [Fact]
        public void Log_BeforeSetLogUserId_SendsNothing()
        {
            // A fresh component carries no log user id from the shared instance, so the log count
            // must not change.
            var analytics = new GameObject("Analytics").AddComponent<SDKAnalytics>();
            Init(analytics);
            var sent = Server.Logs.Count;
            analytics.Log("key", "content");
            EngineLoop.RunFrames(10);
            Assert.Equal(sent, Server.Logs.Count);
        }

        [Fact]
        public void Calls_BeforeInit_AreDroppedWithAWarning()
        {
            var analytics = new GameObject("Analytics").AddComponent<SDKAnalytics>();
            // Debug writes to Console.Error, so the stream is swapped to capture the warning, and
            // it is restored in finally even if the call throws.
            var error = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try
            {
                analytics.SetUserId("player");
                // Three frames are enough here because nothing is expected to reach the server.
                EngineLoop.RunFrames(3);
            }
            finally
            {
                Console.SetError(error);
            }
            // The warning text is matched exactly as the client logs it.
            Assert.Contains("未初始化数据", log.ToString());
            Assert.DoesNotContain("player", Server.GameUserIds.Values);
        }
    }
}
