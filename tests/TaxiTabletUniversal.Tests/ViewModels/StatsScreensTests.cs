using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class StatsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Stats_opened_from_home_asks_the_base_for_the_area_keyed_in_and_shows_its_answer()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var modules = AppState.ConfigModules;
        modules.AreaManager.Parse(PlotScreensTests.AreaVectorFile());
        modules.AreaManager.ConstructAreaVectorData(AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        modules.StatsGroupingAreas.Parse([0, 1, 0, 4, 0, 1, 0, 1]); // area 1, grouped with itself
        modules.FleetsSettings.Parse([1, 4, 0, (byte)'F', 0, 0x01]); // fleet 0 shows plotted vehicles
        modules.VehicleSettings.StatisticsSettings.EnabledStatsRequest = true;
        try
        {
            var home = await ShowAsync<HomeViewModel>();
            var shown = ScreensShown;
            await ((MvxAsyncCommand)home.NavigateStatsCommand).ExecuteAsync();
            var stats = Screen<StatsViewModel>(shown);
            stats.ShowManualRequestCommand.Execute(null);
            stats.ManualAreaRankEntry = 1;
            stats.ConfirmManualEntryCommand.Execute(null);

            var request = new StatisticsRequest();
            request.Parse((await ReceiveAsync(server, MessageType.STATISTICS_REQUEST))!.Payload);
            Assert.Equal(1, request.AreaNumber);
            // fleet 0, one area: area 1 with 3 plotted vehicles, no cars listed
            await SendAsync(server, MessageType.GPS_MULTI_STATISTICS, [1, 0, 0, 1, 0, 1, 3, 0, 0, 0, 0, 0, 0]);
            await UntilAsync(() => stats.AreaStatistics.FirstOrDefault()?.Column1 == "3");
            Assert.Equal(("1", "3"), (stats.AreaStatistics.Single().Column0_A, stats.AreaStatistics.Single().Column1));
        }
        finally
        {
            modules.VehicleSettings.StatisticsSettings.EnabledStatsRequest = false;
            modules.FleetsSettings.Parse([0]);
            modules.StatsGroupingAreas.Parse([0, 0]);
            modules.AreaManager.Parse(PlotScreensTests.AreaVectorFile(empty: true));
            AppState.Vehicle.SelectedStatsAreaVector = null;
            AppState.Vehicle.FollowStatsLocation = true;
        }
        await LogOffAsync(server);
    }
}
