/*
 * Certificate handler for UnityWebRequest that accepts the server certificate only when an
 * X509Chain with default policy can be built for it. Null, empty or unparsable data, and any
 * exception while building the chain, return false.
 */
using System.Security.Cryptography.X509Certificates;

using UnityEngine.Networking;

namespace SDKMerge.Analytics.Proxy
{
    public class WebReqSkipCert : CertificateHandler
    {
        protected override bool ValidateCertificate(byte[] certificateData)
        {
            if (certificateData == null || certificateData.Length == 0)
            {
                return false;
            }
            try
            {
                using X509Certificate2 certificate = new X509Certificate2(certificateData);
                using X509Chain chain = new X509Chain();
                return chain.Build(certificate);
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
