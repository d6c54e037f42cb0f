using MvvmCross;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class LoginScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Login_with_driver_number_and_pin_sends_the_logon_and_without_a_number_shows_its_error()
    {
        using var server = await DispatchServerAsync();
        var login = await ShowAsync<LoginViewModel>();
        var command = (MvxAsyncCommand)login.LoginCommand;
        var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
        DismissMessages();

        await command.ExecuteAsync();
        await command.ExecuteAsync();
        Assert.Equal("Please enter all required fields", message.MessageText);
        Assert.Null(await ReceiveAsync(server, MessageType.LOGON, 2));
        message.AcknowledgeMessageCommand.Execute(null);
        Assert.Null(AppState.Messages.VisibleMessage);

        login.SelectDriverNumberCommand.Execute(null);
        login.DriverNumberText = "42";
        await command.ExecuteAsync();
        login.DriverPINText = "1234";
        var loggingOn = command.ExecuteAsync();

        var logon = new LogonRequest();
        logon.Parse((await ReceiveAsync(server, MessageType.LOGON))!.Payload);
        Assert.Equal((42, 1234, 4321u), (logon.DriverNumber, logon.DriverPIN, logon.AssetId));

        var decline = new LogonResponse { Result = LogonResponse.LogonResponseType.Other, LogonMessage = "PIN wrong", SerialNumber = 4321, DriverNumber = 42 };
        await SendAsync(server, MessageType.LOGON_CONFIRM, decline.ToByte());
        await loggingOn;
        Assert.Equal((AppState.Language.Login_Failed, "PIN wrong"), (message.MessageTitle, message.MessageText));
        message.AcknowledgeMessageCommand.Execute(null);
        Assert.False(AppState.Vehicle.IsLoggedOn);
    }

    [Fact]
    public async Task With_the_base_silent_a_wrong_pin_is_refused_offline_and_the_right_one_then_logs_the_driver_on_offline()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server); // the base confirms 42's PIN 1234, which the tablet keeps
        await LogOffAsync(server);
        var login = await ShowAsync<LoginViewModel>();
        var command = (MvxAsyncCommand)login.LoginCommand;
        login.DriverNumberText = "42";
        await command.ExecuteAsync();

        login.DriverPINText = "9999";
        await command.ExecuteAsync(); // the offline check follows the base's 5 s silence
        Assert.Equal(AppState.Language.Pin_validation_failed_offline_mode, AppState.Messages.VisibleMessage?.MessageTitle);
        Assert.False(AppState.Vehicle.IsLoggedOn);
        DismissMessages();
        login.DriverPINText = "1234";
        await command.ExecuteAsync();

        Assert.True(AppState.Vehicle.IsOfflineLoggedOn);
    }

    [Fact]
    public async Task Forgot_pin_with_no_web_api_address_from_the_base_shows_the_short_connection_error()
    {
        var webApi = AppState.Vehicle.WebApiBaseUrl;
        AppState.Vehicle.WebApiBaseUrl = "";
        try
        {
            var login = await ShowAsync<LoginViewModel>();
            var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
            DismissMessages();
            login.ForgotPINCommand.Execute(null);
            message.MessageResponseCommand.Execute("1");
            await UntilAsync(() => message.MessageTitle == AppState.Language.Reset_PIN);

            Assert.Equal((AppState.Language.Reset_PIN, "An API call to DispatchWebAPI failed to connect or timed out."), (message.MessageTitle, message.MessageText));
            message.AcknowledgeMessageCommand.Execute(null);
        }
        finally
        {
            AppState.Vehicle.WebApiBaseUrl = webApi;
        }
    }
}
