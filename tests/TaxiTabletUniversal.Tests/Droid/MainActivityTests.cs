using System.Text;
using MvvmCross;
using MvvmCross.Commands;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Plugins.Droid;
using TaxiTabletUniversal.Tests.ViewModels;

namespace TaxiTabletUniversal.Tests.Droid;

/// <summary>What the main activity starts beside the pages, as the driver and the base meet it.</summary>
[Collection("AppState")]
public class MainActivityTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Fixes_the_host_reports_after_logon_move_the_odometer_and_the_area()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var modules = AppState.ConfigModules;
        modules.AreaManager.Parse(PlotScreensTests.AreaVectorFile(area: 2));
        modules.AreaManager.ConstructAreaVectorData(AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        var odometer = AppState.Location.OdometerMeters;
        // A fix counts once two fixes in the 10 s before it agree with it; these follow the last one.
        var start = Math.Max(DateTime.UtcNow.Ticks, AppState.Location.Current.GpsLocation.Ticks);
        try
        {
            for (var second = 1; second <= 4; second++)
                CrossGeolocator.Current.ReportPosition(new Position
                {
                    Timestamp = new DateTimeOffset(start + second * TimeSpan.TicksPerSecond, TimeSpan.Zero), Latitude = 0.5, Longitude = 0.5, Speed = 10, Accuracy = 5,
                });

            Assert.True(AppState.Location.OdometerMeters >= odometer + 10);
            Assert.Equal(2, AppState.Location.Current.AreaNumber);
        }
        finally
        {
            modules.AreaManager.Parse(PlotScreensTests.AreaVectorFile(empty: true));
        }
        await LogOffAsync(server);
    }

    [Fact]
    public async Task Keep_alive_frames_reach_the_base()
    {
        using var server = await DispatchServerAsync();

        // The keep-alive is an empty GPRS acknowledgement (sequence 0); none within 10 s fails.
        var frame = new GPRSPacket();
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        while (!(frame.TryParse((await server.ReceiveAsync(timeout.Token)).Buffer) && frame.IsAckPacket && frame.GprsSequenceNumber == 0)) { }
    }

    [Fact]
    public async Task Soft_meter_started_from_the_job_screen_shows_its_screen_whose_meter_off_leads_to_payment()
    {
        // Soft meter on with tariff 1 (as SoftMeterTests writes it) as its default.
        byte[] tariff = [0, 0, 0x01, 0x90, 0, 0, 0, 1, 0, 0, 0x75, 0x30, 0x4E, 0x20, 0x17, 0x70, 1];
        var meter = AppState.ConfigModules.VehicleSettings.MeterSettings;
        var index = 0;
        meter.Parse([0x03, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, (byte)tariff.Length, .. tariff], ref index, 15 + tariff.Length);
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        try
        {
            await AcceptJobAsync(server, 19);
            var job = await ShowAsync<JobViewModel>();
            await UntilAsync(() => job.IsStartMeterButtonEnabled);
            var shown = ScreensShown;

            job.StartMeterCommand.Execute(null);

            var softMeter = Screen<SoftMeterViewModel>(shown);
            Assert.True(GeolocationService.TryGetInstance(out var service) && service is FloatingMeterService);
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
            shown = ScreensShown;
            softMeter.MeterOffCommand.Execute(null);

            var payment = Screen<PaymentViewModel>(shown);
            Assert.False(AppState.SoftMeter.IsRunning);
            payment.ShowCashEntryViewCommand.Execute(null);
            payment.CompleteCashPaymentCommand.Execute(null);
            await ((MvxAsyncCommand)payment.FinalizeCommand).ExecuteAsync();
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
            await UntilAsync(() => !AppState.Jobs.IsOnJob && !AppState.Jobs.OfflineJobs.Any());
        }
        finally
        {
            index = 0;
            meter.Parse([0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0], ref index, 13);
        }
        await LogOffAsync(server);
    }

    [Fact]
    public async Task Goto_voice_with_voip_details_places_a_call_that_hanging_up_ends()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var voip = (MvxDroidVoipClient)Mvx.IoCProvider!.Resolve<IVoipClient>();
        var details = Encoding.ASCII.GetBytes("127.0.0.1\0" + "1001\0" + "secret\0");
        byte[] gotoVoice = [0x80, (byte)GoToVoiceRequest.ReasonType.JobQuery, 0, .. Encoding.ASCII.GetBytes("0400111222\0"), 0x01, 0, (byte)details.Length, .. details];

        await SendAsync(server, MessageType.GOTO_VOICE, gotoVoice);

        // Registered with the VoIP service, then dialled (the call has a session): the call controls show.
        await UntilAsync(() => voip.CurrentState.State == VoipState.CallDialing);
        Assert.True(voip.callManager.findProcessingCall()?.sessionID > 0);
        Assert.True(Mvx.IoCProvider.Resolve<MainViewModel>().IsCallControlsVisible);

        Mvx.IoCProvider.IoCConstruct<CallViewModel>().HangupCommand.Execute(null);

        await UntilAsync(() => voip.CurrentState.State == VoipState.LoggedIn);
        Assert.Equal(VoipState.LoggedIn, voip.CurrentState.State);
        Assert.False(Mvx.IoCProvider.Resolve<MainViewModel>().IsCallControlsVisible);
        await LogOffAsync(server);
    }
}
