using System;

namespace Sybeno.RBA.SDK
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Lower-case table; a byte's high nibble indexes the first char and its low nibble the
        /// second.
        /// </summary>
        static char[] _hex16l = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };
        static char[] _hex16u = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        /// <summary>
        /// Converts only the first len bytes, so len must not exceed self.Length. Example: { 0xAB,
        /// 0x05 } with len 2 gives "ab05".
        /// </summary>
        public static string Hexify(this byte[] self, int len)
        {
            // Two hex characters per byte.
            var c = new char[len * 2];
            for (var i = 0; i < len; i++)
            {
                c[i << 1] = _hex16l[self[i] >> 4];
                c[(i << 1) + 1] = _hex16l[self[i] & 0x0f];
            }
            return new string(c, 0, len * 2);
        }

        public static string HexifyUpper(this byte[] self, int len)
        {
            var c = new char[len * 2];
            for (var i = 0; i < len; i++)
            {
                c[i << 1] = _hex16u[self[i] >> 4];
                c[(i << 1) + 1] = _hex16u[self[i] & 0x0f];
            }
            return new string(c, 0, len * 2);
        }

        /// <summary>
        /// Accepts upper or lower case hex. An odd length throws before any byte is parsed, and an
        /// empty string gives an empty array.
        /// </summary>
        public static byte[] Unhexify(this string hexString)
        {
            var l = hexString.Length >> 1;
            if (l << 1 != hexString.Length)
                throw new InvalidOperationException("hexString must be even length (bytes)");

            var bytes = new byte[l];
            int i = 0;
            int c = 0;

            while (i < l)
            {
                var v1 = (int)hexString[c];
                int v2;

                if (v1 >= '0')
                {
                    if (v1 <= '9') v1 = (v1 - '0');
                    else
                    {
                        // Clearing bit 0x20 maps 'a'..'f' onto 'A'..'F'. A character such as ':'
                        // becomes 0x1A, which fails the range check and throws.
                        v1 &= ~32;
                        if (v1 >= 'A' && v1 <= 'F') v1 = (v1 - 'A') + 10;
                        else throw new InvalidOperationException("hexString contains none Hex characters");
                    }
                }
                else throw new InvalidOperationException("hexString contains none Hex characters");

                v2 = hexString[c + 1];
                if (v2 >= '0')
                {
                    if (v2 <= '9') v2 = (v2 - '0');
                    else
                    {
                        v2 &= ~32;
                        if (v2 >= 'A' && v2 <= 'F') v2 = (v2 - 'A') + 10;
                        else throw new InvalidOperationException("hexString contains none Hex characters");
                    }
                }
                else throw new InvalidOperationException("hexString contains none Hex characters");

                // High nibble first: "A5" becomes 0xA5.
                bytes[i] = (byte)((v1 << 4) | v2);
                i++;
                c += 2;
            }

            return bytes;
        }

        /// <summary>
        /// Arrays of different length are never equal; two empty arrays are equal.
        /// </summary>
        public static bool EqualArray(byte[] self, byte[] compare)
        {
            var l = self.Length;
            if (l != compare.Length) return false;
            for (int i = 0; i < l; i++)
                if (self[i] != compare[i]) return false;
            return true;
        }
    }
}
