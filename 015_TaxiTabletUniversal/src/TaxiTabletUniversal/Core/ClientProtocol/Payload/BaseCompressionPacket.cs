/*
 * Base for packets that carry compressed text or addresses, holding one text compression provider
 * that every compress and decompress method hands its work to. By default the provider is built
 * from the configured compression codes, or it is built from a given repository; it can later be
 * swapped through the IRequiresCompressionProvider interface. The address methods let the address
 * object drive the provider itself.
 */
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public abstract class BaseCompressionPacket : BasePacket, IRequiresCompressionProvider
    {
        protected ITextCompressionProvider CompressionProvider { get; private set; }

        public BaseCompressionPacket()
        {
            this.CompressionProvider = new StandardTextCompressionProvider(AppState.ConfigModules.CompressionCodes);
        }

        public BaseCompressionPacket(CompressedTextRepository compressedTextRepository)
        {
            this.CompressionProvider = new StandardTextCompressionProvider(compressedTextRepository);
        }    

        public void CompressText(int cityID, string text, Stream stream)
        {
            CompressionProvider.Compress(cityID, text, stream);
        }

        public string DecompressText(int cityID, byte[] sourceBytes, ref int byteIndex)
        {
            return CompressionProvider.Decompress(cityID, sourceBytes, ref byteIndex);
        }

        public void CompressAddress(CompressedAddress address, int cityID, Stream stream)
        {
            address.Compress(CompressionProvider, cityID, stream);
        }

        public void DecompressAddress(CompressedAddress address, byte[] sourceBytes, ref int byteIndex)
        {
            address.Decompress(CompressionProvider, sourceBytes, ref byteIndex);
        }

        /// <summary>
        /// Explicit implementation, so the provider can be replaced only through an
        /// IRequiresCompressionProvider reference.
        /// </summary>
        void IRequiresCompressionProvider.SetCompressionProvider(ITextCompressionProvider compressionProvider)
        {
            this.CompressionProvider = compressionProvider;
        }
    }
}
