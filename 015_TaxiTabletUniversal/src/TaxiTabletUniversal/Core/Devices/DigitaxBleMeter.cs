/*
 * Runs the Digitax serial meter over BLE, with its own device name, a 15-second minimum reconnect
 * interval and binary data sending.
 */
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices
{
	public class DigitaxBleMeter : DigitaxSerialMeter
	{
		public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.Ble;
		public override string DeviceName => "Digitax Meter (BLE)";

		public override int MinimumReconnectInterval_ms => 15000;
		protected override bool SendDataInBinaryVariant { get; } = true;
	}
}
