/*
 * Checks that the certificate check inherited from WebReqSkipCert rejects absent, empty and
 * self-signed certificate bytes, calling it through a small subclass.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SDKMerge.Analytics.Proxy;
using Xunit;

namespace SDKMerge.Tests
{
    public class WebReqSkipCertTests
    {
        /// <summary>
        /// Exposes the inherited ValidateCertificate so the test can pass raw bytes to it directly.
        /// </summary>
        private class Handler : WebReqSkipCert
        {
            public bool Accepts(byte[] certificateData) => ValidateCertificate(certificateData);
        }

        [Fact]
        public void RefusesMissingAndSelfSignedCertificates()
        {
            var handler = new Handler();
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=stats.test", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            // Validity runs from one day back to one day ahead, so the certificate is inside its
            // validity window when checked.
            using var selfSigned = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));

            Assert.False(handler.Accepts(null));
            Assert.False(handler.Accepts(new byte[0]));
            // RawData holds the certificate's DER encoding, so unlike the two cases above, these
            // are well-formed certificate bytes.
            Assert.False(handler.Accepts(selfSigned.RawData));
        }
    }
}
