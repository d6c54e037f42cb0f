/*
 * Sends base messages to the vehicle over a loopback UDP socket that plays the base. Each test
 * connects through the LogonTests helpers, which also capture the vehicle's endpoint for replies.
 * It then sends a MESSAGE_PACKET built by MessagePayload and checks the MessagesModified event and
 * the in-memory history. The first test also checks the GPRS acknowledgement and the stored
 * history, and the second checks that a late logon confirmation keeps the history. Both tests
 * share AppState with the rest of the collection, so each uses its own message id and subscribes a
 * fresh TaskCompletionSource.
 */
using System.Net;
using System.Net.Sockets;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>Messages from the base (J15) as they arrive over the dispatch link.</summary>
[Collection("AppState")]
public class MessageTests
{
    [Fact]
    public async Task Message_the_base_sends_to_storage_is_acknowledged_and_kept_unread_until_marked_read()
    {
        // Port 0 makes the OS pick a free port, so tests never compete for a fixed one.
        using var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        await LogonTests.ConnectToBaseAsync(server);
        // The ping gives the test a frame from the vehicle, and its source endpoint is where every
        // reply is sent.
        AppState.CommsUdp.SendPingRequest();
        var (_, vehicle) = await LogonTests.ReceiveAsync(server, MessageType.PING_REQUEST);
        var modified = new TaskCompletionSource<MessageData>();
        // TrySetResult keeps only the first event, so later modifications during the test neither
        // throw nor replace the awaited value.
        AppState.Messages.MessagesModified += (_, e) => modified.TrySetResult(e);

        // 0x1234 is the GPRS sequence number the vehicle's acknowledgement must echo back.
        LogonTests.Send(server, vehicle, MessageType.MESSAGE_PACKET, MessagePayload(0x01020304, "Road closed - Use the bypass"), gprsSequence: 0x1234);

        // The vehicle acknowledges the frame with its GPRS sequence number (none within 10 s fails).
        var ack = new GPRSPacket();
        // Frames that fail to parse, are not acks or carry another sequence number are read and
        // dropped, so unrelated traffic from the vehicle cannot satisfy the wait.
        while (!(ack.TryParse((await server.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(10))).Buffer) && ack.IsAckPacket && ack.GprsSequenceNumber == 0x1234)) { }

        Assert.Equal(0x01020304, (await modified.Task.WaitAsync(TimeSpan.FromSeconds(10))).MessageID);
        var stored = Assert.Single(AppState.Messages.MessageHistory, m => m.MessageID == 0x01020304);
        Assert.False(stored.IsRead);
        // The " - " in the sent text is shown as a blank line, so "Road closed - Use the bypass"
        // is stored as "Road closed\n\nUse the bypass".
        Assert.Equal("Road closed\n\nUse the bypass", stored.MessageText);
        // Stored history is looked up by the driver number as a string, then by message id, and
        // must also be unread.
        Assert.False(AppState.Storage.RetrieveMessageHistory(AppState.Vehicle.DriverNumber.ToString())[0x01020304].IsRead);

        // MarkAllAsRead has to write through to storage, which the next line reads back.
        AppState.Messages.MarkAllAsRead();
        Assert.True(AppState.Storage.RetrieveMessageHistory(AppState.Vehicle.DriverNumber.ToString())[0x01020304].IsRead);
    }

    [Fact]
    public async Task Messages_stay_in_the_history_when_the_base_confirms_an_offline_logon_of_the_same_driver()
    {
        using var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        await LogonTests.ConnectToBaseAsync(server);
        // The test never answers the LOGON before awaiting it, so this logon completes without the
        // base and leaves the vehicle offline logged on.
        var logon = AppState.Vehicle.InitiateLogonAsync(43, 1234, true);
        var (_, vehicle) = await LogonTests.ReceiveAsync(server, MessageType.LOGON);
        await logon.WaitAsync(TimeSpan.FromSeconds(15));
        try
        {
            Assert.True(AppState.Vehicle.IsOfflineLoggedOn);
            var modified = new TaskCompletionSource<MessageData>();
            AppState.Messages.MessagesModified += (_, e) => modified.TrySetResult(e);
            LogonTests.Send(server, vehicle, MessageType.MESSAGE_PACKET, MessagePayload(0x01020305, "Rank full"));
            Assert.Equal(0x01020305, (await modified.Task.WaitAsync(TimeSpan.FromSeconds(10))).MessageID);

            // The base's answer comes late: the driver, already on offline, is now logged on to the base.
            var answered = new TaskCompletionSource<(bool, string)>();
            AppState.Vehicle.LoginResponseReceived += (_, e) => answered.TrySetResult(e);
            // The confirmation names the same driver, 43, that logged on offline.
            LogonTests.Send(server, vehicle, MessageType.LOGON_CONFIRM, new LogonResponse
            {
                Result = LogonResponse.LogonResponseType.LogonSuccessful, SerialNumber = 4321, DriverNumber = 43, VehicleID = 220, CarNumber = "T123",
            }.ToByte());
            Assert.True((await answered.Task.WaitAsync(TimeSpan.FromSeconds(10))).Item1);

            Assert.True(AppState.Vehicle.IsLoggedOnToBase);
            Assert.Contains(AppState.Messages.MessageHistory, m => m.MessageID == 0x01020305);
        }
        finally
        {
            // Logging off in finally means later tests in the collection never start with this
            // driver still on.
            await AppState.Vehicle.TryInitiateLogOffAsync(VehicleState.LogoffReason.StandardLogoff);
        }
    }

    /// <summary>A MESSAGE_PACKET as the base writes it: id, no field flags, display "store", folder, text, no responses.</summary>
    private static byte[] MessagePayload(int id, string text)
    {
        var stream = new MemoryStream();
        // The id is written big-endian, so 0x01020304 becomes the bytes 01 02 03 04. A zero byte
        // for field flags follows, then the Store display flag.
        stream.Write([(byte)(id >> 24), (byte)(id >> 16), (byte)(id >> 8), (byte)id, 0, (byte)MessagePacket.DisplayFlags.Store]);
        var compression = new StandardTextCompressionProvider(AppState.ConfigModules.CompressionCodes);
        // The folder name is compressed before the text, in the order the packet is read.
        compression.Compress(0, "Inbox", stream);
        compression.Compress(0, text, stream);
        stream.WriteByte(0);
        return stream.ToArray();
    }
}
