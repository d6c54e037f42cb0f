/*
 * Encodes a single string either as a short numeric code from a CompressedTextRepository or as raw
 * UTF-8 chunks, and decodes both forms back. Every item starts with a header byte. If bit 7 is
 * set, the item is a code: bits 2–6 hold its low 5 bits, and bits 0–1 count the following bytes,
 * each adding 8 more bits. If bit 7 is clear, the item is a chunk of up to 63 bytes whose length
 * sits in bits 0–5, and bit 6 marks that another chunk follows. Decompress reads a word-count
 * byte, then that many items, and joins them with spaces.
 */
using TaxiTabletUniversal.Shared;
using System;
using System.IO;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Compression
{
    public class CompressedText
    {
        const string EventName = "Protocol";
        private CompressedTextRepository compressedTextRepository;

        public CompressedText(CompressedTextRepository compressedTextRepository)
        {
            this.compressedTextRepository = compressedTextRepository;
        }

        public string Decompress(byte[] data, ref int byteIndex)
        {
            StringBuilder sbText = new StringBuilder();
            // byteIndex is shared with the caller and advances past every byte read; a missing
            // count byte throws.
            if (byteIndex + 1 > data.Length)
            {
                throw new Exception();
            }
            byte wordCount = data[byteIndex++];
            // A space is appended after every word and trimmed at the end, so a count of zero
            // yields an empty string.
            while (wordCount-- > 0)
            {
                sbText.Append(DecompressOne(data, ref byteIndex));
                sbText.Append(" ");
            }

            return sbText.ToString().Trim();
        }

        public static void CompressCode(int code, System.IO.Stream stream)
        {
            // -1 is the not-found result of GetCompressionCode, so it can never be sent as a code.
            if (code == -1)
            {
                throw new InvalidOperationException("Cannot Encode value of -1");
            }
            if (code < 1 << 5)
            {
                byte val = (byte)(128 | (code & 31) << 2);
                stream.WriteByte(val);
                return;
            }
            // Example: code 100 writes 129 | (4 << 2) = 0x91, then 100 >> 5 = 3; DecompressOne
            // reads back 4 | (3 << 5) = 100.
            if (code < 1 << 13)
            {
                byte byte1 = (byte)(129 | (code & 31) << 2);
                byte byte2 = (byte)(((code & (255 << 5)) >> 5) & 255);
                stream.WriteByte(byte1);
                stream.WriteByte(byte2);
                return;
            }
            if (code < 1 << 21)
            {
                byte byte1 = (byte)(130 | (code & 31) << 2);
                byte byte2 = (byte)(((code & (255 << 5)) >> 5) & 255);
                byte byte3 = (byte)(((code & (255 << 13)) >> 13) & 255);
                stream.WriteByte(byte1);
                stream.WriteByte(byte2);
                stream.WriteByte(byte3);
                return;
            }
            // Four bytes carry 5 + 3×8 = 29 bits, which is why this branch is bounded by 1 << 29.
            if (code < 1 << 29)
            {
                byte byte1 = (byte)(131 | (code & 31) << 2);
                byte byte2 = (byte)(((code & (255 << 5)) >> 5) & 255);
                byte byte3 = (byte)(((code & (255 << 13)) >> 13) & 255);
                byte byte4 = (byte)(((code & (255 << 21)) >> 21) & 255);
                stream.WriteByte(byte1);
                stream.WriteByte(byte2);
                stream.WriteByte(byte3);
                stream.WriteByte(byte4);
                return;
            }
        }
        #region Compression
        private static void CompressText(string text, Stream stream)
        {
            // Empty text still writes a single zero header, which decodes as one zero-length
            // chunk.
            if (text.Length == 0)
            {
                stream.WriteByte(0);
                return;
            }
            int textIndex = 0;
            // Break into chunks of at most 63 bytes
            while (textIndex < text.Length)
            {
                int maxLength = text.Length - textIndex;
                string chunk = text.Substring(textIndex, maxLength);
                byte[] chunkBytes = Encoding.UTF8.GetBytes(chunk);
                // The length field has 6 bits, so characters are dropped one at a time until the
                // UTF-8 form fits in 63 bytes; multi-byte characters can make a chunk hold fewer
                // than 63 characters.
                while (chunkBytes.Length > 63)
                {
                    maxLength--;
                    chunk = text.Substring(textIndex, maxLength);
                    chunkBytes = Encoding.UTF8.GetBytes(chunk);
                }
                // Bit 6 marks that more chunks follow: 100 ASCII characters become header 127 with
                // 63 bytes, then header 37 with 37 bytes.
                if (textIndex + chunk.Length < text.Length)
                {
                    stream.WriteByte((byte)(64 | chunkBytes.Length));
                }
                else
                {
                    stream.WriteByte((byte)(chunkBytes.Length));
                }
                stream.Write(chunkBytes, 0, chunkBytes.Length);
                textIndex += chunk.Length;
            }
        }
        public void CompressOne(int cityID, string text, Stream stream)
        {
            // NUL characters are removed and null becomes empty before lookup.
            text = text != null ? text.Replace("\0", "") : "";
            // Find matching string in comp text repo.
            var code = GetCompressionCode(cityID, text);
            // Text with a repository code is sent as that code; anything else falls through to raw
            // chunks.
            if (code != -1)
            {

                CompressCode(code, stream);
                return;
            }
            // If not found, compress the raw string
            CompressText(text, stream);
        }
        public int GetCompressionCode(int cityID, string value)
        {
            var code = -1;
            // Lookup is skipped for a city ID of zero or less; a missing repository is logged as a
            // warning, and an exception is logged and swallowed, so every failure returns -1 and
            // the text is sent raw.
            if (cityID > 0)
            {
                try
                {
                    if (compressedTextRepository != null)
                    {
                        code = compressedTextRepository.GetCompressionCode(value);
                    }
                    else
                    {
                        Logger.LogWarning(
                            EventName,
                            $"Failure to get repository for City {cityID}. String {value} not compressed");
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(
                            EventName,
                            $"Exception thrown when getting repository for {cityID}",
                            ex);
                }
            }

            return code;
        }
        #endregion Compression

        #region Decompression
        public string DecompressOne(byte[] data, ref int byteIndex)
        {
            string value = string.Empty;
            if (byteIndex + 1 > data.Length)
            {
                throw new Exception();
            }
            byte command = data[byteIndex++];
            if ((command & 128) == 128)
            {
                // Mask 124 extracts bits 2–6 as the low 5 bits, and the low two bits give the
                // number of extension bytes (0–3).
                int code = (command & 124) >> 2;
                int count = command & 3;
                int shiftCount = 5;
                while (count-- > 0)
                {
                    if (byteIndex + 1 > data.Length)
                    {
                        throw new Exception();
                    }
                    // Each extension byte is ORed in at bit 5, 13 and then 21, in the same order
                    // Compress wrote them.
                    code |= data[byteIndex++] << shiftCount;
                    shiftCount += 8;
                }
                // A code missing from the repository decodes to an empty string.
                value = compressedTextRepository.GetUncompressedText(code);
            }
            else
            {
                int chunkLength = command & 63;
                if (byteIndex + chunkLength > data.Length)
                {
                    throw new Exception();
                }
                // Chunks are appended until a header without bit 6 is read; each header's low 6
                // bits give its byte count.
                while (true)
                {
                    chunkLength = command & 63;
                    value += Encoding.UTF8.GetString(data, byteIndex, chunkLength);
                    byteIndex += chunkLength;
                    if ((command & 64) == 0)
                    {
                        break;
                    }
                    command = data[byteIndex++];
                }
            }
            return value;
        }
        #endregion Decompression    
    }
}
