// Stand-in for the Unity engine, which cannot run here: its web requests, sent for real through
// System.Net.Http, holding only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Form data for a POST; the requests here replace it with a raw upload.
    /// </summary>
    public class WWWForm
    {
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// One HTTP request. SendWebRequest starts it in the background; once the yielded operation is
    /// done, result, responseCode, error and downloadHandler hold the answer.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError
        }

        private static readonly HttpClient _client = new HttpClient();

        private readonly string _method;
        private readonly string _url;
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();

        public UploadHandlerRaw uploadHandler;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public Result result { get; private set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }

        private UnityWebRequest(string method, string url)
        {
            _method = method;
            _url = url;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest("POST", uri);
        }

        public void SetRequestHeader(string name, string value)
        {
            _headers[name] = value;
        }

        public AsyncOperation SendWebRequest()
        {
            return new AsyncOperation(SendAsync());
        }

        /// <summary>
        /// Only a 2xx answer is a success; no answer at all is a connection error.
        /// </summary>
        private async Task SendAsync()
        {
            using var request = new HttpRequestMessage(new HttpMethod(_method), _url)
            {
                Content = new ByteArrayContent(uploadHandler?.data ?? new byte[0])
            };
            foreach (var header in _headers)
            {
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            try
            {
                using var response = await _client.SendAsync(request);
                responseCode = (long)response.StatusCode;
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
                error = response.IsSuccessStatusCode ? null : $"HTTP/1.1 {responseCode} {response.ReasonPhrase}";
            }
            catch (Exception e)
            {
                result = Result.ConnectionError;
                error = e.Message;
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The request body, sent as it is.
    /// </summary>
    public class UploadHandlerRaw
    {
        internal readonly byte[] data;

        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    /// <summary>
    /// The answer's body as text; empty when no answer came.
    /// </summary>
    public class DownloadHandler
    {
        public string text = "";
    }

    /// <summary>
    /// Decides whether a server certificate is accepted; the base accepts none.
    /// </summary>
    public class CertificateHandler
    {
        protected virtual bool ValidateCertificate(byte[] certificateData)
        {
            return false;
        }
    }
}
