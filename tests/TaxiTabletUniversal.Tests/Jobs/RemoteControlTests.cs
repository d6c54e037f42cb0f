using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Remote control through messages from the base (N9).</summary>
[Collection("AppState")]
public class RemoteControlTests(AppStartFixture app)
{
    [Fact]
    public async Task Remotelog_message_turns_on_remote_logging_of_the_tags_named()
    {
        using var dispatch = await DispatchBase.ConnectAsync();
        AppState.CommsUdp.SendPingRequest();
        await dispatch.ReceiveAsync(MessageType.PING_REQUEST);
        Assert.False(Logger.IsTemporaryRemoteLoggingEnabled("Plot"));

        dispatch.Send(MessageType.MESSAGE_PACKET, MessagePayload("remotelog", "remotelog|Plot,Meter|10"));

        Assert.True(SpinWait.SpinUntil(() => Logger.IsTemporaryRemoteLoggingEnabled("Plot"), TimeSpan.FromSeconds(10)));
        Assert.True(Logger.IsTemporaryRemoteLoggingEnabled("Meter"));
        Assert.Empty(AppState.Messages.MessageHistory.Where(m => m.MessageText.Contains("remotelog")));
        Logger.AddTemporaryRemoteLogging(["Plot", "Meter"], 0);
    }

    /// <summary>A MESSAGE_PACKET as the base writes it: id, no field flags, display "store", folder, text, no responses.</summary>
    private static byte[] MessagePayload(string folder, string text)
    {
        var stream = new MemoryStream();
        stream.Write([0, 0, 0x7A, 0x01, 0, (byte)MessagePacket.DisplayFlags.Store]);
        var compression = new StandardTextCompressionProvider(AppState.ConfigModules.CompressionCodes);
        compression.Compress(0, folder, stream);
        compression.Compress(0, text, stream);
        stream.WriteByte(0);
        return stream.ToArray();
    }
}
