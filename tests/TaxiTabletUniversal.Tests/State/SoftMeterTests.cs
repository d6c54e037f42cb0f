using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Tests.Droid;
using TaxiTabletUniversal.Tests.ViewModels;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>The soft meter (J12) metering a GPS track the host reports, with a tariff.</summary>
[Collection("AppState")]
public class SoftMeterTests(AppStartFixture app) : ScreenTests(app), IDisposable
{
    [Fact]
    public async Task Fare_is_flag_fall_plus_distance_while_moving_plus_time_while_stopped()
    {
        var tariff = Tariff();
        // The track follows the last fix the app has.
        var start = Math.Max(DateTime.UtcNow.Ticks, AppState.Location.Current.GpsLocation.Ticks) + TimeSpan.TicksPerSecond;
        var second = 0;
        void Fix(double speed_mps, int seconds)
        {
            for (var i = 0; i < seconds; i++, second++)
                CrossGeolocator.Current.ReportPosition(new Position
                {
                    Timestamp = new DateTimeOffset(start + TimeSpan.TicksPerSecond * second, TimeSpan.Zero), Latitude = -37.8 - 0.00009 * Math.Min(second, 13), Longitude = 144.96,
                    Speed = speed_mps, Accuracy = 5,
                });
        }

        Fix(10, 3);
        AppState.SoftMeter.MeterOn(tariff, true);
        Fix(10, 11);  // the first fix after meter on starts the count: 10 s at 10 m/s
        Fix(0, 5);    // stopped: 5 s of time
        await Task.Delay(1500); // the meter's one-second tick settles the flag fall

        Assert.Equal(100m, AppState.SoftMeter.TotalDistance);
        Assert.Equal(400m + 20m + 5m, AppState.SoftMeter.FlagFallAndFare);
    }

    [Fact]
    public async Task Meter_started_with_no_gps_fix_counts_lost_gps_time_from_its_start()
    {
        await UntilAsync(() => AppState.SoftMeter.IsGpsLost);
        var on = DateTime.UtcNow;
        AppState.SoftMeter.MeterOn(Tariff(), true);
        try
        {
            await UntilAsync(() => AppState.SoftMeter.FareTime > 0);  // the meter's one-second tick counts the lost time
            Assert.InRange(AppState.SoftMeter.FareTime, 0.5m, (decimal)(DateTime.UtcNow - on).TotalSeconds);
        }
        finally
        {
            AppState.SoftMeter.MeterOff(cancelFare: true);
        }
    }

    /// <summary>Tariff 1 as the base writes it (km): flag fall 400c, drop interval 1c, speed threshold 3 km/h, 200c a km, 60c a minute.</summary>
    private static SoftMeterTariff Tariff()
    {
        var tariff = new SoftMeterTariff();
        tariff.Parse([0, 0, 0x01, 0x90, 0, 0, 0, 1, 0, 0, 0x75, 0x30, 0x4E, 0x20, 0x17, 0x70, 1]);
        return tariff;
    }

    public void Dispose()
    {
        AppState.SoftMeter.MeterOff(cancelFare: true);
        AppState.Location.ReloadReferenceData(); // the track's last fix is forgotten, as before the test
    }
}
