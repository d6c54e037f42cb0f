/*
 * Encodes and decodes an event notification payload. The payload is an event byte, an action byte
 * and a flag set, followed only by the optional fields whose flag bits are set. Each optional
 * property setter raises its bit in _flags, so ToByte writes exactly the fields that were
 * assigned. Parse reads the flags first and then uses the same Has* checks to decide which fields
 * follow. The field order in ToByte and Parse follows the bit order 0x01 to 0x80 and must stay
 * identical in both methods, or every field after a mismatch is read from the wrong offset.
 */
using System;
using System.IO;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	public class EventNotification : BasePacket
	{
		/// <summary>
		/// Presence bits for the optional fields. Only the property setters or a wholesale
		/// replacement in Parse change them, and no single bit is ever cleared.
		/// </summary>
		private NotificationFlags _flags;

		public EventType NotificationEvent { get; set; }
		public ActionType NotificationAction { get; set; }

		private int _objectId;
		private int _objectId2;
		private int _objectId3;
		private ushort _sequenceNumber;
		private ushort _jobIndex;
		private ulong _bookingID;
		private byte _jobLegIndex;
		private string _description;

		#region Flags
		/// <summary>
		/// Bit order also fixes the order on the wire: after the flags, the field for the lowest
		/// set bit comes first.
		/// </summary>
		public enum NotificationFlags
		{
			ObjectIDPresent = 0x01,
			SequenceNumberPresent = 0x02,
			JobIndexPresent = 0x04,
			BookingIDPresent = 0x08,
			JobLegIndexPresent = 0x10,
			DescriptionPresent = 0x20,
			ObjectID2Present = 0x40,
			ObjectID3Present = 0x80,
		}

		public bool HasObjectID
		{
			get
			{
				return (_flags & NotificationFlags.ObjectIDPresent) != 0;
			}
		}

		public bool HasSequenceNumber
		{
			get
			{
				return (_flags & NotificationFlags.SequenceNumberPresent) != 0;
			}
		}

		public bool HasJobIndex
		{
			get
			{
				return (_flags & NotificationFlags.JobIndexPresent) != 0;
			}
		}

		public bool HasBookingID
		{
			get
			{
				return (_flags & NotificationFlags.BookingIDPresent) != 0;
			}
		}

		public bool HasJobLegIndex
		{
			get
			{
				return (_flags & NotificationFlags.JobLegIndexPresent) != 0;
			}
		}

		public bool HasDescription
		{
			get
			{
				return (_flags & NotificationFlags.DescriptionPresent) != 0;
			}
		}

		public bool HasObjectID2
		{
			get
			{
				return (_flags & NotificationFlags.ObjectID2Present) != 0;
			}
		}

		public bool HasObjectID3
		{
			get
			{
				return (_flags & NotificationFlags.ObjectID3Present) != 0;
			}
		}

		#endregion

		#region Types
		/// <summary>
		/// Sent as a single byte by ordinal, so inserting a member in the middle shifts the wire
		/// value of every later member. Parse casts any received byte without checking that it is a
		/// defined member.
		/// </summary>
		public enum EventType
		{
			Undefined = 0,
			DriverAlert,
			ServiceAreaTrigger,
			ExternalAvailability,
			PaymentTerminalConnection,
			DirectCustomerCall,
			PaymentTerminalUpdate,
			MeterWaitingTime,
			RCCISecurityCodeValidation,
			CreditCardTransaction,
			PaymentTerminalEvent,
			SoftwareUpdate,
			LORRIRIA8020MeterTariffTableUpdate,
			LORRIRIA8020MeterFirmwareUpdate,
			LORRIRIA8030IFBoxFirmwareUpdate,
			MeterConnection,
			MeterExtras,
			SoftwareUpdateDownload,
			Application,
			SoftmeterCharge,
			Meter,
			CurrentShiftNumber,
			LogonRecovery,
			StartupRecovery,
			CreditCardTransactionReversal,
			SensorDynamicsTrigger,
		}

		/// <summary>
		/// Also sent as one byte by ordinal; append new actions at the end only.
		/// </summary>
		// The wire values of On, Off, PauseOn and the Call* actions are unknown: they are appended after Performed.
		public enum ActionType
		{
			Undefined = 0,
			Acknowledgement,
			Crossing,
			Entrance,
			Exit,
			Available,
			Break,
			Unavailable,
			Connected,
			Disconnected,
			Started,
			Finished,
			Engaged,
			Failed,
			Changed,
			Closed,
			Crashed,
			Killed,
			Stopped,
			Performed,
			On,
			Off,
			PauseOn,
			CallStarted,
			CallEnded,
			CallInProgress
		}
		#endregion

		#region Parameters
		/// <summary>
		/// Assigning any value, including 0, marks the field present, and nothing but Parse
		/// overwriting _flags unmarks it; every setter below behaves the same way.
		/// </summary>
		public int ObjectID {
			get { return _objectId; }
			set {
				_flags |= NotificationFlags.ObjectIDPresent;
				_objectId =  value;
			}
		}

		public ushort SequenceNumber {
			get { return _sequenceNumber; }
			set {
				_flags |= NotificationFlags.SequenceNumberPresent;
				_sequenceNumber = value;
			}
		}

		public ushort JobIndex {
			get { return _jobIndex; }
			set {
				_flags |= NotificationFlags.JobIndexPresent;
				_jobIndex = value;
			}
		}

		public ulong BookingID {
			get { return _bookingID; }
			set {
				_flags |= NotificationFlags.BookingIDPresent;
				_bookingID=  value;
			}
		}

		public byte JobLegIndex
		{
			get { return _jobLegIndex; }
			set
			{
				_flags |= NotificationFlags.JobLegIndexPresent;
				_jobLegIndex = value;
			}
		}

		public string Description {
			get { return _description; }
			set {
				_flags |= NotificationFlags.DescriptionPresent;
				_description = value;
			}
		}

		public int ObjectID2
		{
			get { return _objectId2; }
			set
			{
				_flags |= NotificationFlags.ObjectID2Present;
				_objectId2 = value;
			}
		}

		public int ObjectID3
		{
			get { return _objectId3; }
			set
			{
				_flags |= NotificationFlags.ObjectID3Present;
				_objectId3 = value;
			}
		}
		#endregion

		#region Protocol
		/// <summary>
		/// Example: with ObjectID and Description set, _flags is 0x21, so the output is the event
		/// byte, the action byte, the flags, the ObjectID, then the description text.
		/// </summary>
		public byte[] ToByte()
		{
			using (MemoryStream bytes = new MemoryStream())
			{
				WriteBigEndian(bytes, (byte)NotificationEvent);
				WriteBigEndian(bytes, (byte)NotificationAction);

				// When MoreFlags reports a size of zero, a single 0 byte is written instead, so
				// there is always something at the position where Parse reads its flags.
				MoreFlags moreFlags = new MoreFlags((uint)_flags);
				if (moreFlags.Size > 0)
				{
					moreFlags.ToStream(bytes);
				}
				else
				{
					bytes.WriteByte(0);
				}

				if (HasObjectID)
				{
					WriteBigEndian(bytes, _objectId);
				}

				if (HasSequenceNumber)
				{
					WriteBigEndian(bytes, _sequenceNumber);
				}

				if (HasJobIndex)
				{
					WriteBigEndian(bytes, _jobIndex);
				}

				if (HasBookingID)
				{
					WriteBigEndian(bytes, _bookingID);
				}

				if (HasJobLegIndex)
				{
					WriteBigEndian(bytes, _jobLegIndex);
				}

				if (HasDescription)
				{
					var text = new NullTerminatedText(_description);
					text.ToStream(bytes);
				}

				if (HasObjectID2)
				{
					WriteBigEndian(bytes, _objectId2);
				}

				if (HasObjectID3)
				{
					WriteBigEndian(bytes, _objectId3);
				}

				return bytes.ToArray();
			}
		}



		/// <summary>
		/// Reads from offset 0 in the same order as ToByte. Fields whose flag is clear keep
		/// whatever value they held before, so on a reused instance the getters can return stale
		/// values; check the Has* property first.
		/// </summary>
		public void Parse(byte[] data)
		{
			int index = 0;

			byte eventValue;
			ReadBigEndian(data, ref index, out eventValue);
			NotificationEvent = (EventType)eventValue;

			byte actionValue;
			ReadBigEndian(data, ref index, out actionValue);
			NotificationAction = (ActionType)actionValue;

			var flags = new MoreFlags();
			flags.Parse(data, ref index);
			// Replaces all presence bits, so flags raised by earlier property assignments are
			// dropped; bits above 0x80 are kept but select no field.
			_flags = (NotificationFlags)flags.ToUInt32();

			if (HasObjectID)
			{
				ReadBigEndian(data, ref index, out _objectId);
			}

			if (HasSequenceNumber)
			{
				ReadBigEndian(data, ref index, out _sequenceNumber);
			}

			if (HasJobIndex)
			{
				ReadBigEndian(data, ref index, out _jobIndex);
			}

			if (HasBookingID)
			{
				ReadBigEndian(data, ref index, out _bookingID);
			}

			if (HasJobLegIndex)
			{
				ReadBigEndian(data, ref index, out _jobLegIndex);
			}

			if (HasDescription)
			{
				// The description runs to its terminator, so the offsets of ObjectID2 and
				// ObjectID3 depend on its length.
				var text = new NullTerminatedText();
				text.Parse(data, ref index);
				_description = text.Text;
			}

			if (HasObjectID2)
			{
				ReadBigEndian(data, ref index, out _objectId2);
			}

			if (HasObjectID3)
			{
				ReadBigEndian(data, ref index, out _objectId3);
			}
		}

		#endregion
	}
}
