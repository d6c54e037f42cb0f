/*
 * Encodes a count of items that share one set of standard job conditions. On the wire each block
 * is one byte, with a two-bit mask size code in the top bits and a count of up to 63 in the low
 * six bits. The condition mask follows in 1, 2, 3 or 5 bytes, high byte first. ToStream splits a
 * larger count over several blocks that repeat the same mask, and BlockCount gives that number of
 * blocks. Parse reads a single block, so each block comes back as its own entry.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class ConditionalStatistic : BasePacket
    {
        private const int MAX_COUNT_IN_BLOCK_SIZE = 63;

        /// <summary>
        /// Two-bit codes stored in the top of the first byte; FiveBytes is code 3.
        /// </summary>
        private enum ConditionMaskSize : uint
        {
            OneByte = 0,
            TwoBytes = 1,
            ThreeBytes = 2,
            FiveBytes = 3
        }

        public Conditions JobConditions { get; set; } = new Conditions();

        public int Count { get; set; }
        public int BlockCount
        {
            get
            {
                // Integer division truncates toward zero, giving 1 for counts 0 to 63, 2 for 64 to
                // 126 and 3 for 130 (63+63+4), matching the blocks ToStream writes for those
                // counts.
                return 1 + ((Count - 1)) / (int)MAX_COUNT_IN_BLOCK_SIZE;
            }
        }

        public int ToStream(Stream stream)
        {

            int blockCount = 0;
 
            int remainingStandardCount = Count;
            // The do-while writes at least one block, so a count of 0 still produces one block
            // with count 0.
            do
            {
                int conditionByteSize = 0;
                // Counts the significant bytes of the mask; a mask of 0 gives 0 and is then sent
                // as one zero byte.
                for (ulong val = JobConditions.StandardConditions; val > 0; val >>= 8)
                {
                    conditionByteSize++;
                }

                ConditionMaskSize conditionSize;
                switch (conditionByteSize)
                {
                    case 0:
                        conditionByteSize = 1;
                        conditionSize = ConditionMaskSize.OneByte;
                        break;
                    case 1:
                        conditionSize = ConditionMaskSize.OneByte;
                        break;
                    case 2:
                        conditionSize = ConditionMaskSize.TwoBytes;
                        break;
                    case 3:
                        conditionSize = ConditionMaskSize.ThreeBytes;
                        break;
                    // Any mask needing four or more bytes uses the five-byte form.
                    default:
                        conditionByteSize = 5;
                        conditionSize = ConditionMaskSize.FiveBytes;
                        break;
                }

                int standardPart = remainingStandardCount > (int)MAX_COUNT_IN_BLOCK_SIZE ? (int)MAX_COUNT_IN_BLOCK_SIZE : remainingStandardCount;
                // Mask 0x1234 and count 5 give first byte 0x45, followed by 0x12 and 0x34.
                int firstByte = (((int)conditionSize) << 6) | standardPart;
                remainingStandardCount -= standardPart;

                blockCount++;
                stream.WriteByte((byte)firstByte);

                for (int i = (conditionByteSize - 1) * 8; i >= 0; i -= 8)
                {
                    stream.WriteByte((byte)(JobConditions.StandardConditions >> i));
                }
            } while (remainingStandardCount > 0);

            return blockCount;
        }

        public byte[] ToByte()
        {
            using (var stream = new MemoryStream())
            {
                ToStream(stream);

                return stream.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            try
            {
                int firstByte = sourceBytes[byteIndex++];
                // The low six bits are this block's count, 0 to 63.
                this.Count = firstByte & 0x3F;

                int conditionByteSize = (firstByte >> 6) & 0x3;
                ConditionMaskSize conditionSize = (ConditionMaskSize)conditionByteSize;
                switch (conditionSize)
                {
                    case ConditionMaskSize.OneByte:
                        conditionByteSize = 1;
                        break;
                    case ConditionMaskSize.TwoBytes:
                        conditionByteSize = 2;
                        break;
                    case ConditionMaskSize.ThreeBytes:
                        conditionByteSize = 3;
                        break;
                    case ConditionMaskSize.FiveBytes:
                        conditionByteSize = 5;
                        break;
                }

                ulong standard = 0;
                // Reads the mask high byte first, so 0x12, 0x34 give 0x1234.
                for (int i = (conditionByteSize - 1) * 8; i >= 0; i -= 8)
                {
                    standard |= (ulong)sourceBytes[byteIndex++] << i;
                }
                string others = null;
                // Only the standard mask travels in this format, so the other conditions are built
                // as null.
                this.JobConditions = new Conditions(standard, others);
            }
            catch (Exception)
            {
                // Ignored as missing conditional statistics has no impact.
            }
        }

    }
}
