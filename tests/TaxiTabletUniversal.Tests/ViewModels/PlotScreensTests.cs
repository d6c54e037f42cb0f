using System.Buffers.Binary;
using Android.Widget;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Commands;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class PlotScreensTests(AppStartFixture app) : ScreenTests(app)
{
    // Area 1 (or the one given), a 0..10000 square, as the AreaVectorFile module carries it.
    internal static byte[] AreaVectorFile(bool empty = false, short area = 1)
    {
        var s = new MemoryStream();
        int[] corners = empty ? [] : [0, 0, 10000, 0, 10000, 10000, 0, 10000];
        BinarySerializer.Serialize(corners.Length / 2, s);
        foreach (var c in corners) BinarySerializer.Serialize(c, s);
        BinarySerializer.Serialize(corners.Length / 2, s);
        for (int i = 0; i < corners.Length / 2; i++) { BinarySerializer.Serialize(i, s); BinarySerializer.Serialize((i + 1) % 4, s); }
        BinarySerializer.Serialize(empty ? 0 : 1, s);
        if (!empty)
        {
            BinarySerializer.Serialize(area, s);
            BinarySerializer.Serialize("City", s);
            s.Write([0, 0, 0, 0]);
            BinarySerializer.Serialize((ushort)4, s);
            for (int b = 0; b < 4; b++) BinarySerializer.Serialize(b, s);
            BinarySerializer.Serialize((ushort)0, s);
        }
        return s.ToArray();
    }

    [Fact]
    public async Task Manual_plot_into_the_area_the_car_is_in_reports_the_cars_latest_fix_and_sends_the_plot_request()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var modules = AppState.ConfigModules;
        try
        {
            await SendModuleAsync(server, VehicleModuleType.MapSettings, 5, FleetSettingsScreensTests.MapSettings);
            modules.AreaManager.Parse(AreaVectorFile());
            modules.AreaManager.ConstructAreaVectorData(AppState.Location.RefLatLon, AppState.Location.MultLatLon);
            modules.AreaSettings.Parse([0, 1, 3, 0, 1, 0x00]);
            // The car is in area 1 (37.2 S, 144.2 E): a fix counts once two fixes in the 10 s before it agree with it; these follow the last one.
            var start = Math.Max(DateTime.UtcNow.Ticks, AppState.Location.Current.GpsLocation.Ticks);
            for (var second = 1; second <= 3; second++)
                CrossGeolocator.Current.ReportPosition(new Position { Timestamp = new DateTimeOffset(start + second * TimeSpan.TicksPerSecond, TimeSpan.Zero), Latitude = -37.2, Longitude = 144.2, Accuracy = 5 });
            var fix = AppState.Location.Current.Mif;
            var plot = await ShowAsync<PlotViewModel>();
            plot.ManualAreaRankEntry = 1;

            await ((MvxAsyncCommand)plot.ManualPlotCommand).ExecuteAsync();

            // Going available for GPS work before the plot, the car reports its latest fix to the base (N3).
            var report = (await ReceiveAsync(server, MessageType.STATUS_REPORT))!;
            Assert.NotEqual((0, 0), (fix.X, fix.Y));
            Assert.Equal((fix.X, fix.Y), (report.Mif.X, report.Mif.Y));
            var request = new PlotRequest();
            request.Parse((await ReceiveAsync(server, MessageType.PLOT_RANK_AREA_DISTRICT))!.Payload);
            Assert.Equal(1, request.AreaNumber);
        }
        finally
        {
            modules.AreaManager.Parse(AreaVectorFile(empty: true));
            modules.RemoveConfigSet(VehicleModuleType.MapSettings);
            FleetSettingsScreensTests.ClearMapReference();
        }
        await LogOffAsync(server);
    }

    [Fact]
    public async Task Driver_destination_to_an_area_and_local_destination_set_on_the_plot_screen_reach_the_base()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var areas = AppState.ConfigModules.AreaManager;
        try
        {
            areas.Parse(AreaVectorFile(area: 2));
            areas.ConstructAreaVectorData(AppState.Location.RefLatLon, AppState.Location.MultLatLon);
            var plot = await ShowAsync<PlotViewModel>();
            plot.DriverDestinationCommand.Execute(null);
            plot.SelectDriverDestinationAreaCommand.Execute(null);
            plot.DriverDestinationAreaKeypadItems.Single(k => k.ButtonText == "2").ClickCommand.Execute(null);
            plot.ConfirmDriverDestinationAreaNumberCommand.Execute(null);
            plot.ConfirmDriverDestinationCommand.Execute(null);
            var destination = new DriverDestinationRecord();
            destination.Parse((await ReceiveAsync(server, MessageType.SET_DRIVER_DESTINATION_REQUEST))!.Payload);
            Assert.Equal(2, destination.AreaNumber);

            plot.LocalDestinationCommand.Execute(null);
            Platform.CurrentActivity!.FindViewById<SeekBar>(Resource.Id.seekbar)!.Progress = 2500;
            plot.ConfirmLocalDestinationCommand.Execute(null);
            var local = (await ReceiveAsync(server, MessageType.SET_DRIVER_DESTINATION_REQUEST))!.Payload;
            Assert.Equal(2500, BinaryPrimitives.ReadInt32BigEndian(local.AsSpan(^4)));
        }
        finally
        {
            areas.Parse(AreaVectorFile(empty: true));
            areas.ConstructAreaVectorData(AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        }
        await LogOffAsync(server);
    }
}
