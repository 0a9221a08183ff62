/*
 * Holds the values sent to initialize analytics: app and device identifiers, channel, app and SDK
 * versions, region, device brand, model, OS version and target API level. The constructor copies
 * each argument into the matching snake_case field, and ToString prints them all.
 */
namespace SDKMerge.Analytics.Entity
{
    public class InitInfoReq
    {
        public int app_id;
        public string device_id;
        public string device_id2;
        public string channel;
        public string version;
        public string pkg_name;
        public string sdk_ver;
        public string region;
        public string anid;
        public string brand;
        public string model;
        public string os_ver;

        public int target_api;

        public InitInfoReq(int appID, string deviceID, string deviceID2, string channel, string pkgName, string version, 
            string sdkVer, string region, string anid, string brand, string model, string os_ver, int targetAPI)
        {
            app_id = appID;
            sdk_ver= sdkVer;
            pkg_name = pkgName;
            device_id = deviceID;
            device_id2 = deviceID2;
            target_api = targetAPI;

            this.region = region; 
            this.channel = channel;
            this.version = version;

            // anid is the only argument replaced when null. It becomes an empty string, while
            // every other string field keeps a null as passed.
            this.anid = anid ?? "";
            this.brand = brand;
            this.model = model;
            this.os_ver = os_ver;
        }

        public override string ToString()
        {
            // Labels come from nameof, so renaming a field also changes its label in this output.
            return $"{nameof(app_id)}: {app_id}, {nameof(device_id)}: {device_id}, {nameof(device_id2)}: {device_id2}, {nameof(channel)}: {channel}, {nameof(version)}: {version}, {nameof(pkg_name)}: {pkg_name}, {nameof(sdk_ver)}: {sdk_ver}, {nameof(region)}: {region}, {nameof(anid)}: {anid}, {nameof(brand)}: {brand}, {nameof(model)}: {model}, {nameof(os_ver)}: {os_ver}, {nameof(target_api)}: {target_api}";
        }
    }
}
