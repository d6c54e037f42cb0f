/*
 * Computes a 16-byte Chaskey authentication tag. The constructor reads the 16-byte key as four
 * 32-bit words and derives the two whitening subkeys from it by repeated doubling. Compute starts
 * from a copy of the key, runs Permute once for each block it absorbs, and then whitens the final
 * block. An instance can be reused because the key words are never changed.
 */
using System;

namespace TaxiTabletUniversal.Core.Encryption
{
    /// <summary>
    /// Chaskey MAC over a 128-bit key: the message is absorbed in 16-byte blocks through the
    /// permutation, the last block whitened with subkey K1 (full) or K2 (padded with 0x01).
    /// Compute returns the full 16-byte tag.
    /// </summary>
    public class Chaskey
    {
        private readonly uint[] _key = new uint[4];
        private readonly uint[] _k1;
        private readonly uint[] _k2;
        private readonly int _rounds;

        public Chaskey(byte[] key, int rounds)
        {
            for (int i = 0; i < 4; i++)
                _key[i] = BitConverter.ToUInt32(key, i * 4);
            _k1 = TimesTwo(_key);
            _k2 = TimesTwo(_k1);
            _rounds = rounds;
        }

        /// <summary>
        /// Doubles the 128-bit value held in four words, with k[0] the lowest word. Each word
        /// shifts left one bit and takes in the top bit of the word below it. A bit carried out of
        /// k[3] folds back into k[0] as 0x87.
        /// </summary>
        private static uint[] TimesTwo(uint[] k)
        {
            uint c = (k[3] >> 31) != 0 ? 0x87u : 0u;
            return new[] { (k[0] << 1) ^ c, (k[1] << 1) | (k[0] >> 31), (k[2] << 1) | (k[1] >> 31), (k[3] << 1) | (k[2] >> 31) };
        }

        public byte[] Compute(byte[] data)
        {
            var v = (uint[])_key.Clone();
            int offset = 0;
            // The test is strictly greater than 16, so the last block, full or partial, is always
            // left for the whitened step. A 32-byte message absorbs one block here and ends with
            // 16 remaining, so K1 is used. A 20-byte message ends with 4 remaining and gets 0x01
            // at byte 4, so K2 is used. An empty message gets 0x01 at byte 0.
            while (data.Length - offset > 16)
            {
                for (int i = 0; i < 4; i++)
                    v[i] ^= BitConverter.ToUInt32(data, offset + i * 4);
                Permute(v);
                offset += 16;
            }
            var last = new byte[16];
            int remaining = data.Length - offset;
            Array.Copy(data, offset, last, 0, remaining);
            uint[] whitening = _k1;
            if (remaining < 16)
            {
                last[remaining] = 0x01;
                whitening = _k2;
            }
            for (int i = 0; i < 4; i++)
                v[i] ^= BitConverter.ToUInt32(last, i * 4) ^ whitening[i];
            Permute(v);
            var tag = new byte[16];
            // The tag is the final state XORed once more with the same subkey that whitened the
            // last block.
            for (int i = 0; i < 4; i++)
                BitConverter.GetBytes(v[i] ^ whitening[i]).CopyTo(tag, i * 4);
            return tag;
        }

        private void Permute(uint[] v)
        {
            for (int r = 0; r < _rounds; r++)
            {
                v[0] += v[1]; v[1] = Rotl(v[1], 5); v[1] ^= v[0]; v[0] = Rotl(v[0], 16);
                v[2] += v[3]; v[3] = Rotl(v[3], 8); v[3] ^= v[2];
                v[0] += v[3]; v[3] = Rotl(v[3], 13); v[3] ^= v[0];
                v[2] += v[1]; v[1] = Rotl(v[1], 7); v[1] ^= v[2]; v[2] = Rotl(v[2], 16);
            }
        }

        private static uint Rotl(uint x, int b) => (x << b) | (x >> (32 - b));
    }
}
