using System.Security.Cryptography;

namespace TaxiTabletUniversal.Core.Encryption
{
    /// <summary>
    /// RSA signature check with a public key given by its exponent and modulus. An empty key
    /// verifies nothing.
    /// </summary>
    public class RSAEncryptionLogic
    {
        private readonly RSAParameters _PublicKey;

        public RSAEncryptionLogic(byte[] exponent, byte[] modulus)
        {
            _PublicKey = new RSAParameters { Exponent = exponent, Modulus = modulus };
        }

        /// <summary>
        /// hashValue must be the SHA-1 digest, not the data itself; the signature is PKCS#1 v1.5.
        /// </summary>
        public bool VerifySignature(byte[] hashValue, byte[] signedHashValue)
        {
            if (_PublicKey.Exponent is not { Length: > 0 } || _PublicKey.Modulus is not { Length: > 0 })
            {
                return false;
            }

            using RSA rsa = RSA.Create();
            rsa.ImportParameters(_PublicKey);
            return rsa.VerifyHash(hashValue, signedHashValue, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
        }
    }
}
