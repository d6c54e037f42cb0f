/*
 * Wraps one RSACryptoServiceProvider that Initialize builds from raw key parts. Encrypt and
 * Decrypt turn UTF-8 text into Base64 cipher text and back with OAEP padding, and VerifySignature
 * checks PKCS#1 SHA-1 signatures with the same key. Encrypt and Decrypt return null, not an
 * exception, when no key is set or any step fails.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidRSACypher : IRSACypher
    {
        public MvxDroidRSACypher()
        {
        }

        RSACryptoServiceProvider _RsaProvider;

        public void GenerateNewRSAKeys(RSAKeySize keySize)
        {
            // The enum's integer value is taken as the key length in bits.
            using (var x = new RSACryptoServiceProvider((int)keySize))
            {
                x.ExportParameters(true);
            }
        }

        public void Initialize(byte[] exponent, byte[] modulus, byte[] privateExponent = null)
        {
            // Each call replaces the key used by the other methods. With privateExponent left null
            // only the public key is imported, which serves Encrypt and VerifySignature but not
            // Decrypt.
            _RsaProvider = new RSACryptoServiceProvider();

            var parameters = new RSAParameters();
            parameters.Exponent = exponent;
            parameters.Modulus = modulus;
            parameters.D = privateExponent;

            _RsaProvider.ImportParameters(parameters);
        }

        public string Encrypt(string plainText)
        {
            string retval = null;
            try
            {
                if (_RsaProvider != null)
                {
                    if (plainText == null)
                    {
                        plainText = "";
                    }
                    var plainBytes = Encoding.UTF8.GetBytes(plainText);
                    // true selects OAEP padding, so Decrypt must use it too. The UTF-8 bytes must
                    // fit in one RSA block, or the call throws and null is returned.
                    var encryptedBytes = _RsaProvider.Encrypt(plainBytes, true);
                    retval = Convert.ToBase64String(encryptedBytes);
                }
            }
            catch (Exception)
            {
            }

            return retval;
        }

        public string Decrypt(string base64CypherText)
        {
            string retval = null;
            try
            {
                if (_RsaProvider != null)
                {
                    // Text that is not valid Base64, or cipher text made with another key, throws
                    // and gives null.
                    var cipherBytes = Convert.FromBase64String(base64CypherText);
                    var plainBytes = _RsaProvider.Decrypt(cipherBytes, true);
                    retval = Encoding.UTF8.GetString(plainBytes);
                }
            }
            catch (Exception)
            {
            }
            return retval;
        }

        public bool VerifySignature(byte[] hashValue, byte[] signedHashValue)
        {
            // hashValue is expected to be a 20-byte SHA-1 digest, as ComputeSHA1Hash produces.
            RSAPKCS1SignatureDeformatter RSADeformatter = new RSAPKCS1SignatureDeformatter(_RsaProvider);
            RSADeformatter.SetHashAlgorithm("SHA1");
            //verify the signature and return the result
            return RSADeformatter.VerifySignature(hashValue, signedHashValue);
        }
    }
}
