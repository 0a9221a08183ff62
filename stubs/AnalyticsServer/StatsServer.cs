// Stand-in for the stats server that SDKAnalytics reports to, which cannot be had here: it gives
// devices their user ids and keeps what the client reports, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace SDKMerge.AnalyticsServer
{
    /// <summary>
    /// Answers JSON requests in the client's ResponseHelper shape: success, and data with msg. Each
    /// record it keeps is printed on a line of its own and can be read from its lists.
    /// </summary>
    public class StatsServer
    {
        private readonly int _port;
        private readonly Dictionary<string, int> _ids = new Dictionary<string, int>();
        private HttpListener _listener;

        /// <summary>
        /// The latest init request of each user id.
        /// </summary>
        public readonly Dictionary<int, JsonObject> Users = new Dictionary<int, JsonObject>();
        /// <summary>
        /// The game's own user id of each user id.
        /// </summary>
        public readonly Dictionary<int, string> GameUserIds = new Dictionary<int, string>();
        public readonly List<JsonObject> PayReports = new List<JsonObject>();
        public readonly List<JsonObject> RestoredPayReports = new List<JsonObject>();
        public readonly List<JsonObject> Logs = new List<JsonObject>();

        public StatsServer(int port)
        {
            _port = port;
        }

        /// <summary>
        /// Listens until Stop; the task ends then. Kept records stay for a later Start.
        /// </summary>
        public Task Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add($"http://127.0.0.1:{_port}/");
            _listener.Start();
            return Serve(_listener);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private async Task Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var (status, reply) = Handle(context.Request.Url.AbsolutePath, body);
                var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json;charset=utf-8";
                // A kept-alive connection would still be answered after Stop.
                context.Response.KeepAlive = false;
                context.Response.OutputStream.Write(bytes);
                context.Response.Close();
            }
        }

        /// <summary>
        /// A body that is not valid JSON, or not of the shape the path takes, gets HTTP 400.
        /// </summary>
        private (int, JsonObject) Handle(string path, string body)
        {
            try
            {
                var request = JsonNode.Parse(body);
                switch (path)
                {
                    case "/api/user/init":
                        var key = $"{request["app_id"]}/{request["device_id2"]}";
                        var known = _ids.TryGetValue(key, out var id);
                        if (!known)
                        {
                            id = _ids[key] = _ids.Count + 1;
                        }
                        Users[id] = Keep(path, request.AsObject());
                        return (200, Reply(new JsonObject { ["id"] = id, ["msg"] = known ? "known device" : "new device" }));
                    case "/api/user/set_user_id":
                        GameUserIds[(int)request["user_id"]] = (string)request["cp_user_id"];
                        Keep(path, request.AsObject());
                        return (200, Reply(new JsonObject { ["msg"] = "user id kept" }));
                    case "/api/product/pay_report":
                        PayReports.Add(Keep(path, request.AsObject()));
                        return (200, Reply(new JsonObject { ["msg"] = "report kept", ["state"] = "reported" }));
                    case "/api/product/restore_pay_report":
                        foreach (var report in request.AsArray())
                        {
                            RestoredPayReports.Add(Keep(path, report.AsObject()));
                        }
                        return (200, Reply(new JsonObject { ["msg"] = "reports kept", ["state"] = "restored" }));
                    case "/api/logs/insert":
                        Logs.Add(Keep(path, request.AsObject()));
                        return (200, Reply(new JsonObject { ["msg"] = "log kept" }));
                    default:
                        return (404, Reply(new JsonObject { ["msg"] = "no such api" }, false));
                }
            }
            catch (Exception error) when (error is System.Text.Json.JsonException || error is InvalidOperationException || error is NullReferenceException)
            {
                return (400, Reply(new JsonObject { ["msg"] = "bad request: " + error.Message }, false));
            }
        }

        private static JsonObject Keep(string path, JsonObject record)
        {
            Console.WriteLine($"{path} {record.ToJsonString()}");
            return record;
        }

        private static JsonObject Reply(JsonObject data, bool success = true)
        {
            return new JsonObject { ["success"] = success, ["data"] = data };
        }
    }
}
