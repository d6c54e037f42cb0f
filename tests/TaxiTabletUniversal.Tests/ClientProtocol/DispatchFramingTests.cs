/*
 * Builds frames the way the base sends them and reads them back through GPRSPacket, an optional
 * AESCypher and OutboundPacket, then through payload types such as JobData and LogonResponse.
 * Outbound writes the header bytes, and GPRSPacket wraps them with a start-of-header, a sequence
 * number and a vehicle id. Receive undoes the layers in the order a vehicle must: frame first,
 * decryption only when the frame is marked secure, then the outbound header. The AppState
 * collection keeps these tests from running in parallel with other tests that share app state.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Tests.ClientProtocol;

// The base-to-vehicle path of DispatchUdpAPI: GPRS frame, optional AES, outbound header, payload.
[Collection("AppState")]
public class DispatchFramingTests
{
    // An outbound packet as the base writes it: type, vehicle id, control word (sequence in bits 3-6), payload.
    static byte[] Outbound(MessageType type, int control, byte[] payload) =>
        [(byte)type, 0, 220, (byte)(control >> 8), (byte)control, .. payload];

    /// <summary>
    /// Each layer is asserted separately, so a failure points at the layer that refused the bytes.
    /// aes is dereferenced only when the frame carries SECURE, so null is acceptable for plain
    /// frames.
    /// </summary>
    static OutboundPacket Receive(byte[] frame, AESCypher? aes = null)
    {
        var gprs = new GPRSPacket();
        Assert.True(gprs.TryParse(frame));
        var outbound = PacketFactory.Instance.CreatePacket<OutboundPacket>();
        Assert.True(outbound.TryParse(gprs.IsSecure ? aes!.Decrypt(gprs.Payload) : gprs.Payload));
        return outbound;
    }

    /// <summary>
    /// Serialises a job with one pickup and one destination through JobData's own writer, so the
    /// tests check the reader against what the writer produces.
    /// </summary>
    static byte[] TwoLegJob()
    {
        var sent = new JobData();
        sent.JobPacket.JobIndex = 0x0102;
        sent.JobPacket.JobNumber = 98765;
        sent.JobPacket.JobLocations.Enqueue(new JobLocation(sent, 0) { IsPickup = true, CustomerName = "Ann Lee", Name = "Terminal 1", PhoneNumber = "0400 111", NumberOfPassengers = 2 });
        sent.JobPacket.JobLocations.Enqueue(new JobLocation(sent, 1) { IsDestination = true, Remarks = "Gate 4, rear door" });
        return sent.JobPacketData;
    }

    [Fact]
    public void Job_packet_with_two_legs_is_read_from_its_frame()
    {
        // 5 << 3 is 40, which puts sequence 5 in bits 3-6 of the control word; the control word is
        // written as bytes 0x00 0x28 and read back as SequenceNumber 5.
        var frame = new GPRSPacket(GPRSPacket.StartOfHeader.SOH2, 7, 0, Outbound(MessageType.JOB_PACKET, 5 << 3, TwoLegJob())).ToBytes();

        var outbound = Receive(frame);
        var job = new JobData(outbound.Payload, 12);

        Assert.Equal((MessageType.JOB_PACKET, 220, 5), (outbound.MessageType, outbound.VehicleId, outbound.SequenceNumber));
        Assert.Equal((ushort)0x0102, job.JobIndex);
        Assert.Equal(98765UL, job.JobPacket.JobNumber);
        Assert.Equal(2, job.JobPacket.JobLocations.Count);
        Assert.Equal(("Ann Lee", "Terminal 1", "0400 111", 2), (job.FirstPickupLocation.CustomerName, job.FirstPickupLocation.Name, job.FirstPickupLocation.PhoneNumber, job.FirstPickupLocation.NumberOfPassengers));
        var destination = job.JobPacket.JobLocations.Last();
        Assert.True(destination.IsDestination && destination.IsLastLocation);
        // The leg created with index 1 reads back as "2", so JobLegNumber is a one-based number
        // held as text.
        Assert.Equal(("Gate 4, rear door", "2"), (destination.Remarks, destination.JobLegNumber));
    }

    [Fact]
    public void Job_update_cut_short_in_its_pickup_location_leaves_the_job_as_it_was()
    {
        var job = new JobData(TwoLegJob(), 12);
        // Keeping only the first four bytes cuts the job short; the update leaves the earlier
        // index and both legs in place rather than applying part of the data.
        job.UpdateJobPacket(TwoLegJob()[..4]);
        Assert.Equal((ushort)0x0102, job.JobIndex);
        Assert.Equal(2, job.JobPacket.JobLocations.Count);
    }

    [Fact]
    public void Secure_frame_carries_the_vehicle_id_and_opens_only_with_the_session_keys()
    {
        var (iv, key) = AESCypher.GenerateNewKeys(AESKeySize.Bits256);
        var aes = new AESCypher(AESKeySize.Bits256, key, iv);
        var payload = Outbound(MessageType.LOGON_CONFIRM, 0, new LogonResponse { Result = LogonResponse.LogonResponseType.LogonSuccessful, CarNumber = "T9" }.ToByte());
        // SECURE is ORed onto SOH2, and only the outbound bytes are encrypted. The frame header,
        // with sequence 9 and vehicle id 220, stays in the clear, which is why the vehicle id can
        // be read below without a key.
        var frame = new GPRSPacket(GPRSPacket.StartOfHeader.SOH2 | GPRSPacket.StartOfHeader.SECURE, 9, 220, aes.Encrypt(payload)).ToBytes();

        var outbound = Receive(frame, aes);
        var logon = PacketFactory.Instance.CreatePacket<LogonResponse>();
        logon.Parse(outbound.Payload);

        Assert.Equal(MessageType.LOGON_CONFIRM, outbound.MessageType);
        Assert.True(logon.IsLogonSuccessful);
        Assert.Equal("T9", logon.CarNumber);
        var gprs = new GPRSPacket();
        gprs.TryParse(frame);
        Assert.Equal((true, 220), (gprs.IsSecure, gprs.VehicleId));
        var (otherIv, otherKey) = AESCypher.GenerateNewKeys(AESKeySize.Bits256);
        // The test expects Decrypt with a key and IV from a second GenerateNewKeys call to throw,
        // not to return other bytes.
        Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => new AESCypher(AESKeySize.Bits256, otherKey, otherIv).Decrypt(gprs.Payload));
    }

    [Fact]
    public void Outbound_header_reads_broadcast_and_setup_fields_and_refuses_short_ones()
    {
        var broadcast = new OutboundPacket();
        // With control word 0x8000 the header carries two more bytes, 0x00 0x06, read as fleet
        // pattern 6, so only the final 42 is payload.
        Assert.True(broadcast.TryParse([0xEE, 0xFF, 0xFF, 0x80, 0x00, 0x00, 0x06, 42]));
        Assert.Equal(((MessageType)0xEE, true, 6), (broadcast.MessageType, broadcast.IsBroadcast, broadcast.FleetPattern));
        Assert.Equal([42], broadcast.Payload);

        var setup = new OutboundPacket();
        // Control word 0x4000 makes a zero-terminated car number follow the header; "T9" ends at
        // the 0, and the 1 after it is payload.
        Assert.True(setup.TryParse([(byte)MessageType.LOGON_CONFIRM, 0, 0, 0x40, 0x00, (byte)'T', (byte)'9', 0, 1]));
        Assert.Equal("T9", setup.CarNumber);
        Assert.Equal([1], setup.Payload);

        // Four bytes stop inside the two-byte control word.
        Assert.False(new OutboundPacket().TryParse([0xA0, 0, 1, 0]));
        // Control word 0x8000 is followed by only one of the two fleet-pattern bytes.
        Assert.False(new OutboundPacket().TryParse([0xA0, 0, 1, 0x80, 0, 6]));
        // Control word 0x4000 is followed by a car number with no terminator.
        Assert.False(new OutboundPacket().TryParse([0xA0, 0, 1, 0x40, 0, (byte)'T']));
    }

    [Fact]
    public void Inbound_packet_in_its_frame_is_read_back_as_the_base_reads_it()
    {
        // The MIF position includes the negative coordinate -567, so the round trip also covers
        // signed values in the inbound header.
        var sent = PacketFactory.Instance.PreparePacket(new InboundPacket([7, 8, 9])
        {
            MessageType = MessageType.JOB_ACCEPT, SequenceNumber = 9, VehicleId = 220, VehicleStatus = 0x0102, AreaNumber = 3,
            Mif = new MIF(1234, -567, 12, 90, true, new PointF(0, 0), new PointI(100, 100), MIFAccuracy.AccurateMIF),
        });
        var gprs = new GPRSPacket();
        Assert.True(gprs.TryParse(new GPRSPacket(GPRSPacket.StartOfHeader.SOH2, 3, 220, sent.ToByte()).ToBytes()));

        var received = new InboundPacket();
        received.Parse(gprs.Payload);

        Assert.Equal((MessageType.JOB_ACCEPT, 9, 0, 220), (received.MessageType, received.SequenceNumber, received.RetryNumber, received.VehicleId));
        Assert.Equal((1234, -567), (received.Mif.X, received.Mif.Y));
        Assert.Equal((0x0102, 3), (received.VehicleStatus, received.AreaNumber));
        Assert.Equal([7, 8, 9], received.Payload);
    }

    [Fact]
    public void Ack_frame_carries_only_the_sequence_it_acknowledges()
    {
        var ack = new GPRSPacket();
        // An ack frame built from a sequence number alone parses back with that number, is marked
        // as an ack, asks for no ack in return and has an empty payload.
        Assert.True(ack.TryParse(GPRSPacket.CreateAckPacket(0x1234).ToBytes()));
        Assert.Equal((true, false, (ushort)0x1234), (ack.IsAckPacket, ack.RequiresAck, ack.GprsSequenceNumber));
        Assert.Empty(ack.Payload);
    }
}
