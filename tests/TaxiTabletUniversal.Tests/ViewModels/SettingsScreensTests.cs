using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class SettingsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Update_all_modules_asks_the_server_for_the_configuration()
    {
        using var server = await DispatchServerAsync();
        var settings = await ShowAsync<SettingsViewModel>();

        settings.UpdateAllConfigModulesCommand.Execute(null);

        Assert.NotNull(await ReceiveAsync(server, MessageType.CONFIG_REQUEST));
    }
}
