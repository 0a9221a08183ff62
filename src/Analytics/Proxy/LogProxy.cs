/*
 * Coroutine that serializes a log entry and posts it as JSON to the log-insert endpoint. The
 * parsed reply goes to an optional callback, but only when the transfer succeeds. Serialization or
 * network failures are logged and end the coroutine silently.
 */
using System;
using System.Collections;
using System.Text;
using SDKMerge.Analytics.Entity;
using UnityEngine;
using UnityEngine.Networking;

namespace SDKMerge.Analytics.Proxy
{
    public class LogProxy : BaseProxy
    {
        /// <summary>
        /// 日志上报
        /// </summary>
        /// <param name="req"></param>
        /// <param name="onComp"></param>
        /// <returns></returns>
        public IEnumerator StartLogReqCor(LogInfoReq req, Action<ResponseHelper<LogInfoRes>> onComp)
        {
            var json = ToJson(req);
            // An empty body means serialization failed and was already logged. No request is made
            // and onComp is skipped.
            if (string.IsNullOrEmpty(json))
            {
                yield break;
            }
            
            // The empty WWWForm only yields a POST request; the JSON bytes set next replace its
            // body. The request is disposed when the coroutine finishes.
            using var unityWebRequest = UnityWebRequest.Post(GetUrl("/api/logs/insert"), new WWWForm());
            var bodyRaw = Encoding.UTF8.GetBytes(json);
            unityWebRequest.uploadHandler = new UploadHandlerRaw(bodyRaw);
            unityWebRequest.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            yield return unityWebRequest.SendWebRequest();
            // Transport or HTTP failures log code, error and body and return without a callback.
            // SDKAnalytics.Log passes null for onComp anyway.
            if (unityWebRequest.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError(
                    $"LogProxy Error: Code={unityWebRequest.responseCode} ErrorStr={unityWebRequest.error} Msg={unityWebRequest.downloadHandler.text}");
                yield break;
            }
            
            Debug.Log("LogProxy Info: " + unityWebRequest.downloadHandler.text);
            // The callback receives an empty helper rather than null if the reply cannot be
            // parsed.
            onComp?.Invoke(GetResponseData<LogInfoRes>(unityWebRequest.downloadHandler.text));
        }
    }
}
