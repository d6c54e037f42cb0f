using System.Net;
using System.Net.Sockets;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

using TaxiTabletUniversal.Tests.Droid;
using TaxiTabletUniversal.Tests.ViewModels;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Remote control through messages from the base (N9).</summary>
[Collection("AppState")]
public class RemoteControlTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Remotelog_message_turns_on_remote_logging_of_the_tags_named()
    {
        using var dispatch = await DispatchBase.ConnectAsync();
        AppState.CommsUdp.SendPingRequest();
        await dispatch.ReceiveAsync(MessageType.PING_REQUEST);
        Assert.False(Logger.IsTemporaryRemoteLoggingEnabled("Plot"));

        try
        {
            dispatch.Send(MessageType.MESSAGE_PACKET, MessagePayload("remotelog", "remotelog|Plot,Meter|10"));

            Assert.True(SpinWait.SpinUntil(() => Logger.IsTemporaryRemoteLoggingEnabled("Plot"), TimeSpan.FromSeconds(10)));
            Assert.True(Logger.IsTemporaryRemoteLoggingEnabled("Meter"));
            Assert.Empty(AppState.Messages.MessageHistory.Where(m => m.MessageText.Contains("remotelog")));
        }
        finally
        {
            Logger.AddTemporaryRemoteLogging(["Plot", "Meter"], 0);
        }
    }

    [Fact]
    public async Task Remotelog_message_for_the_current_settings_posts_their_summary_to_the_settings_files_web_logger()
    {
        Environment.SetEnvironmentVariable("REMOTE_LOG_PING_HOST", "127.0.0.1"); // the logger's internet check pings this machine
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 50, $"<Settings><IsSupportObsoleteLoggingSystem>true</IsSupportObsoleteLoggingSystem><WebLoggerUri>{web.Url}log</WebLoggerUri></Settings>");

            await SendAsync(server, MessageType.MESSAGE_PACKET, MessagePayload("remotelog", "remotelog|CurrentSettings|10"));

            await UntilAsync(() => web.Received.Any(r => r.Path == "/log" && r.Body.Contains("Summary of current settings")));
        }
        finally
        {
            await LeaveFleetAsync(web, 50, server);
        }
    }

    [Fact]
    public async Task Ftpdump_message_sends_the_file_named_to_the_server_named()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        var file = Path.Combine(AppStartFixture.FilesDir, "dump.log");
        File.WriteAllText(file, "log line 1");
        using var dispatch = await DispatchBase.ConnectAsync();
        AppState.CommsUdp.SendPingRequest();
        await dispatch.ReceiveAsync(MessageType.PING_REQUEST);

        dispatch.Send(MessageType.MESSAGE_PACKET, MessagePayload("Inbox", $"ftpdump|{file}|http://127.0.0.1:{port}/dumps/|car123"));

        var context = await server.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
        using var reader = new StreamReader(context.Request.InputStream);
        Assert.Equal(("/dumps/dump.log", "log line 1"), (context.Request.Url!.AbsolutePath, await reader.ReadToEndAsync()));
        context.Response.Close();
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
