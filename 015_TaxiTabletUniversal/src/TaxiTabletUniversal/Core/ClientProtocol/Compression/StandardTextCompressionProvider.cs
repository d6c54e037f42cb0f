/*
 * Implements ITextCompressionProvider with the same item format as CompressedText: each item is
 * either a dictionary code or raw UTF-8 chunks, and multi-word text is a word-count byte followed
 * by one item per word. Compress normalizes spaces and always writes words as raw chunks, while
 * Decompress accepts either form for each word. CompressOne hands the work to a new
 * CompressedText, so repository lookup and logging happen there; DecompressOne decodes here and
 * returns empty or partial results instead of throwing on short input. The address methods let a
 * CompressedAddress serialize itself through this provider.
 */
using System;
using System.IO;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Compression
{
    public class StandardTextCompressionProvider : ITextCompressionProvider
    {
        /// <summary>
        /// When this is null, DecompressOne returns an empty string for every code.
        /// </summary>
        public CompressedTextRepository compressedTextRepository { get; set; } = default;

        public StandardTextCompressionProvider(CompressedTextRepository compressedTextRepository)
        {
            this.compressedTextRepository = compressedTextRepository;
        }
        public void Compress(int cityID, string text, Stream outputStream)
        {
            text = text.Trim();
            // Runs of spaces collapse to one, so "  MAIN   STREET " becomes two words: a count of
            // 2, then headers 4 and 6, each followed by its bytes.
            while (text.Contains("  "))
            {
                text = text.Replace("  ", " ");
            }
            // Blank text writes only a zero count byte.
            var words = text.Length == 0 ? Array.Empty<string>() : text.Split(' ');
            byte wordCount = (byte)words.Length;

            outputStream.WriteByte(wordCount);
            foreach (var word in words)
            {
                CompressText(word, outputStream);
            }
        }

        public string Decompress(int cityID, byte[] data, ref int byteIndex)
        {
            StringBuilder sbText = new StringBuilder();
            // Unlike DecompressOne, a missing count byte throws here.
            if (byteIndex + 1 > data.Length)
            {
                throw new Exception();
            }
            byte wordCount = data[byteIndex++];
            while (wordCount-- > 0)
            {
                sbText.Append(DecompressOne(cityID, data, ref byteIndex));
                sbText.Append(" ");
            }

            return sbText.ToString().Trim();

        }

        public void CompressOne(int cityID, string text, Stream stream)
        {
            var cmpTextEngine = new CompressedText(compressedTextRepository);
            cmpTextEngine.CompressOne(cityID, text, stream);
        }

        public string DecompressOne(int cityID, byte[] data, ref int byteIndex)
        {
            string value = string.Empty;
            // With no byte left, the result is an empty string and byteIndex is unchanged.
            if (byteIndex + 1 <= data.Length)
            {
                byte command = data[byteIndex++];
                if ((command & 128) == 128)
                {
                    int code = (command & 124) >> 2;
                    int count = command & 3;
                    int shiftCount = 5;
                    while (count-- > 0)
                    {
                        // Extension bytes past the end are skipped, which leaves only the bits
                        // read so far in the code.
                        if (byteIndex + 1 <= data.Length)
                        {
                            code |= data[byteIndex++] << shiftCount;
                            shiftCount += 8;
                        }
                    }

                    if (compressedTextRepository != null)
                    {
                        value = compressedTextRepository.GetUncompressedText(code);
                    }
                }
                else
                {
                    int chunkLength = command & 63;
                    // If the first chunk would run past the end, the result is empty and byteIndex
                    // stays just after the header.
                    if (byteIndex + chunkLength <= data.Length)
                    {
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
                }
            }
            return value;
        }

        #region Compression

        private void CompressCode(int code, Stream stream)
        {
            if (code == -1)
            {
                throw new InvalidOperationException("Cannot Encode value of -1");
            }
            if (code < 1 << 5)
            {
                byte val = (byte)(128 | (code & 31) << 2);
                stream.WriteByte(val);
            }
            else if (code < 1 << 13)
            {
                byte byte1 = (byte)(129 | (code & 31) << 2);
                byte byte2 = (byte)(((code & (255 << 5)) >> 5) & 255);
                stream.WriteByte(byte1);
                stream.WriteByte(byte2);
            }
            else if (code < 1 << 21)
            {
                byte byte1 = (byte)(130 | (code & 31) << 2);
                byte byte2 = (byte)(((code & (255 << 5)) >> 5) & 255);
                byte byte3 = (byte)(((code & (255 << 13)) >> 13) & 255);
                stream.WriteByte(byte1);
                stream.WriteByte(byte2);
                stream.WriteByte(byte3);
            }
            else if (code < 1 << 29)
            {
                byte byte1 = (byte)(131 | (code & 31) << 2);
                byte byte2 = (byte)(((code & (255 << 5)) >> 5) & 255);
                byte byte3 = (byte)(((code & (255 << 13)) >> 13) & 255);
                byte byte4 = (byte)(((code & (255 << 21)) >> 21) & 255);
                stream.WriteByte(byte1);
                stream.WriteByte(byte2);
                stream.WriteByte(byte3);
                stream.WriteByte(byte4);
            }
        }

        /// <summary>
        /// Null or empty text writes no bytes at all; Compress never passes an empty word, because
        /// it splits already-normalized text.
        /// </summary>
        private void CompressText(string? text, Stream stream)
        {
            if (text != null)
            {
                int textIndex = 0;
                // Break into chunks of at most 63 bytes
                while (textIndex < text.Length)
                {
                    int maxLength = text.Length - textIndex;
                    string chunk = text.Substring(textIndex, maxLength);
                    byte[] chunkBytes = Encoding.UTF8.GetBytes(chunk);
                    while (chunkBytes.Length > 63)
                    {
                        maxLength--;
                        chunk = text.Substring(textIndex, maxLength);
                        chunkBytes = Encoding.UTF8.GetBytes(chunk);
                    }
                    if (textIndex + chunk.Length < text.Length)
                    {
                        stream.WriteByte((byte)(64 | chunkBytes.Length));
                    }
                    else
                    {
                        stream.WriteByte((byte)chunkBytes.Length);
                    }
                    stream.Write(chunkBytes, 0, chunkBytes.Length);
                    textIndex += chunk.Length;
                }
            }
        }
        #endregion Compression

        #region Compressed Address
        /// <summary>
        /// Writes under the given city, which the address then keeps as its CityID.
        /// </summary>
        public void CompressAddress(CompressedAddress address, int cityID, Stream stream)
        {
            address.Compress(this, cityID, stream);
        }
        /// <summary>
        /// Decodes using this provider's repository rather than the one held by the address.
        /// </summary>
        public void DecompressAddress(CompressedAddress address, byte[] sourceBytes, ref int byteIndex)
        {
            address.Decompress(this, sourceBytes, ref byteIndex);
        }
        #endregion
    }
}
