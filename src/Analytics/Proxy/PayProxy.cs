/*
 * Posts payment reports as JSON to the analytics server from Unity coroutines, and keeps a local
 * backlog of reports whose upload failed. When StartPayReportReqCor fails, it appends the request
 * to a JSON list stored in PlayerPrefs. StartRestorePayReportReqCor later reads that list, stamps
 * the given user id on each entry, sends the whole batch in one request and then clears the
 * backlog. Both methods return IEnumerator, so they must be run as coroutines, and onComp fires
 * only on a successful response.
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
    public class PayProxy : BaseProxy
    {
        /// <summary>
        /// PlayerPrefs key holding the backlog as a JSON array, where "[]" means empty.
        /// </summary>
        private const string _key = "_sdk_analytics_restore_pay_report";

        private List<PayInfoReq> GetRestorePayReportData()
        {
            try
            {
                // A missing key, a null parse result or any exception all yield an empty list, so
                // callers never receive null.
                string str = PlayerPrefs.GetString(_key, "[]");
                return ToObject<List<PayInfoReq>>(str) ?? new List<PayInfoReq>();
            }
            catch (Exception e)
            {
                Debug.LogError($"PayProxy Error [GetRestorePayReportData]: {e}");
            }
            return new List<PayInfoReq>();
        }

        public void AddRestorePayReportData(PayInfoReq payInfoReq)
        {
            try
            {
                // Reads, modifies and writes back the whole stored list, and duplicates are kept.
                // If serialization gives an empty string, the stored backlog stays unchanged.
                List<PayInfoReq> list = GetRestorePayReportData();
                list.Add(payInfoReq);

                string json = ToJson(list);
                if (string.IsNullOrEmpty(json))
                {
                    return;
                }
                PlayerPrefs.SetString(_key, json);
                PlayerPrefs.Save();
            }
            catch(Exception e)
            {
                Debug.LogError($"PayProxy Error [AddRestorePayReportData]: {e}");
            }
        }

        private void ClearRestorePayReportData()
        {
            PlayerPrefs.SetString(_key, "[]");
            PlayerPrefs.Save();
        }

        public IEnumerator StartPayReportReqCor(PayInfoReq req, Action<ResponseHelper<PayInfoRes>> onComp)
        {
            string json = ToJson(req);
            if (string.IsNullOrEmpty(json))
            {
                // A request that serializes to an empty string ends the coroutine without sending,
                // queuing or calling onComp.
                yield break;
            }

            using UnityWebRequest uwr = UnityWebRequest.Post(GetUrl("/api/product/pay_report"), new WWWForm());
            // Post with an empty form only sets up a POST. The raw upload handler replaces the
            // body with the UTF-8 JSON bytes, and the header marks it as JSON.
            byte[] jsonToSend = Encoding.UTF8.GetBytes(json);
            uwr.uploadHandler = new UploadHandlerRaw(jsonToSend);
            uwr.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            yield return uwr.SendWebRequest();

            if (uwr.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError($"PayProxy Error: Code={uwr.responseCode} ErrorStr={uwr.error} Msg={uwr.downloadHandler.text}");
                // A failed report is queued for StartRestorePayReportReqCor instead of reaching
                // onComp.
                AddRestorePayReportData(req);
            }
            else
            {
                Debug.Log($"PayProxy Info: {uwr.downloadHandler.text}");
                onComp?.Invoke(GetResponseData<PayInfoRes>(uwr.downloadHandler.text));
            }
        }

        public IEnumerator StartRestorePayReportReqCor(int userId, Action<ResponseHelper<PayInfoRes>> onComp)
        {
            yield return new WaitForSeconds(3);
            List<PayInfoReq> list = GetRestorePayReportData();
            if (list == null || list.Count == 0)
            {
                yield break;
            }
            foreach (var item in list)
            {
                // Every queued entry is resent under the current user id, overwriting the id it
                // was stored with.
                item.user_id = userId;
            }
            string json = ToJson(list);
            if (string.IsNullOrEmpty(json))
            {
                yield break;
            }

            using UnityWebRequest uwr = UnityWebRequest.Post(GetUrl("/api/product/restore_pay_report"), new WWWForm());
            byte[] jsonToSend = Encoding.UTF8.GetBytes(json);
            uwr.uploadHandler = new UploadHandlerRaw(jsonToSend);
            uwr.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            yield return uwr.SendWebRequest();

            if (uwr.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError($"PayRecoveryProxy Error: Code={uwr.responseCode} ErrorStr={uwr.error} Msg={uwr.downloadHandler.text}");
                // A failure other than 500 leaves the backlog in place for a later call. A 500
                // falls through and clears it, just like a success.
                if (uwr.responseCode != 500)
                {
                    yield break;
                }
            }
            else
            {
                Debug.Log($"PayRecoveryProxy Info: {uwr.downloadHandler.text}");
                onComp?.Invoke(GetResponseData<PayInfoRes>(uwr.downloadHandler.text));
            }
            // This is reached on success or on a 500 response, and it drops the entire stored
            // list.
            ClearRestorePayReportData();
        }
    }
}
