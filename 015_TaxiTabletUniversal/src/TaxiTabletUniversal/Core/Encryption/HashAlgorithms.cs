using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace TaxiTabletUniversal.Core.Encryption
{
    /// <summary>
    /// SHA-1 digests of PINs and files, and the check of a PIN against a stored digest.
    /// </summary>
    public static class HashAlgorithms
    {
        public static byte[] ComputeSHA1Hash(byte[] data)
        {
            return SHA1.HashData(data);
        }

        public static byte[] ComputeSHA1Hash(Stream stream)
        {
            return SHA1.HashData(stream);
        }

        /// <summary>
        /// The PIN is hashed from its raw int bytes, the way its stored digest was made.
        /// </summary>
        public static bool IsHashValid(int pin, byte[] validHash)
        {
            return validHash != null && ComputeSHA1Hash(BitConverter.GetBytes(pin)).SequenceEqual(validHash);
        }
    }
}
