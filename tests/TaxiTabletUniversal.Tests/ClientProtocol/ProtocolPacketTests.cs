/*
 * Round-trip tests for client protocol packets: each builds a packet, writes it to bytes and
 * parses those bytes into a fresh instance, so the writer and the reader are checked against each
 * other rather than against a fixed byte layout. Further tests cover text cut short, the GPRS
 * frame's refusal of damaged or truncated input, three-byte integer reads through a small
 * ByteConverter subclass, and point-in-polygon checks.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Tests.ClientProtocol;

public class ProtocolPacketTests
{
    [Fact]
    public void Plot_request_read_back_from_its_bytes_keeps_area_and_each_flag()
    {
        // Both bytes of the area number are non-zero and only two of the four flags are set, so a
        // swapped byte order or two flags sharing a bit would fail the asserts below.
        var sent = new PlotRequest { AreaNumber = 0x0123, RankPlot = true, WideOnApproach = true };

        var received = new PlotRequest();
        received.Parse(sent.ToByte());

        Assert.Equal(0x0123, received.AreaNumber);
        Assert.True(received.RankPlot);
        Assert.True(received.WideOnApproach);
        Assert.False(received.PlottedOnApproach);
        Assert.False(received.WidePlot);
    }

    [Fact]
    public void Logon_confirm_read_from_the_bytes_the_base_side_writes()
    {
        var sent = new LogonResponse
        {
            Result = LogonResponse.LogonResponseType.LogonSuccessful,
            VehicleID = 220,
            CarNumber = "T123",
            DriverName = "Alice",
            DriverSettings = "lang=fr",
            Control2FlagPresent = true,
            MobileSessionToken = "tok-42",
            DriverFirstName = "Alice",
            DriverLastName = "Ng",
        };

        var received = new LogonResponse();
        received.Parse(sent.ToByte());

        Assert.True(received.IsLogonSuccessful);
        Assert.Equal(220, received.VehicleID);
        Assert.Equal("T123", received.CarNumber);
        Assert.Equal("Alice", received.DriverName);
        Assert.Equal("lang=fr", received.DriverSettings);
        Assert.Equal("tok-42", received.MobileSessionToken);
        Assert.Equal("Ng", received.DriverLastName);
    }

    [Fact]
    public void Logoff_request_carries_driver_settings_and_reason_as_terminated_text()
    {
        var sent = new LogoffRequest { Jobs = 7, DriverSettings = "lang=fr;vol=3", Reason = "End of shift ✓" };
        byte[] bytes = sent.ToByte();

        var received = new LogoffRequest();
        received.Parse(bytes);

        Assert.Equal(7, received.Jobs);
        Assert.Equal("lang=fr;vol=3", received.DriverSettings);
        Assert.Equal("End of shift ✓", received.Reason);
        // The non-ASCII tick must survive the round trip, and the last byte written is a zero
        // terminator after the reason.
        Assert.Equal(0, bytes[^1]);
    }

    [Fact]
    public void Text_cut_short_at_the_end_of_a_packet_is_read_to_the_end()
    {
        byte[] bytes = new LogoffRequest { Reason = "Breakdown" }.ToByte();

        var received = new LogoffRequest();
        // Dropping three bytes removes the terminator and the final 'w' and 'n', so the reader
        // must stop at the end of the data and keep the 'Breakdo' it has.
        received.Parse(bytes[..^3]);

        Assert.Equal("Breakdo", received.Reason);
    }

    [Fact]
    public void Meter_off_read_back_keeps_each_itemised_extra_and_toll_and_the_fields_after_them()
    {
        // Two entries per list, then a field after both lists: MeterTripID only reads back if each
        // list's entries were counted and consumed exactly.
        var sent = new MeterOffRequest
        {
            IndexNumber = 12,
            ItemisedExtras = [new ExtraInfo { Name = "Airport", PriceCents = 350 }, new ExtraInfo { Name = "Luggage", PriceCents = 200 }],
            ItemisedTolls = [new TollInfo { Name = "M1", PriceCents = 450 }, new TollInfo { Name = "Tunnel", PriceCents = 620 }],
            MeterTripID = "trip-7",
        };

        var received = new MeterOffRequest();
        received.Parse(sent.ToByte());

        Assert.Equal([("Airport", 350u), ("Luggage", 200u)], received.ItemisedExtras.Select(x => (x.Name, x.PriceCents)));
        Assert.Equal([("M1", 450u), ("Tunnel", 620u)], received.ItemisedTolls.Select(x => (x.Name, x.PriceCents)));
        Assert.Equal("trip-7", received.MeterTripID);
    }

    [Fact]
    public void Gprs_frame_round_trips_and_a_bad_checksum_or_truncated_frame_is_refused()
    {
        var payload = new PlotRequest { AreaNumber = 5 }.ToByte();
        // The payload is a real packet's bytes, and parsing the frame must give back the same
        // sequence number and payload.
        byte[] frame = new GPRSPacket(GPRSPacket.StartOfHeader.SOH2, 0x1f10, 0, payload).ToBytes();

        var parsed = new GPRSPacket();
        Assert.True(parsed.TryParse(frame));
        Assert.Equal(0x1f10, parsed.GprsSequenceNumber);
        Assert.Equal(payload, parsed.Payload);

        var corrupted = (byte[])frame.Clone();
        // Inverting every bit of the last byte must make TryParse return false, as must a frame
        // cut to its first byte.
        corrupted[^1] ^= 0xFF;
        Assert.False(new GPRSPacket().TryParse(corrupted));
        Assert.False(new GPRSPacket().TryParse(frame[..1]));
    }

    // Reads one field at index and gives the value with the index after it.
    sealed class FieldReader : ByteConverter
    {
        public (uint, int) BigEndian3(byte[] data, int index) { Read3ByteBigEndian(data, ref index, out uint value); return (value, index); }
        public (uint, int) LittleEndian3(byte[] data, int index) { Read3ByteLittleEndian(data, ref index, out uint value); return (value, index); }
    }

    [Fact]
    public void Three_byte_big_endian_field_in_the_last_three_bytes_is_read()
    {
        // Index 1 leaves exactly three bytes, 0x12 0x34 0x56, read most significant first as
        // 0x123456, and the returned index 4 equals the array length.
        Assert.Equal((0x123456u, 4), new FieldReader().BigEndian3([0x00, 0x12, 0x34, 0x56], 1));
    }

    [Fact]
    public void Three_byte_little_endian_field_in_the_last_three_bytes_is_read()
    {
        // The same value comes from the bytes in reverse order, least significant first.
        Assert.Equal((0x123456u, 4), new FieldReader().LittleEndian3([0x00, 0x56, 0x34, 0x12], 1));
    }

    [Fact]
    public void Closed_polygon_finds_points_inside_and_outside_a_concave_outline()
    {
        // An L shape: the notch at the top right is outside.
        var polygon = new ClosedPolygon([new(0, 0), new(100, 0), new(100, 50), new(50, 50), new(50, 100), new(0, 100)]);

        Assert.True(polygon.IsInside(new PointI(25, 75)));
        Assert.True(polygon.IsInside(new PointI(75, 25)));
        // (75,75) lies within the bounds but in the notch, so a bounding-box check alone would
        // report it inside; (150,25) is past the bounds altogether.
        Assert.False(polygon.IsInside(new PointI(75, 75)));
        Assert.False(polygon.IsInside(new PointI(150, 25)));
        Assert.Equal(new WorldRect(0, 0, 100, 100), polygon.Bounds);
    }
}
