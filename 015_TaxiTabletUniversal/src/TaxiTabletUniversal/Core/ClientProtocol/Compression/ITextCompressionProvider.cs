using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Compression
{
    /// <summary>
    /// Compression is done per city. Text must be decompressed with the same cityID that was used
    /// to compress it, or the lookup tables will not match.
    /// </summary>
    public interface ITextCompressionProvider
    {
        /// <summary>
        /// Repository of all compressed text for all cities indexed by the city.
        /// </summary>
        CompressedTextRepository compressedTextRepository { get; set; }

        /// <summary>
        /// Compress the supplied text holding information about the text for the supplied city.
        /// </summary>
        /// <param name="cityID">The unique id of the city defining the compression options that are to be used when comprsssing the text.</param>
        /// <param name="text">The text to be compressed.</param>
        /// <param name="outputStream">The stream to place the compressed output in.</param>
        void Compress(int cityID, string text, Stream outputStream);

        /// <summary>
        /// Decompress the cached text indicated by the data in the buffer starting at position byteIndex for the city indicated by the unique cityID.
        /// </summary>
        /// <param name="cityID">The unique id of the city as used when compressing the text.</param>
        /// <param name="sourceBytes">The compressed text to be decompressed.</param>
        /// <param name="byteIndex">The position in the sourceBytes array to commence decompression.  The byteIndex will be updated to the next available position in the source buffer that contains data.</param>
        /// <returns>The decompressed text.</returns>
        string Decompress(int cityID, byte[] sourceBytes, ref int byteIndex);

        /// <summary>
        /// For single byte of length, terminated combinations only.
        /// </summary>
        /// <param name="cityID">The unique id of the city.</param>
        /// <param name="text">To text.</param>
        /// <param name="stream">The output stream.</param>
        void CompressOne(int cityID, string text, Stream stream);

        /// <summary>
        /// For single byte of length, terminated combinations only.
        /// </summary>
        /// <param name="cityID">The unique id of the city.</param>
        /// <param name="sourceBytes">The array holding the data to be decompressed.</param>
        /// <param name="byteIndex">The position in the sourceBytes array to decompress from.</param>
        /// <returns>The decompressed string.</returns>
        string DecompressOne(int cityID, byte[] sourceBytes, ref int byteIndex);
    }
}
