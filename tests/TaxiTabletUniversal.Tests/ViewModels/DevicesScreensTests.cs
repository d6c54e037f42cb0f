/*
 * Holds three device-screen tests that share the AppState collection. While the devices screen is
 * shown, the alarm command sets only the test flag and no STATUS_GPS_ALARM leaves the vehicle. A
 * meter and a card terminal chosen from the fleet's device list must take a hire through payment
 * and finalising, and the meter's next hire must start a new job. A device list from the settings
 * must be shown as named, with the option after the bar reaching the point-of-sale settings.
 */
using System.Net.Sockets;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;
using static TaxiTabletUniversal.Tests.Devices.MeterDriverTests;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class DevicesScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task While_the_devices_screen_is_shown_the_alarm_is_only_tested_and_nothing_is_sent()
    {
        using var server = await DispatchServerAsync();
        var devices = await ShowAsync<DevicesViewModel>();
        try
        {
            // Test-alarm mode is awaited for up to 5 seconds rather than asserted at once, since
            // it is entered some time after the screen is shown.
            Assert.True(SpinWait.SpinUntil(() => AppState.Vehicle.IsInTestAlarmMode, TimeSpan.FromSeconds(5)));
            devices.AlarmCommand.Execute(null);

            Assert.True(AppState.Vehicle.IsTestAlarmTriggered);
            // A 2-second window is enough to show that no alarm frame is sent, and a null result
            // means nothing arrived.
            Assert.Null(await ReceiveAsync(server, MessageType.STATUS_GPS_ALARM, 2));
        }
        finally
        {
            // Leaving the screen ends the test window, about a second after.
            await ShowAsync<HomeViewModel>();
            // The test waits for the mode to end so the next test does not start inside the test
            // window.
            await UntilAsync(() => !AppState.Vehicle.IsInTestAlarmMode);
        }
    }

    [Fact]
    public async Task Mitax_meter_chosen_on_the_devices_screen_puts_its_fare_on_the_job_which_is_paid_by_card_through_the_Verifone_terminal_then_takes_the_next_hire()
    {
        using var web = new HttpServer();
        using var meterEnd = new DeviceEnd("MITAX 1");
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 41, "<Settings><Devices>MitaxMeter\nVerifoneVimTerminal</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var link = await ConnectAsync((IODevice)devices.Devices.Single(x => x is MitaxMeter), meterEnd);
            // On connecting, the app sends a VQ query to the meter, and the test reads exactly
            // that many bytes and compares them with the expected frame.
            var versionQuery = new byte[Mitax("VQ").Length];
            await link.ReadExactlyAsync(versionQuery).AsTask().WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(Mitax("VQ"), versionQuery);
            // The chosen meter's address must be kept in preboot storage under the meter type's
            // full name.
            Assert.Equal(meterEnd.Address, AppState.PrebootStorage.PrebootDevices.Single(x => x.DeviceType == typeof(MitaxMeter).FullName).DeviceAddress);
            var terminal = (VerifoneVimTerminal)devices.Devices.Single(x => x is VerifoneVimTerminal);
            // The terminal is pointed at the bonded address named External before its connect
            // command runs.
            terminal.SelectedDeviceAddressData = terminal.BondedDeviceAddresses.Single(x => x.Name == AppState.Language.External);
            await ((MvxAsyncCommand)terminal.ConnectCommand).ExecuteAsync();
            await UntilAsync(() => terminal.IsConnected);
            await AcceptJobAsync(server, 18);

            await link.WriteAsync(Mitax("MSHR2,1250,37"));
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.TotalCents == 1250);
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
            await link.WriteAsync(Mitax("MSTOP,15.50,3.7,3.30,E:1.50"));
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.FareCents == 1070);
            Assert.True(AppState.Jobs.TryGetCurrentJob(out var trip) && trip.JobIndex == 18);
            // The stop frame "MSTOP,15.50,3.7,3.30,E:1.50" gives flag fall 330 and extras 150. It
            // gives distance 3.7, stored as 3700 metres, and fare 1550 − 330 − 150 = 1070.
            Assert.Equal((330m, 1070m, 150m, 3700m), (trip.MeterFareData.FlagFallCents, trip.MeterFareData.FareCents, trip.MeterFareData.ExtrasCents, trip.MeterFareData.TotalDistanceMeters));
            var shown = ScreensShown;
            await link.WriteAsync(Mitax("MSFR"));
            var payment = Screen<PaymentViewModel>(shown);
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.FinalizedCreditCards.Any());

            Assert.True(AppState.Jobs.TryGetCurrentJob(out var paid) && paid.JobIndex == 18);
            // The single card payment takes the full meter total of 15.50.
            Assert.Equal(15.50m, Assert.Single(paid.FinalizedCreditCards).AuthorizationResult.TransactedCardAmount);
            await ((MvxAsyncCommand)payment.FinalizeCommand).ExecuteAsync();
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
            // Stopped and paid, the vehicle is no longer METER_ON: the meter's next hire is a new trip.
            await link.WriteAsync(Mitax("MSHR2,900,37"));
            // The new hire must appear on a job other than 18, carrying the 900 total from this
            // frame.
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.JobIndex != 18 && job.MeterFareData?.TotalCents == 900);
            await link.WriteAsync(Mitax("MSFR"));
            // The closing frame ends the second trip, so the meter must no longer be on.
            await UntilAsync(() => !AppState.Jobs.IsMeterOn);
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 41, server);
        }
    }

    [Fact]
    public async Task Square_Reader_and_Link_2500_named_by_the_fleet_are_listed_and_the_reader_takes_the_point_of_sale()
    {
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            // Devices in the settings are separated by newlines, and text after a bar, here
            // ShowPassengerTipOptions, is an option for that device.
            server = await LogOnToFleetAsync(web, 43, "<Settings><Devices>SquareReader|ShowPassengerTipOptions\nSybenoLink2500</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();

            // The names are sorted before comparing, so the order in which devices are listed does
            // not matter.
            Assert.Equal(["Square Reader", "Sybeno link 2500"], devices.Devices.Select(x => x.DeviceName).Order());
            Assert.True(AppState.Devices.IsPointOfSaleDevicePresent && AppState.Devices.ShowPassengerTipOptions);
        }
        finally
        {
            await LeaveFleetAsync(web, 43, server);
        }
    }
}
