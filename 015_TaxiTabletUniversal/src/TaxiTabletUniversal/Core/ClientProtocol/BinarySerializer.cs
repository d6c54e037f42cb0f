/*
 * Static helpers write and read integers, points and strings on a Stream in big-endian byte order,
 * plus a variable-length form that stores 7 bits per byte. Each Serialize overload has a
 * Deserialize counterpart that consumes the same bytes in the same order, so a message has to be
 * read back field by field exactly as it was written. The readers return false as soon as the
 * stream ends or comes up short, so a caller can stop parsing partway through a message.
 * Subclasses implement SerializeOne and DeserializeOne for a single object.
 */
using System.IO;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
    public abstract class BinarySerializer : IBinarySerializer
    {
        public abstract void SerializeOne(Stream stream);
        public abstract void DeserializeOne(Stream stream);

        /// <summary>
        /// Writes the four bytes most significant first, so 0x01020304 goes out as 01 02 03 04; a
        /// negative value keeps its two's-complement bits.
        /// </summary>
        public static void Serialize(int value, Stream stream)
        {
            stream.WriteByte((byte)((value >> 24) & 0xFF));
            stream.WriteByte((byte)((value >> 16) & 0xFF));
            stream.WriteByte((byte)((value >> 8) & 0xFF));
            stream.WriteByte((byte)(value & 0xFF));
        }

        /// <summary>
        /// Two bytes, high byte first; Deserialize(ref short) puts them back in the same order.
        /// </summary>
        public static void Serialize(short value, Stream stream)
        {
            stream.WriteByte((byte)((value >> 8) & 0xFF));
            stream.WriteByte((byte)(value & 0xFF));
        }

        public static void Serialize(uint value, Stream stream)
        {
            stream.WriteByte((byte)((value >> 24) & 0xFF));
            stream.WriteByte((byte)((value >> 16) & 0xFF));
            stream.WriteByte((byte)((value >> 8) & 0xFF));
            stream.WriteByte((byte)(value & 0xFF));
        }

        public static void Serialize(ushort value, Stream stream)
        {
            stream.WriteByte((byte)((value >> 8) & 0xFF));
            stream.WriteByte((byte)(value & 0xFF));
        }

        public static void Serialize(byte value, Stream stream)
        {
            stream.WriteByte(value);
        }

        /// <summary>
        /// X is written before Y, each through the overload that matches its type; Deserialize(ref
        /// PointI) reads them back in that order as two 4-byte ints.
        /// </summary>
        public static void Serialize(PointI value, Stream stream)
        {
            Serialize(value.X, stream);
            Serialize(value.Y, stream);
        }

        /// <summary>
        /// The length prefix is one byte, so a UTF-8 text longer than 255 bytes is cut to at most
        /// 255 bytes, ending on a whole character.
        /// </summary>
        public static void Serialize(string value, Stream stream)
        {
            var byteValue = Encoding.UTF8.GetBytes(value);
            int length = byteValue.Length;
            if (length > 255)
            {
                length = 255;
                // Byte 255 exists here because the text is longer than 255 bytes; while that byte
                // is a UTF-8 continuation byte (10xxxxxx) the cut moves back, so the kept bytes
                // stop just before the start of a character and no character is split.
                while ((byteValue[length] & 0xC0) == 0x80)
                {
                    length--;
                }
            }
            stream.WriteByte((byte)length);
            stream.Write(byteValue, 0, length);
        }

        /// <summary>
        /// Stores 7 bits per byte, lowest group first, with 0x80 set on every byte except the last;
        /// 300 (0x12C) becomes 0xAC, then 300 &gt;&gt; 7 = 2 becomes 0x02, giving AC 02.
        /// </summary>
        public static void SerializeMoreFlag(int value, Stream stream)
        {
            while (value > 127)
            {
                Serialize((byte)((value & 0x7F) | 0x80), stream);
                value = value >> 7;
            }
            Serialize((byte)(value & 0x7F), stream);
        }

        /// <summary>
        /// Mirrors Serialize(int), first byte highest; on false, value may already hold the bytes
        /// read before the stream ended, so it should not be used.
        /// </summary>
        public static bool Deserialize(ref int value, Stream stream)
        {
            int byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = (byteValue << 24);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = value | (byteValue << 16);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = value | (byteValue << 8);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = value | byteValue;

            return true;
        }

        public static bool Deserialize(ref short value, Stream stream)
        {
            int byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = (short)(byteValue << 8);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = (short)(value | (short)byteValue);

            return true;
        }

        public static bool Deserialize(ref uint value, Stream stream)
        {
            int byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = (uint)(byteValue << 24);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = value | (uint)(byteValue << 16);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = value | (uint)(byteValue << 8);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = value | (uint)byteValue;

            return true;
        }

        public static bool Deserialize(ref ushort value, Stream stream)
        {
            int byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = (ushort)(byteValue << 8);

            byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            value = (ushort)(value | (ushort)byteValue);

            return true;
        }

        /// <summary>
        /// Unlike the other readers this takes an out parameter and sets value to 0 when the stream
        /// has ended.
        /// </summary>
        public static bool Deserialize(out byte value, Stream stream)
        {
            int byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                value = 0;
                return false;
            }
            value = (byte)byteValue;
            return true;
        }

        public static bool Deserialize(ref PointI value, Stream stream)
        {
            int x = 0;
            int y = 0;
            if (!Deserialize(ref x, stream))
            {
                return false;
            }
            if (!Deserialize(ref y, stream))
            {
                return false;
            }

            value = new PointI(x, y);
            return true;
        }

        /// <summary>
        /// Reads the one-byte length written by Serialize(string), then that many bytes; a length
        /// of 0 gives an empty string. Returns false if the single Read call delivers fewer bytes
        /// than asked for.
        /// </summary>
        public static bool Deserialize(ref string value, Stream stream)
        {
            int byteValue = stream.ReadByte();
            if (byteValue == -1)
            {
                return false;
            }
            byte length = (byte)byteValue;
            byte[] theText = new byte[length];

            var bytesRead = stream.Read(theText, 0, length);
            if (bytesRead != length)
            {
                return false;
            }
            value = Encoding.UTF8.GetString(theText, 0, length);
            return true;
        }

        /// <summary>
        /// The length comes from the caller, not from the stream, and every byte read, zero padding
        /// included, is decoded into the string.
        /// </summary>
        public static bool DeserializeFixedLengthString(ref string value, int length, Stream stream)
        {
            byte[] theText = new byte[length];
            var bytesRead = stream.Read(theText, 0, length);
            if (bytesRead != length)
            {
                return false;
            }
            value = Encoding.UTF8.GetString(theText, 0, length);
            return true;
        }

        /// <summary>
        /// Reads one byte at a time until a zero byte; the zero is consumed but not kept, and if
        /// the stream ends first the method returns false and leaves value unchanged.
        /// </summary>
        public static bool DeserializeNullTerminated(ref string value, Stream stream)
        {
            StringBuilder sb = new StringBuilder();

            byte[] theText = new byte[1];

            do
            {
                if (!Deserialize(out theText[0], stream))
                {
                    return false;
                }

                if (theText[0] != 0)
                {
                    sb.Append(Encoding.UTF8.GetString(theText, 0, 1));
                }

            } while (theText[0] != 0);

            value = sb.ToString();

            return true;
        }

        /// <summary>
        /// Reverses SerializeMoreFlag: each byte adds its low 7 bits 7 positions higher than the
        /// previous one, and a byte without 0x80 ends the number; AC 02 gives 0x2C + (2 &lt;&lt; 7)
        /// = 300.
        /// </summary>
        public static bool DeserializeMoreFlag(ref int value, Stream stream)
        {
            int shift = 0;
            value = 0;
            byte byteIn;
            do
            {
                if (!Deserialize(out byteIn, stream))
                {
                    return false;
                }
                value = value | ((byteIn & 0x7F) << shift);
                shift = shift + 7;
            } while ((byteIn & 0x80) != 0);

            return true;
        }
    }
}
