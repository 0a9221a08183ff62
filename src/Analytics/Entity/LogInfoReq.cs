namespace SDKMerge.Analytics.Entity
{
    /// <summary>
    /// Body of a log request. cus holds the JSON of the extra pairs, or null when there are none.
    /// </summary>
    public class LogInfoReq
    {
        public int app_id;
        public string log_user_id;
        public string log_info;
        public string key;
        public string content;
        public string cus;

        public int target_api;

        public LogInfoReq(int appId, string logUserId, string logInfo, string key, string content, string cus, int targetAPI)
        {
            app_id = appId;
            log_user_id = logUserId;
            log_info = logInfo;
            target_api = targetAPI;

            this.key = key;
            this.content = content;
            this.cus = cus;
        }

        public override string ToString()
        {
            return $"{nameof(app_id)}: {app_id}, {nameof(log_user_id)}: {log_user_id}, {nameof(log_info)}: {log_info}, {nameof(key)}: {key}, {nameof(content)}: {content}, {nameof(cus)}: {cus}, {nameof(target_api)}: {target_api}";
        }
    }
}
