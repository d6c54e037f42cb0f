using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Format for setting more than 16 flags.
    /// Each 16 bit word consists of 15 bits of data.
    /// If the high bit is set, that means there are more words.
    /// If the high bit is not set, then this is the last word to parse.
    /// </summary>
    public class MoreFlags16
    {
        const int MORE_FLAGS = 0x8000; // Set this bit to indicate that more bytes to read
        /// <summary>
        /// Used both as bits of data per word and as the most words stored; 15 words give 225 bits,
        /// more than a ulong holds.
        /// </summary>
        const int MAX_BYTES = 15; // Number of bits used in each word - max words to read

        ushort[] _flags;
        int _length = 0;

        /// <summary>
        /// The number of 16 bit words used to store the flags.
        /// </summary>
        public uint Size
        {
            get
            {
                return (uint)_length;
            }
        }

        public MoreFlags16(uint flags)
        {
            ConstructMoreFlags(flags);
        }


        public MoreFlags16(ulong flags)
        {
            ConstructMoreFlags(flags);
        }

        public MoreFlags16()
        {
            // Intialise 
            _flags = new ushort[MAX_BYTES];
        }

        private void ConstructMoreFlags(ulong flags)
        {
            _flags = new ushort[MAX_BYTES];

            // Zero still takes one word so the encoding is never empty.
            if (flags > 0)
            {
                var remaining = flags;
                for (int i = 0; i < MAX_BYTES; ++i)
                {
                    // Subtraction binds tighter than &, so this masks with 0x7FFF, the low 15
                    // bits.
                    ushort flag16 = Convert.ToUInt16(remaining & MORE_FLAGS - 1); // Obtain 15 bits
                    // Example: 0x12345 gives the words 0xA345 and 0x0002, high bit set on the
                    // first only.
                    if (remaining >= MORE_FLAGS) // If there are more flags still to obtain then set the high bit (MORE_FLAGS) of this 16 bit flag to notify that this is not the last flag
                        flag16 |= MORE_FLAGS; // Set high bit of this 16 bit flag

                    AddFlag16(flag16);
                    remaining >>= MAX_BYTES; // Shift flags down by 15 bits

                    if (remaining == 0)
                        break; // finished as there are no more flags
                }
            }
            else
            {
                AddFlag16(0);
            }
        }

        private void AddFlag16(ushort flag16)
        {
            _flags[_length++] = flag16;
        }

        private void ClearFlagByte()
        {
            for (int i = 0; i < _length; ++i)
                _flags[i] = 0;
            _length = 0;
        }

        public void ToStream(Stream stream)
        {
            for (int i = 0; i < _length; ++i)
            {
                stream.WriteByte((byte)(_flags[i] >> 8));
                stream.WriteByte((byte)(_flags[i]));
            }
        }

        public byte[] ToBytes()
        {
            using (var stream = new MemoryStream())
            {
                ToStream(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Each word is big endian; reading stops at a word without the high bit or after 15 words.
        /// Words are appended to those already held.
        /// </summary>
        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            // Read bytes until the 'more' flag is not set. This byte will be the last byte of the sequence
            ushort flag16;
            do
            {
                flag16 = Convert.ToUInt16(sourceBytes[byteIndex++] << 8);
                flag16 |= (Convert.ToUInt16(sourceBytes[byteIndex++]));
                AddFlag16(flag16);
            } while (flag16 >= MORE_FLAGS && _length < MAX_BYTES);
        }

        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }

        /// <summary>
        /// Throws OverflowException if the decoded flags do not fit in 32 bits.
        /// </summary>
        public uint ToUInt32()
        {
            ulong flags = 0;

            for (int i = 0; i < _length; ++i)
            {
                ushort flag16 = _flags[i];
                flags |= (Convert.ToUInt64(flag16 & ~MORE_FLAGS)) << (i * MAX_BYTES); // Remove more bytes flag
            }

            return Convert.ToUInt32(flags);
        }

        public ulong ToUInt64()
        {
            ulong flags = 0;

            for (int i = 0; i < _length; ++i)
            {
                ushort flag16 = _flags[i];
                flags |= (Convert.ToUInt64(flag16 & ~MORE_FLAGS)) << (i * MAX_BYTES); // Remove more bytes flag
            }
            return flags;
        }

    }
}
