/*
 * Wraps one AES instance set to CBC with PKCS7 padding and a 128-bit block, holding a single key
 * and IV that every Encrypt and Decrypt call reuses. The byte methods stream data through a
 * CryptoStream, and the string overloads convert UTF-8 text to and from Base64. Ciphertext can be
 * read back only by an instance built with the same key and IV, so callers of the random-key
 * constructor or GenerateNewKeys must keep both.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TaxiTabletUniversal.Shared
{
    public class AESCypher
    {
        private Aes? _AesProvider;

        public AESCypher(AESKeySize keySize)
        {
            _AesProvider = Aes.Create();
            // The cast gives a bit count, which the second constructor divides by 8 to size the
            // key in bytes.
            _AesProvider.KeySize = (int)keySize;
            _AesProvider.BlockSize = 128;
            _AesProvider.FeedbackSize = 128;
            _AesProvider.Mode = System.Security.Cryptography.CipherMode.CBC;
            _AesProvider.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            _AesProvider.GenerateIV();
            _AesProvider.GenerateKey();
        }

        public AESCypher(AESKeySize keySize, byte[] key, byte[] iv)
        {
            _AesProvider = Aes.Create();
            _AesProvider.KeySize = (int)keySize;
            _AesProvider.BlockSize = 128;
            _AesProvider.FeedbackSize = 128;
            _AesProvider.Mode = System.Security.Cryptography.CipherMode.CBC;
            _AesProvider.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            // Longer keys are cut to the configured size and shorter ones are zero-padded, so a
            // 20-byte key at 256 bits fills 20 of 32 bytes, followed by 12 zero bytes.
            byte[] fixedKey = new byte[(int)keySize / 8];
            Array.Copy(key, fixedKey, Math.Min(key.Length, fixedKey.Length));
            _AesProvider.Key = fixedKey;
            // The IV must be 16 bytes to match the 128-bit block, or the Aes setter throws.
            _AesProvider.IV = iv;
        }

        public static (byte[] IV, byte[] Key) GenerateNewKeys(AESKeySize keySize)
        {
            var aesProvider = Aes.Create();
            aesProvider.KeySize = (int)keySize;
            aesProvider.BlockSize = 128;
            aesProvider.FeedbackSize = 128;
            aesProvider.Mode = System.Security.Cryptography.CipherMode.CBC;
            aesProvider.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            aesProvider.GenerateIV();
            aesProvider.GenerateKey();

            // Returns the IV first and then the Key, the reverse of the constructor's argument
            // order.
            return (aesProvider.IV, aesProvider.Key);
        }

        public byte[] Encrypt(byte[] plainText)
        {
            using (var encryptor = _AesProvider.CreateEncryptor(_AesProvider.Key, _AesProvider.IV))
            {
                return Encrypt(plainText, encryptor);
            }
        }

        public string Encrypt(string plainText)
        {
            // Null plaintext yields an empty string instead of an exception.
            if (_AesProvider != null && plainText != null)
            {
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(Encrypt(plainTextBytes) ?? []);
            }

            return "";
        }

        public byte[] Decrypt(byte[] cypherText)
        {
            byte[] decryptedBytes;
            if (_AesProvider != null)
            {
                using (var decryptor = _AesProvider.CreateDecryptor(_AesProvider.Key, _AesProvider.IV))
                {
                    decryptedBytes = Decrypt(cypherText, decryptor);
                }
            }
            else
            {
                decryptedBytes = [];
            }

            return decryptedBytes;
        }

        public string Decrypt(string base64CypherText)
        {
            // Throws FormatException for text that is not valid Base64.
            var cypherBytes = System.Convert.FromBase64String(base64CypherText);
            var plainTextBytes = this.Decrypt(cypherBytes);
            return System.Text.Encoding.UTF8.GetString(plainTextBytes);
        }

        private byte[] Encrypt(byte[] plainText, ICryptoTransform encryptor)
        {
            // Create a memory stream to hold the encrypted data
            using (MemoryStream ms = new MemoryStream())
            {
                // Create a CryptoStream to actually encrypt the data
                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    // Write the plaintext to the CryptoStream
                    cs.Write(plainText, 0, plainText.Length);
                    // Writes the last padded block, without which ToArray would miss the final
                    // block. With PKCS7, a 5-byte input yields 16 bytes and a 16-byte input yields
                    // 32.
                    cs.FlushFinalBlock();

                    // Return the encrypted data
                    return ms.ToArray();
                }
            }
        }

        private byte[] Decrypt(byte[] cypherText, ICryptoTransform decryptor)
        {
            // Create a memory stream to read the encrypted data
            using (MemoryStream ms = new MemoryStream(cypherText))
            {
                // Create a CryptoStream to actually decrypt the data
                using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                {
                    // Read the decrypted data
                    using (MemoryStream decryptedMs = new MemoryStream())
                    {
                        // Reading to the end strips the padding, and a wrong key or IV usually
                        // surfaces here as a CryptographicException from the padding check.
                        cs.CopyTo(decryptedMs);
                        return decryptedMs.ToArray();
                    }
                }
            }
        }
    }
}
