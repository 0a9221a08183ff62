/*
 * Base class for the analytics HTTP proxies. It builds endpoint URLs from one base address and
 * wraps LitJson so that failures are logged and return null, default or an empty response instead
 * of throwing. Subclasses call ToJson on a request, post it to GetUrl(path), and pass the reply
 * text to GetResponseData.
 */
using System;
using SDKMerge.Analytics.Entity;
using UnityEngine;

namespace SDKMerge.Analytics.Proxy
{
    public class BaseProxy
    {
        /// <summary>
        /// The base address is read from the SDK_ANALYTICS_URL environment variable when each proxy
        /// is constructed. If the variable is unset, a built-in default is used.
        /// </summary>
        private string _url = Environment.GetEnvironmentVariable("SDK_ANALYTICS_URL") ?? "https://analytics.melvilix.example";
        protected string GetUrl(string api)
        {
            // Plain concatenation with no separator, so api must begin with a slash;
            // "/api/user/init" is appended directly to the base.
            return _url + api;
        }
        
        public string ToJson(object obj)
        {
            try
            {
                return LitJson.JsonMapper.ToJson(obj);
            }
            catch (Exception error)
            {
                Debug.LogError("ToJson Error: " + error);
                // Callers treat null as nothing to send, and both proxies stop without calling
                // back in that case.
                return null;
            }
        }
        
        public T ToObject<T>(string json)
        {
            try
            {
                return LitJson.JsonMapper.ToObject<T>(json);
            }
            catch (Exception error)
            {
                Debug.LogError("ToObject Error: " + error);
                return default;
            }
        }
        
        protected ResponseHelper<T> GetResponseData<T>(string json)
        {
            try
            {
                return LitJson.JsonMapper.ToObject<ResponseHelper<T>>(json);
            }
            catch (Exception error)
            {
                Debug.LogError("GetResponseData Error: " + error);
                // Returns an empty helper instead of null, so a callback can always dereference
                // the response; SDKAnalytics.Init reads its data with ?. and falls back to user id
                // -1.
                return new ResponseHelper<T>();
            }
        }
    }
}
