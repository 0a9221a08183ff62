using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using SDKMerge.AnalyticsServer;
using Xunit;

// The tests share static state (the bridge, the analytics instance, PlayerPrefs), so none run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDKMerge.Tests
{
    /// <summary>
    /// Starts the stats server stand-in on a free port before any test runs, and points the
    /// analytics client at it.
    /// </summary>
    internal static class TestStatsServer
    {
        public static StatsServer Server;

        [ModuleInitializer]
        internal static void Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new StatsServer(port);
            Server.Start();
            Environment.SetEnvironmentVariable("SDK_ANALYTICS_URL", $"http://127.0.0.1:{port}");
        }
    }
}
