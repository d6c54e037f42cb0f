namespace TaxiTabletUniversal.Core.ClientProtocol.Compression
{
    /// <summary>
    /// For messages that require a compress text provider.
    /// </summary>
    public interface IRequiresCompressionProvider
    {
        /// <summary>
        /// Set the compression provider.
        /// </summary>
        /// <param name="compressionProvider"></param>
        void SetCompressionProvider(ITextCompressionProvider compressionProvider);
    }
}
