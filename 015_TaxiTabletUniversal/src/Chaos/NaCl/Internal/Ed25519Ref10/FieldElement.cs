/*
 * Does modular arithmetic over P for the Ed25519 code, and every operation reduces its BigInteger
 * result through the constructor.
 */
using System.Numerics;

namespace Chaos.NaCl.Internal.Ed25519Ref10
{
    /// <summary>
    /// An element of the field of integers modulo 2^255 - 19, kept reduced.
    /// </summary>
    internal struct FieldElement
    {
        public static readonly BigInteger P = BigInteger.Pow(2, 255) - 19;

        public readonly BigInteger Value;

        public FieldElement(BigInteger value)
        {
            // BigInteger % keeps the sign of the dividend, so adding P brings negatives into
            // 0..P-1: -1 becomes P-1.
            Value = ((value % P) + P) % P;
        }

        public static FieldElement operator +(FieldElement a, FieldElement b) => new FieldElement(a.Value + b.Value);
        public static FieldElement operator -(FieldElement a, FieldElement b) => new FieldElement(a.Value - b.Value);
        public static FieldElement operator *(FieldElement a, FieldElement b) => new FieldElement(a.Value * b.Value);

        public FieldElement Pow(BigInteger e) => new FieldElement(BigInteger.ModPow(Value, e, P));

        /// <summary>
        /// Fermat inverse a^(P-2); zero maps to zero.
        /// </summary>
        public FieldElement Invert() => Pow(P - 2);

        public bool IsNegative => !Value.IsEven;
    }
}
