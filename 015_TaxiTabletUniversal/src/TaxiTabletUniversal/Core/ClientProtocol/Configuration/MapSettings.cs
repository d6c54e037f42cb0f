using System.Buffers.Binary;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// The map settings module (VehicleModuleType.MapSettings): the reference point map positions
    /// are counted from and the multipliers that scale them (see MIF), as the secure storage keeps
    /// them:
    ///   reference longitude   big-endian 32-bit float, degrees (RefLatLon.X)
    ///   reference latitude    big-endian 32-bit float, degrees (RefLatLon.Y)
    ///   longitude multiplier  big-endian 32-bit integer (MultLatLon.X)
    ///   latitude multiplier   big-endian 32-bit integer (MultLatLon.Y)
    /// </summary>
    public class MapSettings : IConfigPacket
    {
        public PointF RefLatLon { get; private set; }
        public PointI MultLatLon { get; private set; }

        public MapSettings() { }
        public MapSettings(byte[] data) { Parse(data); }

        public void Parse(byte[] data)
        {
            RefLatLon = new PointF(BinaryPrimitives.ReadSingleBigEndian(data.AsSpan(0)), BinaryPrimitives.ReadSingleBigEndian(data.AsSpan(4)));
            MultLatLon = new PointI(BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(8)), BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(12)));
        }
    }
}
