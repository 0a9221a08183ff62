// Stand-in for the Java classes com.sdkmerge.analytics.DeviceIdUtil and DeviceIdUtil_OLD, the
// device helpers of the Android build, and for Unity's com.unity3d.player.UnityPlayer. There is no
// device here: the values are read from this machine.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace com.sdkmerge.analytics
{
    /// <summary>
    /// The device's ids and description: this machine's id, OS and current culture.
    /// </summary>
    public static class DeviceIdUtil
    {
        public static string getDeviceId(object context)
        {
            return File.ReadAllText("/etc/machine-id").Trim();
        }

        /// <summary>
        /// 64 bits in hex, as an Android id is.
        /// </summary>
        public static string getAndroidId(object context)
        {
            return getDeviceId(context).Substring(0, 16);
        }

        public static string getAndroidId_MD5(object context)
        {
            using var md5 = MD5.Create();
            return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(getAndroidId(context))).Select(b => b.ToString("x2")));
        }

        public static string getBrand()
        {
            return RuntimeInformation.OSDescription;
        }

        public static string getModel()
        {
            return RuntimeInformation.OSArchitecture.ToString();
        }

        public static string getOSVer()
        {
            return Environment.OSVersion.Version.ToString();
        }

        public static string getLocaleIdentifier()
        {
            return CultureInfo.CurrentCulture.Name;
        }
    }

    /// <summary>
    /// The old-style device id: this machine's name.
    /// </summary>
    public static class DeviceIdUtil_OLD
    {
        public static string getDeviceId(object context)
        {
            return Environment.MachineName;
        }
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        /// <summary>
        /// A plain object standing for the activity.
        /// </summary>
        public static readonly object currentActivity = new object();
    }
}
