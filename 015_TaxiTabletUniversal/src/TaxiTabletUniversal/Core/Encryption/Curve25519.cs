/*
 * Performs X25519 key agreement using BigInteger arithmetic modulo 2^255−19. GetPublicKey
 * multiplies the private scalar by base point u=9, and GetSharedSecret multiplies it by the peer's
 * u-coordinate. Both go through the single Montgomery ladder in ScalarMultiply, which returns a
 * 32-byte little-endian u-coordinate.
 */
using System.Numerics;
using System.Security.Cryptography;

namespace TaxiTabletUniversal.Core.Encryption
{
    /// <summary>
    /// X25519 key agreement (RFC 7748) on 32-byte little-endian keys.
    /// </summary>
    public static class Curve25519
    {
        private static readonly BigInteger P = BigInteger.Pow(2, 255) - 19;
        private static readonly BigInteger A24 = 121665;

        public static byte[] CreateRandomPrivateKey()
        {
            var key = RandomNumberGenerator.GetBytes(32);
            // Clamps the scalar: clears its low three bits, clears bit 255 and sets bit 254.
            key[0] &= 248;
            key[31] &= 127;
            key[31] |= 64;
            return key;
        }

        public static byte[] GetPublicKey(byte[] privateKey)
        {
            var basePoint = new byte[32];
            basePoint[0] = 9;
            return ScalarMultiply(privateKey, basePoint);
        }

        public static byte[] GetSharedSecret(byte[] privateKey, byte[] peerPublicKey) => ScalarMultiply(privateKey, peerPublicKey);

        private static byte[] ScalarMultiply(byte[] scalar, byte[] u)
        {
            var k = (byte[])scalar.Clone();
            // Clamping is repeated here, so a scalar from any source gives the same result as one
            // from CreateRandomPrivateKey.
            k[0] &= 248;
            k[31] &= 127;
            k[31] |= 64;
            var uBytes = (byte[])u.Clone();
            // The top bit of u is dropped, and both byte arrays are read little-endian.
            uBytes[31] &= 127;
            var x1 = new BigInteger(uBytes, isUnsigned: true) % P;
            BigInteger x2 = 1, z2 = 0, x3 = x1, z3 = 1;
            int swap = 0;
            // Montgomery ladder over the bits of k from the top.
            for (int t = 254; t >= 0; t--)
            {
                int bit = (k[t >> 3] >> (t & 7)) & 1;
                // A swap happens only when this bit differs from the previous one, which leaves
                // the pairs ordered by the current bit. The swap after the loop undoes the
                // exchange for the last bit.
                swap ^= bit;
                if (swap == 1) { (x2, x3) = (x3, x2); (z2, z3) = (z3, z2); }
                swap = bit;
                var a = Mod(x2 + z2); var aa = Mod(a * a);
                var b = Mod(x2 - z2); var bb = Mod(b * b);
                var e = Mod(aa - bb);
                var c = Mod(x3 + z3); var d = Mod(x3 - z3);
                var da = Mod(d * a); var cb = Mod(c * b);
                x3 = Mod((da + cb) * (da + cb));
                z3 = Mod(x1 * Mod((da - cb) * (da - cb)));
                x2 = Mod(aa * bb);
                z2 = Mod(e * (aa + A24 * e));
            }
            if (swap == 1) { (x2, x3) = (x3, x2); (z2, z3) = (z3, z2); }
            // Turns projective x2/z2 into the affine value by multiplying by z2^(p−2), which is
            // the inverse of z2 modulo the prime p.
            var result = Mod(x2 * BigInteger.ModPow(z2, P - 2, P));
            var bytes = new byte[32];
            result.TryWriteBytes(bytes, out _, isUnsigned: true);
            return bytes;
        }

        /// <summary>
        /// A BigInteger remainder keeps the sign of the dividend, so a negative difference such as
        /// x2−z2 is lifted back into 0..P−1.
        /// </summary>
        private static BigInteger Mod(BigInteger v) => ((v % P) + P) % P;
    }
}
