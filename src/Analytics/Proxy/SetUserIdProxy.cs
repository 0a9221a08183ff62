/*
 * Sends the set-user-id request as a JSON POST from a Unity coroutine after a two-second wait,
 * then logs the outcome. A failed request is only logged: nothing is stored or retried, and onComp
 * runs only on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.Networking;

using SDKMerge.Analytics.Entity;

namespace SDKMerge.Analytics.Proxy
{
    public class SetUserIdProxy : BaseProxy
    {
        public IEnumerator StartSetUserIdReqCor(SetUserIdInfoReq req, Action<ResponseHelper<SetUserIdInfoRes>> onComp)
        {
            yield return new WaitForSeconds(2);
            string json = ToJson(req);
            // A request that serializes to an empty string ends the coroutine without sending or
            // calling back.
            if (string.IsNullOrEmpty(json))
            {
                yield break;
            }

            using UnityWebRequest uwr = UnityWebRequest.Post(GetUrl("/api/user/set_user_id"), new WWWForm());
            byte[] jsonToSend = Encoding.UTF8.GetBytes(json);
            uwr.uploadHandler = new UploadHandlerRaw(jsonToSend);
            uwr.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            yield return uwr.SendWebRequest();

            if (uwr.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError($"SetUserIdProxy Error: Code={uwr.responseCode} ErrorStr={uwr.error} Msg={uwr.downloadHandler.text}");
            }
            else
            {
                Debug.Log($"SetUserIdProxy Info: {uwr.downloadHandler.text}");
                onComp?.Invoke(GetResponseData<SetUserIdInfoRes>(uwr.downloadHandler.text));
            }
        }
    }
}
