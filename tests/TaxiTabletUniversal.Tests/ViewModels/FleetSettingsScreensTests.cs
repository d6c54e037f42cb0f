using System.Net.Sockets;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Tests.ClientProtocol.Configuration;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>The fleet's settings file and configuration modules (N7), as Setup and Login bring them.</summary>
[Collection("AppState")]
public class FleetSettingsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Settings_file_of_the_fleet_logged_on_to_is_fetched_from_the_dispatch_web_server_kept_and_read()
    {
        const string settings = "<Settings><NoTipsAllowed>true</NoTipsAllowed></Settings>";
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 31, settings);

            Assert.Equal((7, 31), (AppState.Vehicle.CityId, AppState.Vehicle.PrimaryFleetSequenceNumber));
            Assert.Equal(settings, AppState.Storage.RetrieveClientSettingsFile("7_31.xml"));
            Assert.True(AppState.CityFleetSettings.NoTipsAllowed);
        }
        finally
        {
            await LeaveFleetAsync(web, 31, server);
        }
    }

    // Map settings: reference 144 E, 38 S; 100 map units a minute, so area 1 (0..10000) spans 144..145.66 E, 38..36.33 S.
    internal static readonly byte[] MapSettings = [0x43, 0x10, 0, 0, 0xC2, 0x18, 0, 0, 0, 0, 0, 100, 0, 0, 0, 100];

    [Fact]
    public async Task Config_request_refresh_follows_the_fleet_logged_on_to()
    {
        using var web = new HttpServer();
        web.Files["/ClientConfig/7_33.xml"] = "<Settings/>";
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 32, "<Settings/>");
            Assert.NotNull(await ReceiveAsync(server, MessageType.CONFIG_REQUEST));
            await SendModuleAsync(server, VehicleModuleType.MapSettings, 5, MapSettings);
            await LogOffAsync(server);

            await LogOnAsync(server, c => (c.CityID, c.FleetSequenceNumber) = (7, 33));
            Assert.DoesNotContain(VehicleModuleType.MapSettings, await ConfigRequestAsync(server));
            await LogOffAsync(server);

            await LogOnAsync(server, c => (c.CityID, c.FleetSequenceNumber) = (7, 32));
            Assert.Contains(VehicleModuleType.MapSettings, await ConfigRequestAsync(server));
        }
        finally
        {
            AppState.ConfigModules.RemoveConfigSet(VehicleModuleType.MapSettings);
            ClearMapReference();
            await LeaveFleetAsync(web, 32, server);
        }
    }

    [Fact]
    public async Task Fixes_the_host_reports_inside_area_1_sent_by_config_set_with_the_map_settings_make_area_1_current_and_move_the_odometer()
    {
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 34, "<Settings/>");
            Assert.NotNull(await ReceiveAsync(server, MessageType.CONFIG_REQUEST));
            await SendModuleAsync(server, VehicleModuleType.AreaVectorFile, 3, AreaLookupTests.AreaVectorFile());
            await SendModuleAsync(server, VehicleModuleType.MapSettings, 5, MapSettings);

            var odometer = AppState.Location.OdometerMeters;

            // 37.2 S, 144.2 E: map point 1200, 4800, in area 1 outside its rank, at 10 m/s. A fix counts once two fixes in the 10 s before
            // it agree, and moves the odometer by its speed once it follows a counted one; these follow the last one.
            var start = Math.Max(DateTime.UtcNow.Ticks, AppState.Location.Current.GpsLocation.Ticks);
            for (var second = 1; second <= 4; second++)
                CrossGeolocator.Current.ReportPosition(new Position { Timestamp = new DateTimeOffset(start + second * TimeSpan.TicksPerSecond, TimeSpan.Zero), Latitude = -37.2, Longitude = 144.2, Speed = 10, Accuracy = 5 });

            Assert.Equal((short)1, AppState.Location.Current.AreaNumber);
            Assert.True(AppState.Location.OdometerMeters >= odometer + 10);
        }
        finally
        {
            AppState.ConfigModules.RemoveConfigSet(VehicleModuleType.AreaVectorFile);
            AppState.ConfigModules.RemoveConfigSet(VehicleModuleType.MapSettings);
            AppState.ConfigModules.AreaManager.Parse(AreaLookupTests.AreaVectorFile(empty: true));
            ClearMapReference();
            await LeaveFleetAsync(web, 34, server);
        }
    }

    [Fact]
    public async Task Map_settings_arriving_between_two_fixes_leave_the_odometer_moving_by_the_distance_driven()
    {
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 51, "<Settings/>");
            Assert.NotNull(await ReceiveAsync(server, MessageType.CONFIG_REQUEST));
            // Fixes a second apart at 10 m/s; the third counts (two before it agree), so the fourth adds 10 m.
            var start = Math.Max(DateTime.UtcNow.Ticks, AppState.Location.Current.GpsLocation.Ticks);
            void Fix(int second) => CrossGeolocator.Current.ReportPosition(new Position { Timestamp = new DateTimeOffset(start + second * TimeSpan.TicksPerSecond, TimeSpan.Zero), Latitude = -37.2, Longitude = 144.2, Speed = 10, Accuracy = 5 });
            Fix(1); Fix(2); Fix(3);
            var odometer = AppState.Location.OdometerMeters;

            await SendModuleAsync(server, VehicleModuleType.MapSettings, 5, MapSettings);
            Fix(4);

            Assert.Equal(odometer + 10, AppState.Location.OdometerMeters, 0.001);
        }
        finally
        {
            AppState.ConfigModules.RemoveConfigSet(VehicleModuleType.MapSettings);
            ClearMapReference();
            await LeaveFleetAsync(web, 51, server);
        }
    }

    /// <summary>The module types the next CONFIG_REQUEST of the app names.</summary>
    private static async Task<VehicleModuleType[]> ConfigRequestAsync(UdpClient server)
    {
        var request = new ConfigRequest();
        request.Parse((await ReceiveAsync(server, MessageType.CONFIG_REQUEST))!.Payload);
        return request.VehicleConfigs.Select(x => x.ConfigType).ToArray();
    }

    internal static void ClearMapReference()
    {
        var secure = AppState.StorageSecure;
        (secure.RefLatLonX, secure.RefLatLonY, secure.MultLatLonX, secure.MultLatLonY) = (0, 0, 0, 0);
        AppState.Location.ReloadReferenceData();
    }
}
