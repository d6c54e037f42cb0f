using System.Net;
using System.Net.Sockets;
using System.Text;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;

using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Alarm triggers (N6): a duress press reaches the base as an alarm status.</summary>
[Collection("AppState")]
public class AlarmTests(AppStartFixture app)
{
    [Fact]
    public async Task Mqtt_duress_press_sends_the_alarm_to_the_base()
    {
        using var dispatch = await DispatchBase.ConnectAsync();
        var broker = new TcpListener(IPAddress.Loopback, 0);
        broker.Start();
        var alarm = new MqttAlarm();
        alarm.SetConfigurationParameters(["Server=127.0.0.1", $"Port={((IPEndPoint)broker.LocalEndpoint).Port}", "Topic=car/duress", "Pressed=DOWN"]);
        try
        {
            var connecting = Task.Run(() => alarm.ConnectActionAsync(alarm, false).AsTask());
            using var client = await broker.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10));
            var stream = client.GetStream();
            ReadPacket(stream); // CONNECT
            stream.Write([0x20, 2, 0, 0]);
            ReadPacket(stream); // SUBSCRIBE
            await connecting;
            Assert.True(alarm.IsConnected);

            stream.Write([0x30, 14, 0, 10, .. Encoding.ASCII.GetBytes("car/duress"), .. Encoding.ASCII.GetBytes("UP")]);
            stream.Write([0x30, 16, 0, 10, .. Encoding.ASCII.GetBytes("car/duress"), .. Encoding.ASCII.GetBytes("DOWN")]);

            // Clock (3 bytes), input report, four status bytes, then the alarm flags.
            var request = await dispatch.ReceiveAsync(MessageType.STATUS_GPS_ALARM);
            Assert.True(request.VehicleStatusFlags.HasFlag(VehicleStatusFlag.GPS_ALARM));
            Assert.True(((AlarmRequest.AlarmFlagFields)request.Payload[8]).HasFlag(AlarmRequest.AlarmFlagFields.ExternalTrigger));
            Assert.True(alarm.ThisDeviceTriggeredTheAlarm);
        }
        finally
        {
            AppState.Vehicle.IsRealAlarmTriggered = false;
            await alarm.DisconnectActionAsync(false);
            broker.Stop();
        }
    }

    private static void ReadPacket(Stream stream)
    {
        stream.ReadByte();
        int length = 0, shift = 0, digit;
        do { digit = stream.ReadByte(); length |= (digit & 0x7F) << shift; shift += 7; } while ((digit & 0x80) != 0);
        stream.ReadExactly(new byte[length]);
    }
}
