/*
 * Exposes one lazily created SDKMergeCombine, shared by every caller, behind an interface.
 */
using SDKMerge.Combine;

namespace SDKMerge
{
    public static class SDKMergeBridge
    {
        private static ISDKMergeCombine instance;
        public static ISDKMergeCombine Instance => instance ?? (instance = new SDKMergeCombine());
    }
}
