/*
 * Packs a DateTime into four big-endian bytes using one of two layouts, and reads them back. The
 * default layout keeps minutes plus a 4-bit custom value and stores the year as an offset from
 * 2000. The WithSeconds layout drops the custom value, keeps seconds and stores the year from
 * 2020. The byte-array overloads wrap the data from byteIndex onward in a MemoryStream, then
 * advance byteIndex by the stream's position, even when decoding throws.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Compression
{
    public static class DateTimeEncoder
    {
        public static DateTime Decompress(Byte[] data, ref int byteIndex)
        {
            // The stream starts at byteIndex, so its Position equals the number of bytes consumed.
            using (var stream = new MemoryStream(data, byteIndex, data.Length - byteIndex))
            {
                try
                {
                    return Decompress(stream);
                }
                finally
                {
                    byteIndex += (int) stream.Position;
                }
            }
        }

        public static DateTime Decompress(byte[] data, ref int byteIndex, ref int custom)
        {
            using (var stream = new MemoryStream(data, byteIndex, data.Length - byteIndex))
            {
                try
                {
                    return Decompress(stream, ref custom);
                }
                finally
                {
                    byteIndex += (int) stream.Position;
                }
            }
        }

        public static DateTime Decompress(Stream stream)
        {
            var custom = 0;
            return Decompress(stream, ref custom);
        }

        public static DateTime Decompress(Stream stream, ref int custom)
        {
            UInt32 code = 0;
            code |= ((UInt32) stream.ReadByte()) << 24;
            code |= ((UInt32) stream.ReadByte()) << 16;
            code |= ((UInt32) stream.ReadByte()) << 8;
            code |= ((UInt32) stream.ReadByte());

            // Fields are pulled out in bit order and passed to the constructor by position: bits
            // 24–31 are the year offset, 20–23 the month minus one, 15–19 the day minus one, 10–14
            // the hour, 4–9 the minute, and 0–3 the custom value.
            short day = (short) ((code & 0xFF000000UL) >> 24);
            short month = (short) ((code & 0x00F00000UL) >> 20);
            short hour = (short) ((code & 0x000F8000UL) >> 15);
            short min = (short) ((code & 0x00007C00UL) >> 10);
            short year = (short) ((code & 0x000003F0UL) >> 4);
            custom = (int) (code & 0x0000000F);

            // Example: bytes 18 27 39 E0 give 24, 2, 14, 14, 30 and custom 0, which is 2024-03-15
            // 14:30:00.
            return new DateTime(day + 2000, month + 1, hour + 1, min, year, 0);
        }

        public static byte[] Compress(DateTime dateTime)
        {
            using (var stream = new MemoryStream())
            {
                Compress(dateTime, stream);
                return stream.ToArray();
            }
        }

        public static void Compress(DateTime dateTime, Stream stream)
        {
            Compress(dateTime, 0, stream);
        }

        /// <summary>
        /// The year offset takes 8 bits (2000–2255) and custom is masked to 4 bits; seconds are not
        /// stored. For example, 2024-03-15 14:30 encodes as 0x182739E0.
        /// </summary>
        public static void Compress(DateTime dateTime, int custom, Stream stream)
        {
            var code = 0;
            code |= ((int) (dateTime.Year - 2000)) << 24;
            code |= ((int) (dateTime.Month - 1)) << 20;
            code |= ((int) (dateTime.Day - 1)) << 15;
            code |= ((int) dateTime.Hour) << 10;
            code |= ((int) dateTime.Minute) << 4;
            code |= ((int) custom) & 0xF;

            stream.WriteByte((byte) (code >> 24));
            stream.WriteByte((byte) (code >> 16));
            stream.WriteByte((byte) (code >> 8));
            stream.WriteByte((byte) code);
        }

        public static void CompressWithSeconds(DateTime dateTime, Stream stream)
        {
            var code = 0;
            // Bits 26–31 hold the year from 2020 (2020–2083), 22–25 the month minus one, 17–21 the
            // day minus one, 12–16 the hour, 6–11 the minute and 0–5 the second.
            code |= ((int) (dateTime.Year - 2020)) << 26;
            code |= ((int) (dateTime.Month - 1)) << 22;
            code |= ((int) (dateTime.Day - 1)) << 17;
            code |= ((int) dateTime.Hour) << 12;
            code |= ((int) dateTime.Minute) << 6;
            code |= ((int) dateTime.Second);

            stream.WriteByte((byte) (code >> 24));
            stream.WriteByte((byte) (code >> 16));
            stream.WriteByte((byte) (code >> 8));
            stream.WriteByte((byte) code);
        }

        public static DateTime DecompressWithSeconds(Stream stream)
        {
            int code = (int) stream.ReadByte() << 24 | (int) stream.ReadByte() << 16 | (int) stream.ReadByte() << 8 | (int)stream.ReadByte()<<0;

            // The unsigned shift >>> stops a set top bit, which appears for year offsets of 32 or
            // more, from sign-extending into the year.
            short year = (short) ((code & unchecked((int) 0xFC000000)) >>> 26);
            short month = (short) ((code & 0x03C00000) >> 22);
            short day = (short) ((code & 0x003E0000) >> 17);
            short hour = (short) ((code & 0x0001F000) >> 12);
            short min = (short) ((code & 0x00000FC0) >> 6);
            short sec = (short) ((code & 0x0000003F) >> 0);

            return new DateTime(year + 2020, month + 1, day + 1, hour, min, sec);
        }
        
        public static DateTime DecompressWithSeconds(Byte[] data, ref int byteIndex)
        {
            using (var stream = new MemoryStream(data, byteIndex, data.Length - byteIndex))
            {
                try
                {
                    return DecompressWithSeconds(stream);
                }
                finally
                {
                    byteIndex += (int)stream.Position;
                }
            }
        }
    }
}
