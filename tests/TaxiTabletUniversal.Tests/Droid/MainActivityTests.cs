using System.Reflection;
using System.Text;
using Android.App;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid;
using TaxiTabletUniversal.Droid.Views;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Plugins.Droid;
using TaxiTabletUniversal.Plugins.Droid.ValteRel.Voip;
using TaxiTabletUniversal.Tests.ViewModels;

namespace TaxiTabletUniversal.Tests.Droid;

/// <summary>What the main activity starts beside the pages, as the driver and the base meet it.</summary>
[Collection("AppState")]
public class MainActivityTests(AppStartFixture app) : ScreenTests(app)
{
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
    public async Task A_job_offer_while_another_app_is_in_front_brings_the_app_forward()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        // Another app comes in front: Android pauses and stops the main activity.
        var system = new Instrumentation();
        system.CallActivityOnPause(Platform.CurrentActivity!);
        system.CallActivityOnStop(Platform.CurrentActivity!);

        await SendAsync(server, MessageType.JOB_PACKET, new JobPacket { JobIndex = 25 }.ToByte());

        await UntilAsync(() => AppState.PageNav.IsAppInForeground);
        Mvx.IoCProvider!.Resolve<JobOfferViewModel>().RejectJobOfferCommand.Execute(null);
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
        // The VoIP service keeps the CPU awake while registered for calls.
        Assert.True(VoipCpuLock()?.IsHeld);

        // The call controls are MainView's CallView overlay: its volume and mute are the client's.
        var call = Overlay<CallView>().ViewModel!;
        call.VolumeMidCommand.Execute(null);
        call.MuteMicrophoneCommand.Execute(null);
        Assert.Equal((40, true), (voip.CurrentState.CurrentVolumePercentage, voip.CurrentState.IsMicrophoneMuted));
        call.HangupCommand.Execute(null);

        await UntilAsync(() => voip.CurrentState.State == VoipState.LoggedIn);
        Assert.Equal(VoipState.LoggedIn, voip.CurrentState.State);
        var main = Mvx.IoCProvider.Resolve<MainViewModel>();
        Assert.False(main.IsCallControlsVisible);
        // No hidden-call indicator is left lit, and unregistering lets the CPU sleep again.
        Assert.False(main.ShowHiddenCallControlIndicator);
        Assert.Equal(System.Drawing.Color.Transparent, main.TopMenuBackgroundColor);
        await UntilAsync(() => VoipCpuLock()?.IsHeld == false);
        await LogOffAsync(server);
    }

    static Android.OS.PowerManager.WakeLock? VoipCpuLock()
    {
        var service = typeof(ValteRelService).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null);
        return (Android.OS.PowerManager.WakeLock?)typeof(ValteRelService).GetField("mCpuLock", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(service);
    }

    [Fact]
    public async Task Dispatch_ring_offer_requested_on_its_overlay_sends_the_request()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        try
        {
            await SendModuleAsync(server, VehicleModuleType.MapSettings, 5, FleetSettingsScreensTests.MapSettings);
            var start = Math.Max(DateTime.UtcNow.Ticks, AppState.Location.Current.GpsLocation.Ticks);
            for (var second = 1; second <= 3; second++)
                CrossGeolocator.Current.ReportPosition(new Position { Timestamp = new DateTimeOffset(start + second * TimeSpan.TicksPerSecond, TimeSpan.Zero), Latitude = -37.2, Longitude = 144.2, Accuracy = 5 });
            // The base makes the car available for GPS work and rings job 23 to cars within 1638 km.
            await SendAsync(server, MessageType.RESET_VACANT, [0, 0, 1, 0, 0, 0]);
            await SendAsync(server, MessageType.GPS_DISPATCH_RING, [0, 23, .. new byte[8], 0x7F, 0xFF, .. new byte[19]]);
            await UntilAsync(() => Mvx.IoCProvider!.Resolve<MainViewModel>().IsFastestFingerOfferVisible);

            Overlay<DispatchRingOfferView>().ViewModel!.RequestDispatchRingCommand.Execute(null);

            var request = new GPSDispatchRingRequest();
            request.Parse((await ReceiveAsync(server, MessageType.GPS_DISPATCH_RING_REQUEST))!.Payload);
            Assert.Equal(23, request.JobIndex);
        }
        finally
        {
            AppState.ConfigModules.RemoveConfigSet(VehicleModuleType.MapSettings);
            FleetSettingsScreensTests.ClearMapReference();
        }
        await LogOffAsync(server);
    }

    /// <summary>The overlay fragment MainView's layout declares.</summary>
    internal static T Overlay<T>() => ((MainActivity)Platform.CurrentActivity!).SupportFragmentManager.Fragments.OfType<T>().Single();
}
