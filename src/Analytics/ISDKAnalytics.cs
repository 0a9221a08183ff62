/*
 * Declares the analytics entry points: init with an optional result callback, user ids for events
 * and for logs, payment reports, and keyed log lines with optional extra fields.
 */
using System;
using System.Collections.Generic;

namespace SDKMerge.Analytics
{
    public interface ISDKAnalytics
    {
        void Init(int appId, string channel, Action<bool> initResult = null);
        void SetUserId(string userId);
        void Pay(string orderId, string itemName, int price, string currency);
        void SetLogUserId(string userId);
        void Log(string key, string content, Dictionary<string, string> dict = null);
    }
}
