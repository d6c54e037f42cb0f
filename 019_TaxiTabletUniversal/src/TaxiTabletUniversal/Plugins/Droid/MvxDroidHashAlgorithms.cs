/*
 * Computes a SHA-1 digest of a stream, reading from its current position to the end; a null stream
 * gives an empty array instead of an exception.
 */
using System.Security.Cryptography;
using Android.Content;
using Android.Net;
using Android.OS;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidHashAlgorithms : IHashAlgorithms
    {
        public MvxDroidHashAlgorithms()
        {
        }

        public byte[] ComputeSHA1Hash(System.IO.Stream stream)
        {
            if (stream != null)
            {
                SHA1 sha1 = new SHA1Managed();
                return sha1.ComputeHash(stream);
            }

            return new byte[0];
        }
    }
}
