/*
 * Holds one inbound message and converts it to and from bytes. The order is: message type, payload
 * length, a byte packing retry and sequence numbers, a 16-bit vehicle id, a MIF block, 16-bit
 * status and area, then the raw payload. ToByte and Parse walk the same order. ScaledMIFWriter
 * writes the MIF block, honouring the flag set through IRequiresAllowUnScaledMIF, and
 * ScaledMIFReader reads it using the reference and multiplier from AppState.Location.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public class InboundPacket : IRequiresAllowUnScaledMIF
	{
		private bool _allowUnscaledMIF = false;

		[Flags]
		public enum BitMasks
		{
			RetryNumber = 0x03, //0b00000011
			Broadcast   = 0x8000,
		}

		public MessageType MessageType { get; set; }

		public int VehicleId { get; set; }

		public byte[] Payload { get; private set; }

		public MIF Mif { get; set; }

		public int VehicleStatus { get; set; }

		public int AreaNumber { get; set; }

		public int RetryNumber { get; set; }

		public int SequenceNumber { get; set; }

		public int MaxTransmissionRetries { get; set; }

		public int ResponseId { get; set; }

		public DateTime LastSendAttempt_UTC { get; set; }

		/// <summary>
		/// A sequence number of 0 means none, which matches ToByte leaving the sequence bits empty
		/// for 0.
		/// </summary>
		public bool HasSequenceNumber => SequenceNumber != 0;

		public bool IsRetry => RetryNumber > 0;

		public VehicleStatusFlag VehicleStatusFlags => (VehicleStatusFlag)VehicleStatus;

		public InboundPacket()
		{
			Payload = [];
		}

		public InboundPacket(byte[] payload)
		{
			Payload = payload;
		}

		public byte[] ToByte()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				ms.WriteByte((byte)MessageType);
				if (Payload != null)
				{
					// Only the low 8 bits of the length fit in this byte; Parse ignores it and
					// takes all remaining bytes as the payload.
					ms.WriteByte((byte)Payload.Length);
				}
				else
				{
					ms.WriteByte(0);
				}

				// Bits 0 and 1 carry the retry number, and bits 3 to 6 carry the low four bits of
				// the sequence number. Retry 2 with sequence 5 gives 2 | (5 << 3) = 42, and Parse
				// gets back (42 >> 3) & 0x0F = 5 and 42 & 0x03 = 2. A sequence of 17 comes back as
				// 1.
				int retryField = RetryNumber;
				if (SequenceNumber > 0)
				{
					retryField |= ((SequenceNumber & 0x0F) << 3);
				}
				ms.WriteByte((byte)retryField);
				// Only the low 16 bits of the vehicle id are sent, high byte first.
				ms.WriteByte((byte)(VehicleId >> 8));
				ms.WriteByte((byte)VehicleId);

				ScaledMIFWriter.WriteFull(ms, this.Mif, _allowUnscaledMIF);

				ms.WriteByte((byte)(VehicleStatus >> 8));
				ms.WriteByte((byte)VehicleStatus);
				ms.WriteByte((byte)(AreaNumber >> 8));
				ms.WriteByte((byte)AreaNumber);
				if (Payload != null)
				{
					for (var index = 0; index < Payload.Length; index++)
					{
						ms.WriteByte(Payload[index]);
					}
				}

				return ms.ToArray();
			}
		}

		public void Parse(byte[] sourceBytes)
		{
			// Reads without range checks, so sourceBytes must hold at least the fixed fields and
			// the MIF block, or an IndexOutOfRangeException is thrown.
			int byteIndex = 0;

			MessageType = (MessageType)sourceBytes[byteIndex++];

			int len = sourceBytes[byteIndex++];

			RetryNumber    = Convert.ToInt32(sourceBytes[byteIndex++]);
			SequenceNumber = (RetryNumber >> 3) & 0x0F;
			RetryNumber    = RetryNumber & 0x03;


			VehicleId =  sourceBytes[byteIndex++] << 8;
			VehicleId |= sourceBytes[byteIndex++];

			Mif = ScaledMIFReader.ReadFull(sourceBytes, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);

			VehicleStatus =  sourceBytes[byteIndex++] << 8;
			VehicleStatus |= sourceBytes[byteIndex++];

			AreaNumber =  sourceBytes[byteIndex++] << 8;
			AreaNumber |= sourceBytes[byteIndex++];

			len = sourceBytes.Length - byteIndex;
			if (len > 0)
			{
				Payload = new byte[len];
				Array.Copy(sourceBytes, byteIndex, Payload, 0, len);
				byteIndex += len;
			}
			else
			{
				Payload = [];
			}
		}

		void IRequiresAllowUnScaledMIF.SetAllowUnScaledMIF(bool value)
		{
			_allowUnscaledMIF = value;
		}
	}
}
