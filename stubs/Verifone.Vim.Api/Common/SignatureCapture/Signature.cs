// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
namespace Verifone.Vim.Api.Common.SignatureCapture
{
    /// <summary>
    /// Builder setters fill one held Signature; Build returns that same instance.
    /// </summary>
    public class Signature
    {
        public ImageFormatType ImageFormat { get; private set; }
        public byte[] ImageData { get; private set; }
        public bool Verified { get; private set; }

        public class Builder
        {
            private readonly Signature _signature = new Signature();
            public Builder ImageFormat(ImageFormatType format) { _signature.ImageFormat = format; return this; }
            public Builder ImageData(byte[] data) { _signature.ImageData = data; return this; }
            public Builder Verified(bool verified) { _signature.Verified = verified; return this; }
            public Signature Build() => _signature;
        }
    }
}
