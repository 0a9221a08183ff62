// Stand-in for the stats server that SDKAnalytics reports to, which cannot be had here: a console
// program serving it on 127.0.0.1 at the port given as its argument.
using System;
using System.Threading.Tasks;

namespace SDKMerge.AnalyticsServer
{
    public static class Program
    {
        public static Task Main(string[] args)
        {
            var server = new StatsServer(int.Parse(args[0]));
            Console.WriteLine($"Stats server stand-in on http://127.0.0.1:{args[0]}");
            return server.Start();
        }
    }
}
