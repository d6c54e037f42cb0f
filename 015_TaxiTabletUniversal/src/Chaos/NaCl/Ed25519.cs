/*
 * Checks Ed25519 signatures with plain BigInteger arithmetic and no precomputed tables. The public
 * key and R are decoded to curve points, S is read as a little-endian integer, and both sides of
 * the check are computed with the shared Add and Multiply. Points are kept in extended projective
 * coordinates (X, Y, Z, T), and the curve constants are built from FieldElement when the type
 * loads.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using Chaos.NaCl.Internal.Ed25519Ref10;

namespace Chaos.NaCl
{
    /// <summary>
    /// Ed25519 signature check (RFC 8032): [S]B equals R + [SHA-512(R, A, M)]A.
    /// </summary>
    public static class Ed25519
    {
        /// <summary>
        /// The order of the base point's group: a valid S must be below it, and the hash is reduced
        /// modulo it.
        /// </summary>
        private static readonly BigInteger L = BigInteger.Pow(2, 252) + BigInteger.Parse("27742317777372353535851937790883648493");
        /// <summary>
        /// The curve constant d = -121665/121666 in the field; D2 is 2d, which Add uses.
        /// </summary>
        private static readonly FieldElement D = new FieldElement(-121665) * new FieldElement(121666).Invert();
        private static readonly FieldElement D2 = D + D;
        /// <summary>
        /// A square root of -1 modulo P, used by Decode when the first candidate root squares to
        /// -x2 instead of x2.
        /// </summary>
        private static readonly FieldElement SqrtM1 = new FieldElement(2).Pow((FieldElement.P - 1) / 4);
        /// <summary>
        /// The standard base point, y = 4/5 with the even (non-negative) x, produced by passing it
        /// through Encode and then Decode.
        /// </summary>
        private static readonly GroupElementP3 BasePoint = Decode(Encode(new FieldElement(4) * new FieldElement(5).Invert(), false))!.Value;

        public static bool Verify(byte[] signature, byte[] message, byte[] publicKey)
        {
            if (signature == null || signature.Length != 64 || publicKey == null || publicKey.Length != 32)
                return false;
            var a = Decode(publicKey);
            var r = Decode(signature.Take(32).ToArray());
            // S is the last 32 bytes read as an unsigned little-endian number; rejecting S >= L
            // refuses the non-canonical forms of S.
            var s = new BigInteger(signature.AsSpan(32, 32), isUnsigned: true);
            if (a == null || r == null || s >= L)
                return false;
            // h = SHA-512(R || A || M) as an unsigned little-endian integer modulo L; R and A are
            // hashed as sent, not re-encoded.
            var h = new BigInteger(SHA512.HashData(signature.Take(32).Concat(publicKey).Concat(message).ToArray()), isUnsigned: true) % L;
            var left = Multiply(BasePoint, s);
            var right = Add(r.Value, Multiply(a.Value, h));
            // Projective points are equal when X1*Z2 == X2*Z1 and Y1*Z2 == Y2*Z1.
            return (left.X * right.Z).Value == (right.X * left.Z).Value && (left.Y * right.Z).Value == (right.Y * left.Z).Value;
        }

        /// <summary>
        /// Writes y little-endian into 32 bytes and puts the sign of x in the top bit; since y &lt;
        /// P &lt; 2^255, that bit is free.
        /// </summary>
        private static byte[] Encode(FieldElement y, bool xNegative)
        {
            var bytes = new byte[32];
            y.Value.TryWriteBytes(bytes, out _, isUnsigned: true);
            if (xNegative) bytes[31] |= 0x80;
            return bytes;
        }

        /// <summary>
        /// Recovers x from y and the sign bit; null when the bytes name no point on the curve.
        /// </summary>
        private static GroupElementP3? Decode(byte[] bytes)
        {
            var copy = (byte[])bytes.Clone();
            bool sign = (copy[31] & 0x80) != 0;
            copy[31] &= 0x7F;
            var yValue = new BigInteger(copy, isUnsigned: true);
            if (yValue >= FieldElement.P)
                return null;
            var y = new FieldElement(yValue);
            var one = new FieldElement(1);
            // From the curve equation -x² + y² = 1 + d x² y², x² = (y² - 1) / (d y² + 1).
            var x2 = (y * y - one) * (D * y * y + one).Invert();
            // Candidate square root: because P ≡ 5 mod 8, x2^((P+3)/8) squares to either x2 or
            // -x2.
            var x = x2.Pow((FieldElement.P + 3) / 8);
            if ((x * x - x2).Value != 0)
                x = x * SqrtM1;
            if ((x * x - x2).Value != 0)
                return null;
            // x = 0 has only one encoding, so a set sign bit with it is rejected.
            if (x.Value.IsZero && sign)
                return null;
            // Picks the root whose parity matches the sign bit; an odd value counts as negative.
            if (x.IsNegative != sign)
                x = new FieldElement(0) - x;
            return new GroupElementP3 { X = x, Y = y, Z = one, T = x * y };
        }

        /// <summary>
        /// Unified addition in extended coordinates that also works for doubling (p == q), which
        /// Multiply relies on; inputs need Z != 0 and T = XY/Z.
        /// </summary>
        private static GroupElementP3 Add(GroupElementP3 p, GroupElementP3 q)
        {
            var a = (p.Y - p.X) * (q.Y - q.X);
            var b = (p.Y + p.X) * (q.Y + q.X);
            var c = p.T * D2 * q.T;
            var d = p.Z * q.Z;
            d = d + d;
            var e = b - a;
            var f = d - c;
            var g = d + c;
            var h = b + a;
            return new GroupElementP3 { X = e * f, Y = g * h, T = e * h, Z = f * g };
        }

        private static GroupElementP3 Multiply(GroupElementP3 p, BigInteger n)
        {
            // Starts at the neutral point (0, 1) and scans n from its lowest bit, adding the
            // current power-of-two multiple of p for each set bit. For example, n = 5 (101b) adds
            // p, skips 2p and adds 4p.
            var result = new GroupElementP3 { X = new FieldElement(0), Y = new FieldElement(1), Z = new FieldElement(1), T = new FieldElement(0) };
            while (n > 0)
            {
                if (!n.IsEven)
                    result = Add(result, p);
                p = Add(p, p);
                n >>= 1;
            }
            return result;
        }
    }
}
