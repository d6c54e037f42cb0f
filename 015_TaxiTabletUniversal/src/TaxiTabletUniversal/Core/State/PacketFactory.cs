/*
 * Creates and prepares outgoing protocol payloads through one shared instance, giving packets that
 * implement either capability interface a compression provider or the unscaled MIF setting from
 * current configuration.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.State
{
    public class PacketFactory
    {
        public static PacketFactory Instance { get; } = new PacketFactory();

        private PacketFactory() { }

        public T CreatePacket<T>() where T: new()
        {
            T packet = new T();

            return this.PreparePacket(packet);
        }

        public T PreparePacket<T>(T value)
        {
            if(value is IRequiresCompressionProvider requiresCompressionProvider)
            {
                // A new provider is built for each packet from the compression codes current at
                // that moment.
                requiresCompressionProvider.SetCompressionProvider(new StandardTextCompressionProvider(AppState.ConfigModules.CompressionCodes));
            }

            if (value is IRequiresAllowUnScaledMIF requiresAllowUnscaledMif)
            {
                requiresAllowUnscaledMif.SetAllowUnScaledMIF(AppState.ConfigModules.AllowUnscaledMIF);
            }

            return value;
        }
    }
}
