using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Configuration;

[Collection("AppState")]
public class ConfigSetTests
{
    // A compression code file: one code, 40 = "Airport".
    static readonly byte[] Module = [0, 0, 0, 1, 0, 0, 0, 40, 7, .. "Airport"u8];

    // The CONFIG_SET payloads the base sends for the module, six data bytes each; the first holds checksum and version.
    static List<byte[]> Packets()
    {
        var packets = new List<byte[]>();
        int offset = 0, total = (Module.Length + 5) / 6;
        for (int n = 1; n <= total; n++)
        {
            var packet = new ConfigResponse(6) { ModuleType = VehicleModuleType.CompressionCodeFile, PacketNumber = n, TotalPacketCount = total };
            if (n == 1) { packet.CheckSum = (short)Module.Sum(b => b); packet.VersionNumber = 12; }
            packet.DataCopy(Module, ref offset, Module.Length - offset);
            packets.Add(packet.ToByte());
        }
        return packets;
    }

    static ConfigSet Receive(IEnumerable<byte[]> packets)
    {
        var set = new ConfigSet();
        foreach (var bytes in packets)
        {
            var packet = new ConfigResponse();
            packet.Parse(bytes);
            set.AddConfigPacket(packet);
        }
        return set;
    }

    [Fact]
    public void Module_sent_in_packets_out_of_order_is_assembled_with_its_version()
    {
        var set = Receive(Enumerable.Reverse(Packets()));

        Assert.Equal(3, set.PacketCount);
        Assert.True(set.AssembleConfigPackets());
        Assert.Equal((VehicleModuleType.CompressionCodeFile, 12u), (set.ModuleType, set.VersionNumber));
        Assert.Equal("Airport", new CompressedTextRepository(set.SourceBytes).GetUncompressedText(40));
    }

    [Fact]
    public void Assembly_refuses_a_corrupted_packet_or_a_missing_first_packet()
    {
        var packets = Packets();
        packets[2][^1] ^= 0x20;
        Assert.False(Receive(packets).AssembleConfigPackets());
        Assert.False(Receive(Packets().Skip(1)).AssembleConfigPackets());
    }
}
