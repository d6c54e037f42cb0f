/*
 * Contract for configuration packets that fill themselves in from raw received bytes.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public interface IConfigPacket
    {
        void Parse(byte[] bytes);
    }
}
