using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Tests.Droid;
using TaxiTabletUniversal.Tests.ViewModels;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Position reporting (N3): the status timer sends the latest fix to the base.</summary>
[Collection("AppState")]
public class PositionReportingTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Status_timer_reports_the_latest_fix_to_the_base()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        try
        {
            await SendModuleAsync(server, VehicleModuleType.MapSettings, 5, FleetSettingsScreensTests.MapSettings);
            // A fix counts once two fixes in the 10 s before it agree with it; these follow the last one.
            var start = Math.Max(DateTime.UtcNow.Ticks, AppState.Location.Current.GpsLocation.Ticks);
            for (var second = 1; second <= 3; second++)
                CrossGeolocator.Current.ReportPosition(new Position { Timestamp = new DateTimeOffset(start + second * TimeSpan.TicksPerSecond, TimeSpan.Zero), Latitude = -37.81, Longitude = 144.96, Accuracy = 5 });
            var fix = AppState.Location.Current.Mif;

            // The timer ticks each standard report period (60 s unless the base sets one).
            var report = (await ReceiveAsync(server, MessageType.STATUS_REPORT, 65))!;

            Assert.NotEqual((0, 0), (fix.X, fix.Y));
            Assert.Equal((fix.X, fix.Y), (report.Mif.X, report.Mif.Y));
        }
        finally
        {
            AppState.ConfigModules.RemoveConfigSet(VehicleModuleType.MapSettings);
            FleetSettingsScreensTests.ClearMapReference();
        }
        await LogOffAsync(server);
    }
}
