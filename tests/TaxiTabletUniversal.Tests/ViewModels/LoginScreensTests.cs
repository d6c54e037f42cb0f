using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class LoginScreensTests
{
    [Fact]
    public async Task Login_with_driver_number_and_pin_sends_the_logon_and_without_a_number_shows_its_error()
    {
        using var server = await Screens.DispatchServerAsync();
        var login = await Screens.ShowAsync<LoginViewModel>();
        var command = (MvvmCross.Commands.MvxAsyncCommand)login.LoginCommand;

        await command.ExecuteAsync();
        await command.ExecuteAsync();
        Assert.Equal("Please enter all required fields", AppState.Messages.VisibleMessage?.MessageText);
        Assert.Null(await Screens.ReceiveAsync(server, MessageType.LOGON, 2));

        login.SelectDriverNumberCommand.Execute(null);
        login.DriverNumberText = "42";
        await command.ExecuteAsync();
        login.DriverPINText = "1234";
        await command.ExecuteAsync();

        var logon = new LogonRequest();
        logon.Parse((await Screens.ReceiveAsync(server, MessageType.LOGON))!.Payload);
        Assert.Equal((42, 1234, 4321u), (logon.DriverNumber, logon.DriverPIN, logon.AssetId));
    }
}
