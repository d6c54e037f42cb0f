/*
 * Frames a payload for GPRS transfer and reads such frames back. A frame is one start-of-header
 * byte, then optional fields switched on by that byte's bits, then the payload and a one-byte
 * checksum. ToBytes and TryParse apply the same header tests, so a frame written by one is read by
 * the other. CreateAckPacket builds an acknowledgement that carries a sequence number.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public class GPRSPacket
	{
		public enum StartOfHeader
		{
			SOH1 = 1,
			SOH2 = 2,
			EM = 3,
			EOT = 4,
			ACK = 5,
			SECURE = 8
		}

		public ushort GprsSequenceNumber { get; private set; }
		public int    VehicleId          { get; private set; }
		public byte[] Payload            { get; private set; }

		private StartOfHeader _StartOfHeader;

		public bool IsAckPacket          => _StartOfHeader == StartOfHeader.ACK;
		public bool RequiresAck          => (_StartOfHeader & StartOfHeader.SOH2) == StartOfHeader.SOH2;
		/// <summary>
		/// The tests are bitwise: a sequence number is present when the 0x02 bit is set or both
		/// bits of ACK (0x05) are set. So SOH2, EM and ACK carry one, while SOH1, EOT and SECURE
		/// alone do not; the vehicle id follows only when the 0x08 bit is set.
		/// </summary>
		public bool HasGprsSequenceNumber => (_StartOfHeader & StartOfHeader.SOH2) == StartOfHeader.SOH2
											 || (_StartOfHeader & StartOfHeader.ACK) == StartOfHeader.ACK;
		public bool HasVehicleId => (_StartOfHeader & StartOfHeader.SECURE) == StartOfHeader.SECURE;
		public bool IsSecure     => (_StartOfHeader & StartOfHeader.SECURE) == StartOfHeader.SECURE;
		public static readonly int HEADER_LENGTH = 1;
		public static readonly int CKSUM_LENGTH  = 1;

		public GPRSPacket()
		{
			Payload = [];
		}

		public GPRSPacket(StartOfHeader startOfHeader, ushort gprsSequenceNumber, int vehicleID, byte[] payload)
		{
			_StartOfHeader     = startOfHeader;
			GprsSequenceNumber = gprsSequenceNumber;
			VehicleId          = vehicleID;
			Payload            = payload;
		}

		public static GPRSPacket CreateAckPacket(ushort gprsSequenceNumber)
		{
			return new GPRSPacket() { _StartOfHeader = StartOfHeader.ACK, GprsSequenceNumber = gprsSequenceNumber };
		}

		public byte[] ToBytes()
		{
			// Size is the header byte, the checksum byte and the payload, plus 2 for a sequence
			// number and 4 for a vehicle id. An ACK with an empty payload is 1 + 1 + 2 = 4 bytes:
			// 0x05, sequence high, sequence low, checksum.
			int dataLength = HEADER_LENGTH + CKSUM_LENGTH + Payload.Length;
			if (HasGprsSequenceNumber)
				dataLength += 2;
			if (HasVehicleId)
				dataLength += 4;

			byte[] bytes = new byte[dataLength];
			int    i     = 0;

			bytes[i++] = (byte)_StartOfHeader;
			if (HasGprsSequenceNumber)
			{
				bytes[i++] = (byte)(GprsSequenceNumber >> 8);
				bytes[i++] = (byte)(GprsSequenceNumber);
			}

			if (HasVehicleId)
			{
				bytes[i++] = (byte)(VehicleId >> 24);
				bytes[i++] = (byte)(VehicleId >> 16);
				bytes[i++] = (byte)(VehicleId >> 8);
				bytes[i++] = (byte)VehicleId;
			}

			System.Array.Copy(Payload, 0, bytes, i, Payload.Length);
			i += Payload.Length;

			// The sum covers every byte before the checksum slot (indices 0 to i - 1 inclusive),
			// and only its low byte is stored.
			short cksum = CalculateCheckSum(bytes, 0, i - 1);
			bytes[i++] = (byte)(cksum);
			return bytes;
		}

		public bool TryParse(byte[] sourceBytes)
		{
			if (sourceBytes == null || sourceBytes.Length < HEADER_LENGTH + CKSUM_LENGTH)
			{
				return false;
			}

			int length = sourceBytes.Length;
			int i      = 0;
			// The checksum is verified before the header is examined: the last byte must equal the
			// low byte of the sum of all the others.
			if ((byte)CalculateCheckSum(sourceBytes, 0, sourceBytes.Length - 2) != sourceBytes[length - 1])
			{
				return false;
			}

			_StartOfHeader = (StartOfHeader)sourceBytes[i++];
			// The header byte decides how long the fixed part must be. A frame shorter than that
			// plus the checksum is refused, though the header byte has already been stored by
			// then.
			int headerLength = HEADER_LENGTH + (HasGprsSequenceNumber ? 2 : 0) + (HasVehicleId ? 4 : 0);
			if (length < headerLength + CKSUM_LENGTH)
			{
				return false;
			}
			if (HasGprsSequenceNumber)
			{
				GprsSequenceNumber =  (ushort)(sourceBytes[i++]);
				GprsSequenceNumber =  (ushort)(GprsSequenceNumber << 8);
				GprsSequenceNumber |= sourceBytes[i++];
			}

			if (HasVehicleId)
			{
				VehicleId =  sourceBytes[i++] << 24;
				VehicleId |= sourceBytes[i++] << 16;
				VehicleId |= sourceBytes[i++] << 8;
				VehicleId |= sourceBytes[i++];
			}

			int vbcMifLength = (length - i) - 1; //MINUS ONE TO REMOVE THE CHECKSUM AT END
			Payload = new byte[vbcMifLength];
			System.Array.Copy(sourceBytes, i, Payload, 0, vbcMifLength);

			return true;
		}

		/// <summary>
		/// Adds the bytes from iStartPos to iEndPos inclusive into a short, which wraps on overflow
		/// in unchecked code. Callers keep only the low byte, so the result they use is the byte
		/// sum modulo 256.
		/// </summary>
		public static short CalculateCheckSum(byte[] data, int iStartPos, int iEndPos)
		{
			short numLCheckSum = 0;
			for (int i = iStartPos; i <= iEndPos; i++)
			{
				numLCheckSum += data[i];
			}

			return numLCheckSum;
		}
	}
}
