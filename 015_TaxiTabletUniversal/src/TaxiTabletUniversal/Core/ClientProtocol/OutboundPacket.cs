using System;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	/// <summary>
	/// A packet from the base to the vehicle (the base's outbound direction), as carried in a
	/// GPRSPacket's payload: message type (1 byte), vehicle id (2 bytes), control word (2 bytes:
	/// broadcast 0x8000, setup vehicle 0x4000, sequence number in bits 3-6, retry number in bits
	/// 0-1 as in InboundPacket.BitMasks), then the fleet pattern (2 bytes) when broadcast, the car
	/// number (null-terminated) when addressed to a vehicle in setup, and the payload to the end.
	/// </summary>
	public class OutboundPacket
	{
		private const int HEADER_LENGTH = 5;
		private const int SETUP_VEHICLE = 0x4000;

		public MessageType MessageType { get; set; }

		public int VehicleId { get; set; }

		public int FleetPattern { get; set; }

		public string CarNumber { get; set; }

		public bool IsBroadcast { get; set; }

		public bool IsSetupVehicle { get; set; }

		public int SequenceNumber { get; set; }

		public byte[] Payload { get; private set; } = [];

		/// <summary>
		/// False, with nothing taken, when the bytes are too short for the header and the fields
		/// its control word announces.
		/// </summary>
		public bool TryParse(byte[] sourceBytes)
		{
			if (sourceBytes == null || sourceBytes.Length < HEADER_LENGTH)
			{
				return false;
			}

			int byteIndex = 0;
			var messageType = (MessageType)sourceBytes[byteIndex++];
			int vehicleId = sourceBytes[byteIndex++] << 8;
			vehicleId |= sourceBytes[byteIndex++];
			int control = sourceBytes[byteIndex++] << 8;
			control |= sourceBytes[byteIndex++];

			bool isBroadcast = (control & (int)InboundPacket.BitMasks.Broadcast) != 0;
			bool isSetupVehicle = (control & SETUP_VEHICLE) != 0;

			int fleetPattern = 0;
			if (isBroadcast)
			{
				if (sourceBytes.Length < byteIndex + 2)
				{
					return false;
				}
				fleetPattern = sourceBytes[byteIndex++] << 8;
				fleetPattern |= sourceBytes[byteIndex++];
			}

			string carNumber = null;
			if (isSetupVehicle)
			{
				if (Array.IndexOf(sourceBytes, (byte)0, byteIndex) < 0)
				{
					return false;
				}
				var text = new NullTerminatedText();
				text.Parse(sourceBytes, ref byteIndex);
				carNumber = text.Text;
			}

			MessageType = messageType;
			VehicleId = vehicleId;
			IsBroadcast = isBroadcast;
			IsSetupVehicle = isSetupVehicle;
			SequenceNumber = (control >> 3) & 0x0F;
			FleetPattern = fleetPattern;
			CarNumber = carNumber;
			Payload = new byte[sourceBytes.Length - byteIndex];
			Array.Copy(sourceBytes, byteIndex, Payload, 0, Payload.Length);
			return true;
		}
	}
}
