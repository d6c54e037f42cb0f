/*
 * Binds meter and top-light drivers to a TestLink, feeds it frames built the way the meters send
 * them, and checks the trip fare in AppState's job list and the bytes each driver sends back. The
 * Mitax and Cygnus helpers build frames with the checksums the drivers check. The constructor
 * marks the vehicle as logged on. Dispose clears the driver's jobs, persists the onboard jobs and
 * restores the saved vehicle status, so each test in the AppState collection starts from the same
 * state.
 */
using System.Text;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Tests.Devices;

/// <summary>
/// The serial link a device driver is bound to: what the test feeds goes to the driver's
/// RxHandler, what the driver sends is kept.
/// </summary>
internal sealed class TestLink : ITxRx
{
    public bool IsConnected => true;
    public IOConnectionHandler ConnectionHandler { get; set; }
    public IOErrorHandler ErrorHandler { get; set; }
    public IORxHandler RxHandler { get; set; }
    public List<byte[]> Sent { get; } = new();
    /// <summary>
    /// Adding under a lock on the list keeps concurrent TxBytes calls from corrupting it.
    /// </summary>
    public void TxBytes(byte[] data, byte channel = 0) { lock (Sent) Sent.Add(data); }
    /// <summary>
    /// Each array is delivered as a separate read, so a test can split one frame across reads or
    /// pack several frames into one read. RxHandler must already have been set by binding the
    /// device.
    /// </summary>
    public void Feed(params byte[][] reads) { foreach (var read in reads) RxHandler(this, read, 0); }
    public void Dispose() { }
}

[Collection("AppState")]
public class MeterDriverTests : IDisposable
{
    /// <summary>
    /// Field initialisers run before the constructor body, so the status is saved before the test
    /// changes anything, ready for Dispose to restore it.
    /// </summary>
    private readonly VehicleStatusFlag _status = AppState.Vehicle.VehicleStatus;

    public MeterDriverTests() => AppState.Vehicle.IsLoggedOn = true;

    public void Dispose()
    {
        AppState.Jobs.ClearDriver();
        AppState.Jobs.PersistOnboardJobs();
        AppState.Vehicle.VehicleStatus = _status;
    }

    /// <summary>
    /// Reads the current job's fare; the value is null when AppState has no current job.
    /// </summary>
    private static MeterFares TripFare => AppState.Jobs.TryGetCurrentJob(out var job) ? job.MeterFareData : null;

    /// <summary>A Mitax frame: the text, '*', its rolling checksum in hex, CR.</summary>
    internal static byte[] Mitax(string text)
    {
        // For each byte, the sum is rotated left by one bit within 8 bits and then XORed with the
        // byte. For "A" (0x41): 0x7F rotates to 0xFE, and XOR with 0x41 gives 0xBF, so the frame
        // is "A*BF\r".
        byte sum = 0x7F;
        foreach (var b in Encoding.ASCII.GetBytes(text))
            sum = (byte)(b ^ (sum << 1 | sum >> 7));
        return Encoding.ASCII.GetBytes($"{text}*{sum:X2}\r");
    }

    private static async Task<TestLink> BindAsync(IODevice device)
    {
        var link = new TestLink();
        await device.ConnectActionAsync(link, false);
        return link;
    }

    [Fact]
    public async Task MitaxDropsFramesWithABadChecksumOrCutShortAndJoinsAFrameSplitOverReads()
    {
        using var meter = new MitaxMeter();
        var link = await BindAsync(meter);
        link.Feed(Mitax("MSHR2,1250,37"));

        var badChecksum = Mitax("MSHR2,9999,99");
        // The byte before CR is the last hex digit of the checksum; flipping its low bit makes the
        // checksum wrong.
        badChecksum[^2] ^= 1;
        // Three rejected inputs: a frame with a wrong checksum, a frame with no '*' or checksum,
        // and a one-digit checksum with no text. None of them moves the fare from 1250.
        link.Feed(badChecksum, Encoding.ASCII.GetBytes("MSHR2,9999,99\r"), Encoding.ASCII.GetBytes("*0\r"));
        Assert.Equal(1250m, TripFare.TotalCents);

        var frame = Mitax("MSHR2,1400,45");
        // The frame is split after five bytes and has to be joined across the two reads before its
        // checksum is checked.
        link.Feed(frame[..5], frame[5..]);
        Assert.Equal(1400m, TripFare.TotalCents);
    }

    /// <summary>
    /// A Cygnus enhanced journey frame: SOH STX ML CMD, 24 data bytes led by the reason code,
    /// then the two's complement of 0x55 plus ML, CMD and the data.
    /// </summary>
    internal static byte[] Cygnus(byte reason, int fareCents = 0, short extrasCents = 0)
    {
        var data = new byte[24];
        data[0] = reason;
        // BitConverter uses the machine's byte order, so the fare fills data[1..4] and the extras
        // fill data[5..6].
        BitConverter.GetBytes(fareCents).CopyTo(data, 1);
        BitConverter.GetBytes(extrasCents).CopyTo(data, 5);
        var frame = new byte[] { 0xF1, 0xF2, 26, 0xCA }.Concat(data).ToList();
        // Skip(2) drops SOH and STX, so the sum covers ML, CMD and the data. Negating 0x55 plus
        // that sum gives a checksum byte that makes the whole total 0 modulo 256. For the ack,
        // 0x55 + 0x02 + 0xC6 = 0x11D, whose low byte 0x1D negates to 0xE3.
        frame.Add((byte)-(0x55 + frame.Skip(2).Sum(b => b)));
        return frame.ToArray();
    }

    [Fact]
    public async Task MitaxHiredStatusInTheDecimalFormPutsItsFareDistanceFlagfallAndExtrasInTheTrip()
    {
        using var meter = new MitaxMeter();
        var link = await BindAsync(meter);

        link.Feed(Mitax("MSHR2,3.30,3.7,2.50,E:0.50"));
        Assert.Equal((330m, 3700m, 250m, 50m), (TripFare.TotalCents, TripFare.TotalDistanceMeters, TripFare.FlagFallCents, TripFare.ExtrasCents));
    }

    [Fact]
    public async Task CygnusEngageStartTurnsTheMeterOnAndEngageStopPutsItsFareInTheTrip()
    {
        using var meter = new CygnusMeter();
        var link = await BindAsync(meter);

        // Reason 6 with no fare turns the meter on.
        link.Feed(Cygnus(6));
        Assert.True(AppState.Jobs.IsMeterOn);
        link.Feed(Cygnus(7, 2340, 200));
        Assert.Equal((2340m, 200m), (TripFare.FareCents, TripFare.ExtrasCents));
        // Each frame is acknowledged: SOH STX ML 0xC6 and its checksum.
        Assert.All(link.Sent, ack => Assert.Equal(new byte[] { 0xF1, 0xF2, 0x02, 0xC6, 0xE3 }, ack));
        // Two frames are received and two acknowledgements sent; nothing else is transmitted.
        Assert.Equal(2, link.Sent.Count);
    }

    [Fact]
    public async Task CygnusAnswersAStatusRequestWithTheCommandAheadOfTheStatusData()
    {
        using var meter = new CygnusMeter();
        var link = await BindAsync(meter);

        // The request has no data, so ML 2 covers only the command and the checksum. unchecked is
        // needed because the negative constant cannot be cast to a byte in a checked constant
        // expression.
        link.Feed(new byte[] { 0xF1, 0xF2, 0x02, 0xCE, unchecked((byte)-(0x55 + 0x02 + 0xCE)) });
        // After the acknowledgement: SOH STX ML 0xCE, the status (1: logged on, waiting) and three
        // zero bytes, then the checksum.
        var status = new byte[] { 0xF1, 0xF2, 0x06, 0xCE, 0x01, 0x00, 0x00, 0x00 }.ToList();
        status.Add((byte)-(0x55 + status.Skip(2).Sum(b => b)));
        // The acknowledgement is sent first and the status reply second.
        Assert.Equal(2, link.Sent.Count);
        Assert.Equal(status.ToArray(), link.Sent[1]);
    }

    [Fact]
    public async Task CygnusSkipsNoiseBadChecksumsAndCutShortFramesAndReadsTheFrameAfterThem()
    {
        using var meter = new CygnusMeter();
        var link = await BindAsync(meter);

        var bad = Cygnus(6);
        bad[^1] ^= 1;
        var good = Cygnus(6);
        // None of these changes state: the first frame fails its checksum, the noise has SOH
        // without STX, and the first nine bytes of the good frame stop short of its end.
        link.Feed(bad, new byte[] { 0x00, 0xF1, 0x07 }, good[..9]);
        Assert.False(AppState.Jobs.IsMeterOn);
        Assert.Empty(link.Sent);

        // Only when the whole good frame arrives, split over two reads, is the meter turned on and
        // a single acknowledgement sent.
        link.Feed(good[..12], good[12..]);
        Assert.True(AppState.Jobs.IsMeterOn);
        Assert.Single(link.Sent);
    }

    [Fact]
    public async Task TopLightRelayStartsAndEndsTheTripAndTheTopLightGoesDarkWhenHired()
    {
        using var light = new CentrodyneTopLightController();
        var lightLink = await BindAsync(light);
        using var monitor = new CentrodyneTopLightMonitor();
        var relay = await BindAsync(monitor);
        // Binding the controller leaves 2 4 1 3 as the last frame sent to the light.
        Assert.Equal(new byte[] { 2, 4, 1, 3 }, lightLink.Sent[^1]);

        // The relay frame follows a leading 0x55 byte and is split over two reads. It starts the
        // trip, after which the controller sends 2 4 9 3.
        relay.Feed([0x55, 2, 4], [1, 3]);
        Assert.True(AppState.Jobs.IsMeterOn);
        Assert.Equal(new byte[] { 2, 4, 9, 3 }, lightLink.Sent[^1]);

        // Two frames arrive in one read, and after both the current job's meter is finished.
        relay.Feed([2, 4, 7, 3, 2, 4, 9, 3]);
        Assert.True(AppState.Jobs.TryGetCurrentJob(out var trip) && trip.IsMeterFinished);
    }
}
