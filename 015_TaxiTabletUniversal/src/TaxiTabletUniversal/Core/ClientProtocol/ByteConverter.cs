/*
 * Encodes and decodes protocol fields, with readers that work over a byte array and writers that
 * work on a Stream. Every reader takes the array and a ref index that acts as a cursor: it moves
 * past the bytes it uses, and when too few bytes remain it returns 0, a cleared array or
 * DateTime.MinValue and usually leaves the index where it was. Every writer returns the number of
 * bytes it wrote, so callers can add up a message's size. Besides fixed-width big- and
 * little-endian integers there are variable-length numbers in 7-bit and 15-bit groups, a packed
 * 32-bit date and null-terminated UTF-8 strings. The class derives from MvxNotifyPropertyChanged,
 * so subclasses can also raise property-change notifications.
 */
using System;
using System.IO;
using System.Text;

using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
    public abstract class ByteConverter : MvxNotifyPropertyChanged
    {
        #region Read Big Endian

        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out byte value)
        {
            if (byteIndex < data.Length)
            {
                value = data[byteIndex++];
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out short value)
        {
            // The test data.Length - 1 means at least two bytes remain; C# evaluates operands left
            // to right, so the first byteIndex++ reads the high byte.
            if (byteIndex < data.Length - 1)
            {
                value = (short)((data[byteIndex++] << 8) | (data[byteIndex++]));
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out ushort value)
        {
            if (byteIndex < data.Length - 1)
            {
                value = (ushort)((data[byteIndex++] << 8) | (data[byteIndex++]));
            }
            else
            {
                value = 0;
            }
        }

        /// <summary>
        /// Three bytes must remain (byteIndex &lt;= Length - 3); otherwise value is 0 and the index
        /// is left unchanged.
        /// </summary>
        protected internal virtual void Read3ByteBigEndian(byte[] data, ref int byteIndex, out UInt32 value)
        {
            // Example: bytes 01 02 03 give 0x010203 = 66051.
            if (byteIndex < data.Length - 2)
            {
                value = ((uint)(data[byteIndex++] << 16) | (uint)(data[byteIndex++] << 8) | (uint)(data[byteIndex++]));
            }
            else
            {
                value = 0;
            }
        }



        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out int value)
        {
            // Four bytes must remain; otherwise value is 0 and the index does not move.
            if (byteIndex < data.Length - 3)
            {
                value = ((data[byteIndex++] << 24) | (data[byteIndex++] << 16) | (data[byteIndex++] << 8) | (data[byteIndex++]));
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out UInt32 value)
        {
            if (byteIndex < data.Length - 3)
            {
                value = (((uint)(data[byteIndex++] << 24) | 
                    (uint)(data[byteIndex++] << 16) | 
                    (uint)(data[byteIndex++] << 8) | 
                    (uint)(data[byteIndex++]))); 
            }
            else
            {
                value = 0;
            }
        }


        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out Int64 value)
        {
            // Each byte is cast to Int64 before shifting, because an int shift count is taken
            // modulo 32 and a shift by 56 would otherwise wrap.
            if (byteIndex < data.Length - 7)
            {
                value = ((Int64)data[byteIndex++] << 56) | ((Int64)data[byteIndex++] << 48) | ((Int64)data[byteIndex++] << 40) | ((Int64)data[byteIndex++] << 32) |
                    ((Int64)data[byteIndex++] << 24) | ((Int64)data[byteIndex++] << 16) | ((Int64)data[byteIndex++] << 8) | ((Int64)data[byteIndex++]);
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out UInt64 value)
        {
            if (byteIndex < data.Length - 7)
            {
                value =  ((ulong)data[byteIndex++] << 56) |
                            ((ulong)data[byteIndex++] << 48) |
                            ((ulong)data[byteIndex++] << 40) |
                            ((ulong)data[byteIndex++] << 32) |
                            ((ulong)data[byteIndex++] << 24) |
                            ((ulong)data[byteIndex++] << 16) |
                            ((ulong)data[byteIndex++] << 8) |
                            ((ulong)data[byteIndex++]);
            }
            else
            {
                value = 0;
            }
        }

        /// <summary>
        /// The length of target decides how many bytes are copied; if that many are not available
        /// from byteIndex, target is filled with zeros and the index stays put.
        /// </summary>
        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, ref byte[] target)
        {
            if (byteIndex >= 0 && byteIndex <= data.Length - target.Length)
            {
                System.Buffer.BlockCopy(data, byteIndex, target, 0, target.Length);


                byteIndex += target.Length;
            }
            else
            {
                Array.Clear(target, 0, target.Length);
            }
        }

        /// <summary>
        /// Reads the 7-bit groups written by WriteBigEndianMoreFlag, lowest group first, until a
        /// byte without 0x80. Past the end of data it uses 0, which has no continuation flag, so
        /// the loop always stops instead of running off the array.
        /// </summary>
        protected internal virtual void ReadBigEndianMoreFlag(byte[] data, ref int byteIndex, out int value)
        {
            byte byteIn;
            int shift = 0;
            value = 0;
            do
            {
                if (byteIndex < data.Length)
                {
                    byteIn = data[byteIndex++];
                }
                else
                {
                    byteIn = 0;
                }
                value = value | ((byteIn & 0x7F) << shift);
                shift = shift + 7;
            } while ((byteIn & 0x80) != 0);
        }

        /// <summary>
        /// Same scheme as ReadBigEndianMoreFlag, but each unit is two bytes read high byte first,
        /// holding 15 value bits and a continuation flag in bit 15. Example: 9C 40 00 01 gives
        /// 0x9C40 &amp; 0x7FFF = 7232, then 1 &lt;&lt; 15 = 32768, so 40000. Too few bytes left
        /// reads as a 0 unit, which ends the loop.
        /// </summary>
        protected internal virtual void Read16BitBigEndianMoreFlag(byte[] data, ref int byteIndex, out int value)
        {
            ushort byteIn;
            int shift = 0;
            value = 0;
            do
            {
                byte byteIn1;
                byte byteIn2;
                if (byteIndex < data.Length - 1)
                {
                    byteIn1 = data[byteIndex++];
                    byteIn2 = data[byteIndex++];
                }
                else
                {
                    byteIn2 = byteIn1 = 0;
                }

                byteIn = (ushort)((byteIn1 << 8) | byteIn2);
                value = value | ((byteIn & 0x7FFF) << shift);
                shift = shift + 15;
            } while ((byteIn & 0x8000) != 0);
        }


        protected internal virtual void Read16BitBigEndianMoreFlag(byte[] data, ref int byteIndex, out Int64 value)
        {
            ushort byteIn;
            int shift = 0;
            value = 0;
            do
            {
                byte byteIn1;
                byte byteIn2;
                if (byteIndex < data.Length - 1)
                {
                    byteIn1 = data[byteIndex++];
                    byteIn2 = data[byteIndex++];
                }
                else
                {
                    byteIn2 = byteIn1 = 0;
                }

                byteIn = (ushort)((byteIn1 << 8) | byteIn2);
                // Casting to Int64 before the shift keeps groups at positions 30, 45 and higher
                // from being lost, as they would be in a 32-bit shift.
                value = value | ((Int64)(byteIn & 0x7FFF) << shift);
                shift = shift + 15;
            } while ((byteIn & 0x8000) != 0);
        }

        /// <summary>
        /// Unpacks a 32-bit big-endian word whose fields sit from the lowest bits upward: 6 bits
        /// years after 2000, 4 month, 5 day, 5 hour, 6 minute, 6 second (32 bits in all).
        /// </summary>
        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out DateTime dateTime)
        {
            int theYear;
            int theMonth;
            int theDay;
            int theHour;
            int theMinute;
            int theSecond;
            int bitCombo = 0;
            // With fewer than four bytes left, bitCombo stays 0 and the index does not move, so
            // the result is the same as for an all-zero word.
            if (byteIndex < data.Length - 3)
            {
                bitCombo = (data[byteIndex++] << 24) | (data[byteIndex++] << 16) | (data[byteIndex++] << 8) | (data[byteIndex++]);
            }

            // A zero word stands for no date and maps to DateTime.MinValue.
            if (bitCombo == 0)
            {
                dateTime = DateTime.MinValue;
            }
            else
            {
                theYear = (bitCombo & 0x3F);
                bitCombo >>= 6;
                theMonth = (bitCombo & 0x0F);
                bitCombo >>= 4;
                theDay = (bitCombo & 0x1F);
                bitCombo >>= 5;
                theHour = (bitCombo & 0x1F);
                bitCombo >>= 5;
                theMinute = (bitCombo & 0x3F);
                bitCombo >>= 6;
                theSecond = (bitCombo & 0x3F);
                bitCombo >>= 6;
                try
                {
                    // A year field of 24 gives 2024. Field values that DateTime rejects, such as
                    // month 0 or 13, day 0 or hour 24, throw, and the catch then returns the
                    // current local time.
                    dateTime = new DateTime(2000 + theYear, theMonth, theDay, theHour, theMinute, theSecond);
                }
                catch (Exception)
                {
                    dateTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Parsing, and how far the index moves, are left to NullTerminatedText.Parse; the ref
        /// index carries its movement back to the caller.
        /// </summary>
        protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out String value)
        {
            NullTerminatedText theText = new NullTerminatedText();
            theText.Parse(data, ref byteIndex);
            value = theText.ToString();
        }


        #endregion Read Big Endian

        #region Read Little Endian

        protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out byte value)
        {
            if (byteIndex < data.Length)
            {
                value = (byte)(data[byteIndex++]);
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out short value)
        {
            if (byteIndex < data.Length - 1)
            {
                // Low byte first. The bytes never overlap, so + gives the same result as |, for
                // example 34 12 reads as 0x1234.
                value = (short)(data[byteIndex++] + (data[byteIndex++] << 8));
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out ushort value)
        {
            if (byteIndex < data.Length - 1)
            {
                value = (ushort)(data[byteIndex++] + (data[byteIndex++] << 8));
            }
            else
            {
                value = 0;
            }
        }

        /// <summary>
        /// Three bytes must remain, as in Read3ByteBigEndian; otherwise value is 0 and the index
        /// is left unchanged.
        /// </summary>
        protected internal virtual void Read3ByteLittleEndian(byte[] data, ref int byteIndex, out UInt32 value)
        {
            if (byteIndex < data.Length - 2)
            {
                value = (UInt32)data[byteIndex++] + ((UInt32)data[byteIndex++] << 8) + ((UInt32)data[byteIndex++] << 16);
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out int value)
        {
            if (byteIndex < data.Length - 3)
            {
                // The last byte shifted by 24 can make its term negative, but the sum still has
                // the right bit pattern, so FF FF FF FF reads as -1.
                value = data[byteIndex++] + (data[byteIndex++] << 8) + (data[byteIndex++] << 16) + (data[byteIndex++] << 24);
            }
            else
            {
                value = 0;
            }
        }

        protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out uint value)
        {
            if (byteIndex < data.Length - 3)
            {
                value = (uint)(data[byteIndex++] |
                    (uint)(data[byteIndex++] << 8) |
                    (uint)(data[byteIndex++] << 16) |
                        (uint)(data[byteIndex++] << 24));
            }
            else
            {
                value = 0;
            }
        }



        /// <summary>
        /// Same rules as the big-endian overload: target.Length bytes are copied unchanged, or
        /// target is zeroed and the index left alone when too few bytes remain.
        /// </summary>
        protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, ref byte[] target)
        {
            if (byteIndex >= 0 && byteIndex <= data.Length - target.Length)
            {
                Array.Copy(data, byteIndex, target, 0, target.Length);
                byteIndex += target.Length;
            }
            else
            {
                Array.Clear(target, 0, target.Length);
            }
        }

        #endregion Read Little Endian

        #region Write Big Endian

        /// <summary>
        /// Returns a new 4-byte array, high byte first; each cast keeps only the low 8 bits of the
        /// shifted value.
        /// </summary>
        protected byte[] GetBigEndianBytes(Int32 value)
        {
            var bytes = new byte[4];
            bytes[0] = (byte)(value >> 24);
            bytes[1] = (byte)(value >> 16);
            bytes[2] = (byte)(value >> 8);
            bytes[3] = (byte)(value);

            return bytes;
        }

        protected byte[] GetBigEndianBytes(UInt32 value)
        {
            var bytes = new byte[4];
            bytes[0] = (byte)(value >> 24);
            bytes[1] = (byte)(value >> 16);
            bytes[2] = (byte)(value >> 8);
            bytes[3] = (byte)(value);

            return bytes;
        }

        /// <summary>
        /// Writes eight bytes, most significant first, and returns 8 so callers can total message
        /// sizes.
        /// </summary>
        protected internal virtual int WriteBigEndian(Stream stream, Int64 value)
        {
            var byteIn = (byte)(value >> 56);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 48);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 40);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 32);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 24);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            return 8;
        }

        protected internal virtual int WriteBigEndian(Stream stream, UInt64 value)
        {
            var byteIn = (byte)(value >> 56);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 48);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 40);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 32);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 24);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            return 8;
        }

        protected internal virtual int WriteBigEndian(Stream stream, Int32 value)
        {
            var byteIn = (byte)(value >> 24);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            return 4;
        }

        protected internal virtual int WriteBigEndian(Stream stream, UInt32 value)
        {
            var byteIn = (byte)(value >> 24);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            return 4;
        }

        /// <summary>
        /// Only the low 24 bits are written; anything above bit 23 is dropped, so 0x01020304 is
        /// written as 02 03 04.
        /// </summary>
        protected internal virtual int Write3ByteBigEndian(Stream stream, UInt32 value)
        {
            var byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            return 3;
        }

        protected internal virtual int WriteBigEndian(Stream stream, Int16 value)
        {
            var byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            return 2;
        }

        protected internal virtual int WriteBigEndian(Stream stream, UInt16 value)
        {
            var byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            return 2;
        }

        protected internal virtual int WriteBigEndian(Stream stream, byte value)
        {
            var byteIn = value;
            stream.WriteByte(byteIn);

            return 1;
        }

        /// <summary>
        /// Byte order does not apply to a plain byte array: this writes the bytes as they are and
        /// matches WriteLittleEndian(Stream, byte[]).
        /// </summary>
        protected internal virtual int WriteBigEndian(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);

            return bytes.Length;
        }

        protected internal virtual int WriteBigEndian(Stream stream, byte[] bytes, int offset, int length)
        {
            stream.Write(bytes, offset, length);

            return length;
        }

        /// <summary>
        /// Same 7-bit grouping as BinarySerializer.SerializeMoreFlag, but it returns the bytes
        /// written: 300 writes AC 02 and returns 2.
        /// </summary>
        protected internal virtual int WriteBigEndianMoreFlag(Stream stream, Int32 value)
        {
            int byteSize = 0;
            while (value > 127)
            {
                byteSize = byteSize + WriteBigEndian(stream, (byte)((value & 0x7F) | 0x80));
                value = value >> 7;
            }
            byteSize = byteSize + WriteBigEndian(stream, (byte)(value & 0x7F));
            return byteSize;
        }

        /// <summary>
        /// Writes 15 value bits per two-byte unit, lowest group first, with 0x80 set in the first
        /// byte of every unit but the last. 40000 (0x9C40) writes 9C 40, then 40000 &gt;&gt; 15 = 1
        /// writes 00 01, and returns 4.
        /// </summary>
        protected internal virtual int Write16BitBigEndianMoreFlag(Stream stream, Int32 value)
        {
            int byteSize = 0;
            while (value > 32767)
            {
                byteSize = byteSize + WriteBigEndian(stream, (byte)(((value >> 8) & 0x7F) | 0x80));
                byteSize = byteSize + WriteBigEndian(stream, (byte)(value & 0xFF));
                value = value >> 15;
            }
            byteSize = byteSize + WriteBigEndian(stream, (byte)((value >> 8) & 0x7F));
            byteSize = byteSize + WriteBigEndian(stream, (byte)(value & 0xFF));
            return byteSize;
        }

        protected internal virtual int Write16BitBigEndianMoreFlag(Stream stream, Int64 value)
        {
            int byteSize = 0;
            while (value > 32767)
            {
                byteSize = byteSize + WriteBigEndian(stream, (byte)(((value >> 8) & 0x7F) | 0x80));
                byteSize = byteSize + WriteBigEndian(stream, (byte)(value & 0xFF));
                value = value >> 15;
            }
            byteSize = byteSize + WriteBigEndian(stream, (byte)((value >> 8) & 0x7F));
            byteSize = byteSize + WriteBigEndian(stream, (byte)(value & 0xFF));
            return byteSize;
        }

        #endregion Write Big Endian

        #region Write Little Endian


        /// <summary>
        /// Writes four bytes, least significant first; 0x01020304 goes out as 04 03 02 01.
        /// </summary>
        protected internal virtual int WriteLittleEndian(Stream stream, Int32 value)
        {
            var byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 24);
            stream.WriteByte(byteIn);

            return 4;
        }

        protected internal virtual int WriteLittleEndian(Stream stream, UInt32 value)
        {
            var byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 24);
            stream.WriteByte(byteIn);

            return 4;
        }

        /// <summary>
        /// Low byte first; only the low 24 bits of value are written.
        /// </summary>
        protected internal virtual int Write3ByteLittleEndian(Stream stream, UInt32 value)
        {
            var byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 16);
            stream.WriteByte(byteIn);

            return 3;
        }

        protected internal virtual int WriteLittleEndian(Stream stream, Int16 value)
        {
            var byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            return 2;
        }

        protected internal virtual int WriteLittleEndian(Stream stream, UInt16 value)
        {
            var byteIn = (byte)(value);
            stream.WriteByte(byteIn);

            byteIn = (byte)(value >> 8);
            stream.WriteByte(byteIn);

            return 2;
        }

        protected internal virtual int WriteLittleEndian(Stream stream, byte value)
        {
            var byteIn = value;
            stream.WriteByte(byteIn);

            return 1;
        }

        protected internal virtual int WriteLittleEndian(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);

            return bytes.Length;
        }

        protected internal virtual int WriteLittleEndian(Stream stream, byte[] bytes, int offset, int length)
        {
            stream.Write(bytes, offset, length);

            return length;
        }

        #endregion Write Little Endian

        #region Read Write Strings

        /// <summary>
        /// Looks for a zero byte within the next maxLength bytes, stopping early at the end of
        /// data; if none is found, all maxLength bytes are taken. The index then moves by the text
        /// length plus one in every case. Example: data 41 42 00, index 0, maxLength 10 gives text
        /// "AB" and index 3.
        /// </summary>
        protected internal virtual void ReadUTF8NullMaxLengthString(Byte[] data, ref int byteIndex, out string text, int maxLength)
        {
            int endIndex = -1;
            for (int countIndex = byteIndex; countIndex < byteIndex + maxLength; countIndex++)
            {
                if (countIndex >= data.Length)
                {
                    endIndex = countIndex;
                    break;
                }
                if (data[countIndex] == 0)
                {
                    endIndex = countIndex;
                    break;
                }
            }

            if (endIndex == -1)
            {
                endIndex = byteIndex + maxLength;
            }

            int theLength = endIndex - byteIndex;
            text = Encoding.UTF8.GetString(data, byteIndex, theLength);
            byteIndex += theLength + 1;
        }

        /// <summary>
        /// Writes the text followed by a single null byte; a null text writes only the null byte.
        /// </summary>
        protected internal virtual int WriteUTF8NullTerminatedString(Stream stream, string text, ushort maxLength = 0)
        {
            int writeSize;
            if (text != null)
            {
                var numericValues = Encoding.UTF8.GetBytes(text);
                int writeSize1 = 0;
                foreach (var byteIn in numericValues)
                {
                    stream.WriteByte(byteIn);
                    writeSize1++;
                    // maxLength counts bytes, not characters; 0 means no limit.
                    if (maxLength > 0 && writeSize1 == maxLength)
                    {
                        break;
                    }
                }
                // The returned size includes the null byte written below.
                writeSize = writeSize1 + 1;
            }
            else
            {
                writeSize = 1;
            }

            stream.WriteByte(0);

            return writeSize;
        }

        #endregion
    }
}
