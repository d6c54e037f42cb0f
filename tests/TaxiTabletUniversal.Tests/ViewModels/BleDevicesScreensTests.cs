using System.Net.Sockets;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Encryption;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>
/// BLE devices (N6) named by the fleet and connected on the devices screen: their end on 127.0.0.1 takes the GATT link,
/// whose frames are a UUID (16 bytes), the value's length (2 bytes, big-endian) and the value; it first names its service
/// and the service's characteristics.
/// </summary>
[Collection("AppState")]
public class BleDevicesScreensTests(AppStartFixture app) : ScreenTests(app)
{
    private const string Flic2Service = "00420000-8f59-4420-870d-84f3b617e493";
    private const string Flic2ToButton = "00420001-8f59-4420-870d-84f3b617e493";
    private const string Flic2FromButton = "00420002-8f59-4420-870d-84f3b617e493";

    [Fact]
    public async Task Flic2_button_connected_on_the_devices_screen_raises_the_alarm_at_the_base_when_held()
    {
        using var web = new HttpServer();
        using var buttonEnd = new DeviceEnd("F2 button");
        UdpClient? server = null;
        // Paired with this tablet before (a first pairing is checked against the maker's signature): its id and key are kept.
        byte[] pairing = [7, 1, 2, 8, .. Enumerable.Range(40, 16).Select(x => (byte)x)];
        AppState.Storage.SetFlic2PairingIdAndKey("F2 button", pairing);
        try
        {
            server = await LogOnToFleetAsync(web, 82, "<Settings><Devices>Flic2AlarmVehicle</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var button = (Flic2Alarm)devices.Devices.Single(x => x is Flic2Alarm);
            var link = await ConnectAsync(button, buttonEnd, Flic2Service, Flic2ToButton, Flic2FromButton);

            // Quick verify: header, opcode 5, the tablet's random (7), flag 0, temporary id (4), pairing id (4).
            var request = await NextAsync(link, Flic2ToButton);
            Assert.Equal([0, 5], request[..2]);
            Assert.Equal(pairing[..4], request[14..18]);
            byte[] buttonRandom = [9, 8, 7, 6, 5, 4, 3, 2];
            var sessionKey = new Chaskey(pairing[4..20], 16).Compute([.. request[2..9], 0, .. buttonRandom])[..16];
            var signed = 0ul;
            byte[] Signed(params byte[] body) => [0, .. body, .. new Chaskey(sessionKey, 16).Compute([.. BitConverter.GetBytes(signed++), .. new byte[8], .. body])[..5]];
            await link.WriteAsync(Frame(Flic2FromButton, Signed([8, .. buttonRandom, .. request[10..14], 0])));
            Assert.Equal(0x17, (await NextAsync(link, Flic2ToButton))[1]); // signed, it fills two frames
            // Button events start: up 10 s (its clock counts 1/32768 s, sent doubled), 3 events so far.
            await link.WriteAsync(Frame(Flic2FromButton, Signed([0x0B, .. BitConverter.GetBytes(10L * 32768 << 1)[..6], 3, 0, 0, 0])));

            await ShowAsync<HomeViewModel>();
            await UntilAsync(() => !AppState.Vehicle.IsInTestAlarmMode);
            // The fourth event, 12 s after the button's start: a hold completed.
            await link.WriteAsync(Frame(Flic2FromButton, Signed([0x0C, 4, 0, 0, 0, .. BitConverter.GetBytes(12L * 32768)[..6], 0x0C])));

            var alarm = (await ReceiveAsync(server, MessageType.STATUS_GPS_ALARM))!;
            Assert.True(alarm.VehicleStatusFlags.HasFlag(VehicleStatusFlag.GPS_ALARM));
            Assert.True(button.ThisDeviceTriggeredTheAlarm && button.IsConnected);
        }
        finally
        {
            AppState.Vehicle.IsRealAlarmTriggered = false;
            AppState.Storage.SetFlic2PairingIdAndKey("F2 button", null);
            await LeaveFleetAsync(web, 82, server);
        }
    }

    [Fact]
    public async Task Lorriria_8035_connected_on_the_devices_screen_follows_the_logon_and_the_job_and_reports_the_voltage()
    {
        using var web = new HttpServer();
        using var moduleEnd = new DeviceEnd("8035 module");
        UdpClient? server = null;
        // The module's ports are channels, each a characteristic whose UUID ends in the port's digit.
        static string Port(int port) => $"de2018{40 + port}-063f-11e5-be3e-0002a5d5c51{port}";
        try
        {
            server = await LogOnToFleetAsync(web, 83, "<Settings><Devices>LorririaBLE8035</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var module = (LorririaBLE8035)devices.Devices.Single(x => x is LorririaBLE8035);
            var link = await ConnectAsync(module, moduleEnd, "de201840-063f-11e5-be3e-0002a5d5c51b", Port(1), Port(2), Port(3), Port(5), Port(7), Port(9));

            // Port 5 reads 1091 counts: 12 V.
            await link.WriteAsync(Frame(Port(5), [0x04, 0x43]));
            await UntilAsync(() => Math.Round(AppState.Vehicle.Voltage, 1) == 12.0);
            Assert.True(module.IsConnected);
            // Logged on: port 9's output on.
            Assert.Equal([0x04], await NextAsync(link, Port(9)));
            // On a job, the roof light (port 7's output) is off.
            await AcceptJobAsync(server, 21);
            Assert.Equal([0x00], await NextAsync(link, Port(7)));
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 83, server);
        }
    }

    /// <summary>The driver chooses the device's address on the devices screen and connects it; the device's end takes the link and names its service.</summary>
    private static async Task<NetworkStream> ConnectAsync(IODevice device, DeviceEnd end, string service, params string[] characteristics)
    {
        await UntilAsync(() => device.BondedDeviceAddresses.Any(x => x.Address == end.Address));
        device.SelectedDeviceAddressData = device.BondedDeviceAddresses.First(x => x.Address == end.Address);
        var connecting = ((MvxAsyncCommand)device.ConnectCommand).ExecuteAsync();
        var link = await end.AcceptAsync();
        await link.WriteAsync(Frame(service, [.. characteristics.SelectMany(Uuid)]));
        await connecting;
        return link;
    }

    private static byte[] Uuid(string uuid) => Guid.Parse(uuid).ToByteArray(true);

    private static byte[] Frame(string uuid, byte[] value) => [.. Uuid(uuid), (byte)(value.Length >> 8), (byte)value.Length, .. value];

    /// <summary>The value of the next frame the app writes to the characteristic (within 10 s).</summary>
    private static async Task<byte[]> NextAsync(NetworkStream link, string characteristic)
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        while (true)
        {
            var head = new byte[18];
            await link.ReadExactlyAsync(head, timeout.Token);
            var value = new byte[head[16] << 8 | head[17]];
            await link.ReadExactlyAsync(value, timeout.Token);
            if (head[..16].SequenceEqual(Uuid(characteristic)))
                return value;
        }
    }
}
