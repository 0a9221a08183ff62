/*
 * Carries the account data that sign-in, silent sign-in and account-change events send as JSON.
 * The proxies map that JSON onto these public fields by name, so field names must match the JSON
 * keys.
 */
namespace SDKMerge.Combine.Entity
{
    /// <summary>
    /// 授权账户信息
    /// </summary>
    public class AuthAccountInfo
    {
        public string uid;
        public string openId;
        public string unionId;
        public string idToken;
        public string accessToken;
        public string authorizationCode;
        public string kid;
        public string macKey;
        public string tokenType;
        public string macAlgorithm;

        /// <summary>
        /// Lists every field as "name: value" in declaration order.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(uid)}: {uid}, {nameof(openId)}: {openId}, {nameof(unionId)}: {unionId}, {nameof(idToken)}: {idToken}, {nameof(accessToken)}: {accessToken}, {nameof(authorizationCode)}: {authorizationCode}, {nameof(kid)}: {kid}, {nameof(macKey)}: {macKey}, {nameof(tokenType)}: {tokenType}, {nameof(macAlgorithm)}: {macAlgorithm}";
        }
    }
}
