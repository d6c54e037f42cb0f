using System.Runtime.CompilerServices;
using MvvmCross.Commands;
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

        // Seq's ingestion endpoint takes each event as a line of compact JSON.
        string[] Events() => LogServer.Received.Where(r => r.Path == "/api/events/raw").SelectMany(r => r.Body.Split('\n')).ToArray();
        await UntilAsync(() => Events().Any(e => e.Contains("Logon not successful") && e.Contains("Refused for the log server")));
        // The packet's analytics record follows its handling.
        await UntilAsync(() => Events().SkipWhile(e => !e.Contains("Refused for the log server")).Any(e => e.Contains("\"AnalyticsEvent\":\"LOGON_CONFIRM\"") && e.Contains("\"an\":\"DriverApp\"")));
    }
}
