using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Shared;

using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Position reporting (N3): the status timer sends the latest fix to the base.</summary>
[Collection("AppState")]
public class PositionReportingTests(AppStartFixture app) : IDisposable
{
    private readonly (float, float, int, int) _Reference = (AppState.StorageSecure.RefLatLonX, AppState.StorageSecure.RefLatLonY, AppState.StorageSecure.MultLatLonX, AppState.StorageSecure.MultLatLonY);

    [Fact]
    public async Task Status_timer_reports_the_latest_fix_to_the_base()
    {
        using var dispatch = await DispatchBase.ConnectAsync();
        var secure = AppState.StorageSecure;
        (secure.RefLatLonX, secure.RefLatLonY, secure.MultLatLonX, secure.MultLatLonY) = (144f, -38f, 100, 100);
        AppState.Location.ReloadReferenceData();
        // A fix counts once two fixes in the 10 s before it agree with it.
        for (var second = 2; second >= 0; second--)
            AppState.Location.ExternalGpsLocationUpdateAction(new GPSLocation
            {
                Ticks = DateTime.UtcNow.Ticks - second * TimeSpan.TicksPerSecond, Latitude = -37.81, Longitude = 144.96, ErrorRadius_m = 5,
            });
        var fix = AppState.Location.Current.Mif;

        // The timer ticks each standard report period (60 s unless the base sets one).
        var report = await dispatch.ReceiveAsync(MessageType.STATUS_REPORT, 65);

        Assert.NotEqual((0, 0), (fix.X, fix.Y));
        Assert.Equal((fix.X, fix.Y), (report.Mif.X, report.Mif.Y));
    }

    public void Dispose()
    {
        var secure = AppState.StorageSecure;
        (secure.RefLatLonX, secure.RefLatLonY, secure.MultLatLonX, secure.MultLatLonY) = _Reference;
        AppState.Location.ReloadReferenceData();
    }
}
