/*
 * Coroutine that posts the device and app details gathered by SDKAnalytics.Init as a JSON body to
 * the user-init endpoint, then passes the parsed reply to a callback. It must be driven by
 * StartCoroutine, and the callback fires only after a successful transfer.
 */
using System;
using System.Collections;
using System.Text;
using SDKMerge.Analytics.Entity;
using UnityEngine;
using UnityEngine.Networking;

namespace SDKMerge.Analytics.Proxy
{
    public class InitProxy : BaseProxy
    {
        /// <summary>
        /// 初始化信息上报
        /// </summary>
        /// <param name="req"></param>
        /// <param name="onComp"></param>
        /// <returns></returns>
        public IEnumerator StartInitReqCor(InitInfoReq req, Action<ResponseHelper<InitInfoRes>> onComp)
        {
            var json = ToJson(req);
            // Null or empty means ToJson failed and has already logged. The coroutine ends without
            // invoking onComp, so the caller's init result is never reported.
            if (string.IsNullOrEmpty(json))
            {
                yield break;
            }
            
            // Post gets an empty form only to create a POST request, and the upload handler is
            // then replaced by the raw UTF-8 JSON. The using declaration disposes the request when
            // the coroutine ends, early exits included.
            using var unityWebRequest = UnityWebRequest.Post(GetUrl("/api/user/init"), new WWWForm());
            var bodyRaw = Encoding.UTF8.GetBytes(json);
            unityWebRequest.uploadHandler = new UploadHandlerRaw(bodyRaw);
            unityWebRequest.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            yield return unityWebRequest.SendWebRequest();
            // Any non-success result is logged with the status code and body, and ends the
            // coroutine without a callback.
            if (unityWebRequest.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError(
                    $"InitProxy Error: Code={unityWebRequest.responseCode} ErrorStr={unityWebRequest.error} Msg={unityWebRequest.downloadHandler.text}");
                yield break;
            }
            
            Debug.Log("InitProxy Info: " + unityWebRequest.downloadHandler.text);
            // GetResponseData never returns null, so onComp gets an object even when the body is
            // not valid JSON.
            onComp?.Invoke(GetResponseData<InitInfoRes>(unityWebRequest.downloadHandler.text));
        }
    }
}
