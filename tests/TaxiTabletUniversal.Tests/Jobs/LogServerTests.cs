using System.Net.Sockets;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;
using TaxiTabletUniversal.Tests.ViewModels;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>The log server (N8): the started program's structured log lines and analytics records.</summary>
[Collection("AppState")]
public class LogServerTests(AppStartFixture app) : ScreenTests(app)
{
    /// <summary>The log server LOG_SERVER_URL names for the whole run, as the program reads it at its start.</summary>
    private static HttpServer LogServer { get; set; } = null!;

    [ModuleInitializer]
    internal static void StartLogServer()
    {
        LogServer = new HttpServer();
        Environment.SetEnvironmentVariable("LOG_SERVER_URL", LogServer.Url.TrimEnd('/'));
    }

    [Fact]
    public async Task A_refused_logon_reaches_the_log_server_as_a_log_line_and_an_analytics_record()
    {
        using var server = await DispatchServerAsync();
        var login = await ShowAsync<LoginViewModel>();
        var command = (MvxAsyncCommand)login.LoginCommand;
        login.DriverNumberText = "42";
        await command.ExecuteAsync();
        login.DriverPINText = "1234";
        var loggingOn = command.ExecuteAsync();
        Assert.NotNull(await ReceiveAsync(server, MessageType.LOGON));

        var decline = new LogonResponse { Result = LogonResponse.LogonResponseType.Other, LogonMessage = "Refused for the log server", SerialNumber = 4321, DriverNumber = 42 };
        await SendAsync(server, MessageType.LOGON_CONFIRM, decline.ToByte());
        await loggingOn;
        DismissMessages();

        await UntilAsync(() => Events().Any(e => e.Contains("Logon not successful") && e.Contains("Refused for the log server")));
        // The packet's analytics record follows its handling.
        await UntilAsync(() => Events().SkipWhile(e => !e.Contains("Refused for the log server")).Any(e => e.Contains("\"AnalyticsEvent\":\"LOGON_CONFIRM\"") && e.Contains("\"an\":\"DriverApp\"")));
    }

    [Fact]
    public async Task An_analytics_record_after_a_logon_carries_the_dispatch_fleet_and_shift_sections()
    {
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 92, "<Settings/>");
            var shift = AppState.Vehicle.DriverShiftId;
            Assert.NotEqual(Guid.Empty, shift);
            // The base's system and asset, the fleet it gave, and the vehicle and shift logged on.
            await UntilAsync(() => Events().Any(e => e.Contains("\"AnalyticsEvent\":") && e.Contains("\"sdi\":\"S1\"") && e.Contains("\"aid\":4321")
                && e.Contains("\"fleet\":{\"id\":92") && e.Contains("\"vid\":220,\"cn\":\"T1\"") && e.Contains($"\"sid\":\"{shift}\"")));
        }
        finally
        {
            await LeaveFleetAsync(web, 92, server);
        }
    }

    /// <summary>Seq's ingestion endpoint takes each event as a line of compact JSON.</summary>
    private static string[] Events() => LogServer.Received.Where(r => r.Path == "/api/events/raw").SelectMany(r => r.Body.Split('\n')).ToArray();
}
