/*
 * Builds, serializes and parses the server's reply to a driver logon, and maps it onto the web
 * API's LoginResponseData model. State lives in private fields plus several bit words:
 * _fieldsFlags marks which optional fields are present, _control2Flags gates a second group of
 * fields, and _controlFlags and _maintenanceFlags carry feature bits. Property setters update the
 * presence bits as values are assigned. ToByte then writes a fixed header, the presence word and
 * each present field in a fixed order, and Parse reads the same order back, using the presence
 * bits to decide whether each field is in the stream. ToWebLoginResponse only reads properties, so
 * it works the same after filling the object in code or after Parse.
 */
using System;
using System.IO;
using System.Linq;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	/// <summary>
	/// The wire layout is positional: ToByte and Parse must test the same presence bits in the same
	/// order, so a new field has to be added at the same point in both methods and given a bit in
	/// the matching flag word.
	/// </summary>
	public class LogonResponse : BasePacket
	{
		/// <summary>
		/// The control2 flags are currently only send at the end of the block, but before the names.
		/// Should changed when the protocol version supports it.
		/// </summary>
		private LogonControl2Flags _control2Flags;

		/// <summary>
		/// The driver id.
		/// </summary>
		private int _driverID;

		/// <summary>
		/// Sent as a single byte, so only the low 8 bits of the value survive; for example 300
		/// (0x12C) goes out as 44 (0x2C).
		/// </summary>
		private int _logonRejectData;

		/// <summary>
		/// Held as an int but sent as two bytes, high byte first; the ValidTime setter clamps it to
		/// the signed 16-bit range before storing it.
		/// </summary>
		private int _validTime;

		/// <summary>
		/// Uses the same two-byte encoding as _validTime, and the same clamping through
		/// PenaltyTimeRemainingMinutes.
		/// </summary>
		private int _penaltyTimeRemainingMinutes;

		/// <summary>
		/// Sent as two bytes, high byte first, with no clamping, so 70000 (0x11170) goes out as
		/// 0x1170, which Parse reads back as 4464.
		/// </summary>
		private int _cityID;

		/// <summary>
		/// Feature bits that travel as their own flag word, written only while
		/// LogonControlFlagsPresent is set in _fieldsFlags; the Flags setter keeps that presence
		/// bit in step with whether any control bit is set.
		/// </summary>
		private LogonControlFlags _controlFlags;

		/// <summary>
		/// Presence word that drives both ToByte and Parse: each bit either says an optional field
		/// follows in the stream or is itself a boolean setting with no payload. Setters for
		/// optional values set their bit, and Parse overwrites the whole word from the stream
		/// before reading anything that depends on it.
		/// </summary>
		private FieldsFlag _fieldsFlags;

		/// <summary>
		/// Vehicle maintenance bits, written and read only when both Control2FlagPresent (in
		/// _fieldsFlags) and VehicleMaintenanceFlagsPresent (in _control2Flags) are set.
		/// </summary>
		private VehicleMaintenanceFlag _maintenanceFlags;

		/// <summary>
		/// Has no public setter: only Parse fills it, and ToByte writes it back when
		/// ServerSupportedFeaturesPresent is set, so a response built in code sends zero here.
		/// </summary>
		private uint _serverSupportedFeatures;

		/// <summary>
		/// The system id.
		/// </summary>
		private string _systemID = "";

		/// <summary>
		/// Capped at 15 characters when ToByte writes it, and the capped value is stored back into
		/// this field.
		/// </summary>
		private string _driverTaxNumber = "";

		private string _driverName = "";

		private string _logonMessage = "";

		/// <summary>
		/// Starts at short.MinValue. ToByte writes it only when DriverPointsPresent is set, and
		/// ToWebLoginResponse reports null instead of it when that bit is clear.
		/// </summary>
		private short _driverPoints = -32768;

		/// <summary>
		/// Written as a null-terminated string with no length cap whenever DriverSettingsPresent is
		/// set, and the setter sets that bit even for an empty string.
		/// </summary>
		private string _driverSettings = "";

		/// <summary>
		/// Its presence bit lives in _control2Flags rather than _fieldsFlags, and it is serialized
		/// only when Control2FlagPresent is also set.
		/// </summary>
		private string _MobileSessionToken = "";

		/// <summary>
		/// The fleet sequence number that the driver is logged onto.
		/// </summary>
		public int FleetSequenceNumber { get; set; }

		/// <summary>
		/// A new instance has no presence bits set, and Result holds the enum's zero value,
		/// LogonSuccessful, so IsLogonSuccessful is true until Result is assigned.
		/// </summary>
		public LogonResponse()
		{
		}

		public bool IsLogonSuccessful
		{
			get { return Result == LogonResponseType.LogonSuccessful; }
		}

		/// <summary>
		/// Written as one byte; Parse casts whatever byte arrives, so values outside
		/// LogonResponseType are kept as they are.
		/// </summary>
		public LogonResponseType Result { get; set; }

		/// <summary>
		/// Only the low 40 bits are sent, as five bytes with the high byte first; for example
		/// 0x0100000002 goes out as 01 00 00 00 02.
		/// </summary>
		public ulong DriverConditions { get; set; }

		/// <summary>
		/// The serial number of the vehicle.
		/// </summary>
		public int SerialNumber { get; set; }

		/// <summary>
		/// The vehicle number of the vehicle the driver is in.
		/// </summary>
		public int VehicleID { get; set; }

		/// <summary>
		/// The vehicle name of the vehicle that the driver is in.
		/// </summary>
		public string CarNumber { get; set; } = "";

		/// <summary>
		/// ToByte always writes the trailing strings from here on, but Parse reads them only when
		/// bytes remain after the optional fields, so a shorter message leaves them at their
		/// previous values (empty on a new instance).
		/// </summary>
		public string DriverFirstName { get; set; } = "";

		public string DriverLastName { get; set; } = "";

		public string ExtendedConditions { get; set; } = "";

		public string BaseVersionNumber { get; set; } = "";

		/// <summary>
		/// Each of the three statistics is sent as one byte when DriverRatingPresent is set, so
		/// values outside 0-255 lose their high bits.
		/// </summary>
		public short DriverAcceptPercentage { get; set; }

		public short DriverReliabilityRating { get; set; }

		public short DriverStarRating { get; set; }

		/// <summary>
		/// The supported communication channel types available for the Driver.
		/// </summary>
		public SupportedAudioChannelType SupportedAudioChannels { get; set; }

		/// <summary>
		/// Is VOIP enabled?
		/// </summary>
		public bool SupportsVoip
		{
			// Both the voice channel presence bit and the Voip bit must be set; while the presence
			// bit is clear, any value in SupportedAudioChannels is ignored.
			get { return SupportedVoiceChannelTypePresent && (SupportedAudioChannels & SupportedAudioChannelType.Voip) == SupportedAudioChannelType.Voip; }
		}

		/// <summary>
		/// Additional logon reject data e.g. POLICE_CHECK_REQUIRED.
		/// </summary>
		public int LogonRejectData
		{
			get { return _logonRejectData; }
			set
			{
				_logonRejectData = value;
				// Assigning any value, including 0, marks the reject byte as present.
				_fieldsFlags |= FieldsFlag.LogonRejectDataBytePresent;
			}
		}

		/// <summary>
		/// Setting the value always marks it present; for example 40000 is stored as 32767 and sent
		/// as the bytes 7F FF.
		/// </summary>
		public int ValidTime
		{
			get { return _validTime; }
			set
			{
				// Clamp to the range of a signed short.
				_validTime = Math.Max(Math.Min(32767, value), -32768);
				_fieldsFlags |= FieldsFlag.ValidTimePresent;
			}
		}

		/// <summary>
		/// The number of minutes left in the penalty.
		/// </summary>
		public int PenaltyTimeRemainingMinutes
		{
			get { return _penaltyTimeRemainingMinutes; }
			set
			{
				// Clamp to the range of a signed short.
				_penaltyTimeRemainingMinutes = Math.Max(Math.Min(32767, value), -32768);
				// Marks the two-byte penalty field present even when the clamped value is 0.
				_fieldsFlags |= FieldsFlag.PenaltyTimePresent;
			}
		}

		public LogonControlFlags Flags
		{
			get { return _controlFlags; }
			set
			{
				_controlFlags = value;
				// Clearing every control bit also clears LogonControlFlagsPresent, so ToByte then
				// leaves out the control word instead of sending zero.
				if (_controlFlags != 0)
				{
					_fieldsFlags |= FieldsFlag.LogonControlFlagsPresent;
				}
				else
				{
                    _fieldsFlags &= ~(FieldsFlag.LogonControlFlagsPresent);
				}
			}
		}

		/// <summary>
		/// True only after CityID has been assigned or Parse found the city field in the stream;
		/// the value itself may still be 0.
		/// </summary>
		public bool IsCityIDPresent
		{
			get { return ((_fieldsFlags & FieldsFlag.CityIDPresent) == FieldsFlag.CityIDPresent); }
		}

		/// <summary>
		/// Each of these boolean properties changes a copy of the control bits and assigns it
		/// through Flags, so LogonControlFlagsPresent is updated with every change.
		/// </summary>
		public bool HasMobileSupervisorCarStatus
		{
			get { return (_controlFlags & LogonControlFlags.HasMobileSupervisorCarStatusAbility) != 0; }
			set
			{
				var controls = _controlFlags;
				if (value)
					controls |= LogonControlFlags.HasMobileSupervisorCarStatusAbility;
				else
					controls &= ~(LogonControlFlags.HasMobileSupervisorCarStatusAbility);
				Flags = controls;
			}
		}

		public bool HasMobileSupervisorAreaStatus
		{
			get { return (_controlFlags & LogonControlFlags.HasMobileSupervisorAreaStatusAbility) != 0; }
			set
			{
				var controls = _controlFlags;
				if (value)
					controls |= LogonControlFlags.HasMobileSupervisorAreaStatusAbility;
				else
					controls &= ~(LogonControlFlags.HasMobileSupervisorAreaStatusAbility);
				Flags = controls;
			}
		}

		public bool HasMobileSupervisorMessageCar
		{
			get { return (_controlFlags & LogonControlFlags.HasMobileSupervisorMessageCarAbility) != 0; }
			set
			{
				var controls = _controlFlags;
				if (value)
					controls |= LogonControlFlags.HasMobileSupervisorMessageCarAbility;
				else
					controls &= ~(LogonControlFlags.HasMobileSupervisorMessageCarAbility);
				Flags = controls;
			}
		}

		public bool IsTechnician
		{
			get { return (_controlFlags & LogonControlFlags.IsTechnician) != 0; }
			set
			{
				var controls = _controlFlags;
				if (value)
					controls |= LogonControlFlags.IsTechnician;
				else
					controls &= ~(LogonControlFlags.IsTechnician);
				Flags = controls;
			}
		}

		/// <summary>
		/// This bit, EnableDetailedTracking and DriverPinExpire travel only in the wire packet;
		/// ToWebLoginResponse does not copy them into the web model.
		/// </summary>
		public bool HasShiftLogonPenalty
		{
			get { return (_controlFlags & LogonControlFlags.ShiftLogonPenalty) != 0; }
			set
			{
				var controls = _controlFlags;
				if (value)
					controls |= LogonControlFlags.ShiftLogonPenalty;
				else
					controls &= ~(LogonControlFlags.ShiftLogonPenalty);
				Flags = controls;
			}
		}

		public bool EnableDetailedTracking
		{
			get { return (_controlFlags & LogonControlFlags.EnableDetailedTracking) != 0; }
			set
			{
				var controls = _controlFlags;
				if (value)
					controls |= LogonControlFlags.EnableDetailedTracking;
				else
					controls &= ~(LogonControlFlags.EnableDetailedTracking);
				Flags = controls;
			}
		}

		public bool DriverPinExpire
		{
			get { return (_controlFlags & LogonControlFlags.DriverPinExpire) != 0; }
			set
			{
				var controls = _controlFlags;
				if (value)
					controls |= LogonControlFlags.DriverPinExpire;
				else
					controls &= ~(LogonControlFlags.DriverPinExpire);
				Flags = controls;
			}
		}

		/// <summary>
		/// Convert.ToBoolean on the masked enum is true for any nonzero result, so this tests the
		/// single tax-number bit.
		/// </summary>
		public bool IsDriverTaxNumberPresent
		{
			get { return Convert.ToBoolean(_fieldsFlags & FieldsFlag.DriverTaxNumberPresent); }
		}

		public string DriverTaxNumber
		{
			get { return _driverTaxNumber; }
			set
			{
				_driverTaxNumber = value;
				// Any assignment, including an empty string, marks the field present, so ToByte
				// writes it even when it is empty.
				_fieldsFlags |= FieldsFlag.DriverTaxNumberPresent;
			}
		}

		public bool IsDriverNamePresent
		{
			get { return Convert.ToBoolean(_fieldsFlags & FieldsFlag.DriverNamePresent); }
		}

		public string DriverName
		{
			get { return _driverName; }
			set
			{
				_driverName = value;
				_fieldsFlags |= FieldsFlag.DriverNamePresent;
			}
		}

		public int CityID
		{
			get { return _cityID; }
			set
			{
				_cityID = value;
				_fieldsFlags |= FieldsFlag.CityIDPresent;
			}
		}

		public bool HasValidTime
		{
			get { return ((_fieldsFlags & FieldsFlag.ValidTimePresent) == FieldsFlag.ValidTimePresent); }
		}

		/// <summary>
		/// Debugging view of the presence word; ToString on the [Flags] enum lists the names of the
		/// set bits, so a word of 10 gives ValidTimePresent, CityIDPresent.
		/// </summary>
		public string Fields_Flag
		{
			get { return _fieldsFlags.ToString(); }
		}

		/// <summary>
		/// Always sent as two bytes, high byte first, between the control word and the logon
		/// message, with no presence bit.
		/// </summary>
		public int FleetPattern { get; set; }

		public string LogonMessage
		{
			get { return _logonMessage; }
			set
			{
				_logonMessage = value;
				// No length cap is applied when this is written, unlike the car number, driver
				// name and tax number.
				_fieldsFlags |= FieldsFlag.LogonMessagePresent;
			}
		}

		public string RegistrationNumber { get; set; } = "";

		public bool IsDriverPointsPresent
		{
			get { return Convert.ToBoolean(_fieldsFlags & FieldsFlag.DriverPointsPresent); }
		}

		public short DriverPoints
		{
			get { return _driverPoints; }
			set
			{
				_driverPoints = value;
				// Parse also goes through this setter, which sets again the bit it has just read.
				_fieldsFlags |= FieldsFlag.DriverPointsPresent;
			}
		}

		/// <summary>
		/// Only Parse can set this, so a response built in code sends 0 if OdometerReadingPresent
		/// is turned on.
		/// </summary>
		public int OdometerReading { get; private set; }

		public string DriverSettings
		{
			get { return _driverSettings; }
			set
			{
				_driverSettings = value;
				_fieldsFlags |= FieldsFlag.DriverSettingsPresent;
			}
		}

		/// <summary>
		/// This bit and the three similar ones below carry no payload: the setting travels only
		/// inside the presence word, so ToByte and Parse read and write no extra bytes for it.
		/// </summary>
		public bool DriverCanUseNavigationFeedback
		{
			get { return (_fieldsFlags & FieldsFlag.DriverCanUseNavigationFeedback) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.DriverCanUseNavigationFeedback;
				else
					_fieldsFlags &= ~(FieldsFlag.DriverCanUseNavigationFeedback);
			}
		}

		public bool AdvanceBookingOptionAvailable
		{
			get { return (_fieldsFlags & FieldsFlag.AdvanceBookingOptionAvail) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.AdvanceBookingOptionAvail;
				else
					_fieldsFlags &= ~(FieldsFlag.AdvanceBookingOptionAvail);
			}
		}

		public bool VehicleOnApproachAvailable
		{
			get { return (_fieldsFlags & FieldsFlag.VehicleOnApproachAvail) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.VehicleOnApproachAvail;
				else
					_fieldsFlags &= ~(FieldsFlag.VehicleOnApproachAvail);
			}
		}

		/// <summary>
		/// Alerts driver to "Short job" if less than 50% of job is travelled in plot
		/// </summary>
		public bool ShortJobRewardPlotEnabled
		{
			get { return (_fieldsFlags & FieldsFlag.ShortJobRewardPlotEnabled) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.ShortJobRewardPlotEnabled;
				else
					_fieldsFlags &= ~(FieldsFlag.ShortJobRewardPlotEnabled);
			}
		}

		/// <summary>
		/// Setting MeterVehicleType does not set this bit; it must be turned on separately for the
		/// type byte to be sent.
		/// </summary>
		public bool MeterVehicleTypePresent
		{
			get { return (_fieldsFlags & FieldsFlag.MeterVehicleTypePresent) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.MeterVehicleTypePresent;
				else
					_fieldsFlags &= ~(FieldsFlag.MeterVehicleTypePresent);
			}
		}

		public byte MeterVehicleType { get; set; }

		/// <summary>
		/// Gate for the whole second flag group: ToByte writes _control2Flags and every field that
		/// depends on it only while this is set, and none of the setters for those fields turn it
		/// on.
		/// </summary>
		public bool Control2FlagPresent
		{
			get { return (_fieldsFlags & FieldsFlag.Control2FlagPresent) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.Control2FlagPresent;
				else
					_fieldsFlags &= ~(FieldsFlag.Control2FlagPresent);
			}
		}

		/// <summary>
		/// Turns on writing _serverSupportedFeatures as a flag word right after the control2 word.
		/// </summary>
		public bool ServerSupportedFeaturesPresent
		{
			get { return (_fieldsFlags & FieldsFlag.ServerSupportedFeaturesPresent) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.ServerSupportedFeaturesPresent;
				else
					_fieldsFlags &= ~(FieldsFlag.ServerSupportedFeaturesPresent);
			}
		}

		/// <summary>
		/// The booleans from here to DriverHasLocalDestinationAbility only edit _control2Flags, so
		/// they change the wire output only if Control2FlagPresent is set.
		/// </summary>
		public bool IsExternalAvailabilityOptionPresent
		{
			get { return (_control2Flags & LogonControl2Flags.HasExternalAvailabilityOption) != 0; }
			set
			{
				if (value)
					_control2Flags |= LogonControl2Flags.HasExternalAvailabilityOption;
				else
					_control2Flags &= ~(LogonControl2Flags.HasExternalAvailabilityOption);
			}
		}

		public bool AllowFakeGPS
		{
			get { return (_control2Flags & LogonControl2Flags.AllowFakeGPS) != 0; }
			set
			{
				if (value)
					_control2Flags |= LogonControl2Flags.AllowFakeGPS;
				else
					_control2Flags &= ~(LogonControl2Flags.AllowFakeGPS);
			}
		}

		public bool DriverHasDirectCustomerCallAbility
		{
			get { return (_control2Flags & LogonControl2Flags.DriverHasDirectCustomerCallAbility) != 0; }
			set
			{
				if (value)
					_control2Flags |= LogonControl2Flags.DriverHasDirectCustomerCallAbility;
				else
					_control2Flags &= ~(LogonControl2Flags.DriverHasDirectCustomerCallAbility);
			}
		}

		public bool DriverHasLocalDestinationAbility
		{
			get { return (_control2Flags & LogonControl2Flags.DriverHasLocalDestinationAbility) != 0; }
			set
			{
				if (value)
					_control2Flags |= LogonControl2Flags.DriverHasLocalDestinationAbility;
				else
					_control2Flags &= ~(LogonControl2Flags.DriverHasLocalDestinationAbility);
			}
		}

		/// <summary>
		/// Control2FlagPresent must also be set before the maintenance word is written or read.
		/// </summary>
		public bool VehicleMaintenanceFlagsPresent
		{
			get { return (_control2Flags & LogonControl2Flags.VehicleMaintenanceFlagsPresent) != 0; }
			set
			{
				if (value)
					_control2Flags |= LogonControl2Flags.VehicleMaintenanceFlagsPresent;
				else
					_control2Flags &= ~(LogonControl2Flags.VehicleMaintenanceFlagsPresent);
			}
		}

		/// <summary>
		/// Normally kept in step by the MobileSessionToken setter; turning it on by hand with an
		/// empty token sends an empty string.
		/// </summary>
		public bool MobileSessionTokenPresent {
			get { return (_control2Flags & LogonControl2Flags.MobileSessionTokenPresent) != 0; }
			set {
				if (value)
					_control2Flags |= LogonControl2Flags.MobileSessionTokenPresent;
				else
					_control2Flags &= ~(LogonControl2Flags.MobileSessionTokenPresent);
			}
		}
		public bool EndOfShiftReportTypePresent {
			get { return (_control2Flags & LogonControl2Flags.EndOfShiftReportTypePresent) != 0; }
			set {
				if (value)
					_control2Flags |= LogonControl2Flags.EndOfShiftReportTypePresent;
				else
					_control2Flags &= ~(LogonControl2Flags.EndOfShiftReportTypePresent);
			}
		}

		/// <summary>
		/// Set automatically by the DriverID setter, which never clears it.
		/// </summary>
		public bool DriverIDPresent {
			get { return (_control2Flags & LogonControl2Flags.DriverIDPresent) != 0; }
			set {
				if (value)
					_control2Flags |= LogonControl2Flags.DriverIDPresent;
				else
					_control2Flags &= ~(LogonControl2Flags.DriverIDPresent);
			}
		}

		public bool SystemIDPresent {
			get { return (_control2Flags & LogonControl2Flags.SystemIDPresent) != 0; }
			set {
				if (value)
					_control2Flags |= LogonControl2Flags.SystemIDPresent;
				else
					_control2Flags &= ~(LogonControl2Flags.SystemIDPresent);
			}
		}

		/// <summary>
		/// Gates the three one-byte statistics written after the server features word.
		/// </summary>
		public bool DriverRatingPresent
		{
			get { return (_fieldsFlags & FieldsFlag.DriverRatingPresent) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.DriverRatingPresent;
				else
					_fieldsFlags &= ~(FieldsFlag.DriverRatingPresent);
			}
		}

		/// <summary>
		/// Besides gating the channel byte, SupportsVoip also checks this bit.
		/// </summary>
		public bool SupportedVoiceChannelTypePresent
		{
			get { return (_fieldsFlags & FieldsFlag.SupportedVoiceChannelTypePresent) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.SupportedVoiceChannelTypePresent;
				else
					_fieldsFlags &= ~(FieldsFlag.SupportedVoiceChannelTypePresent);
			}
		}

		public bool OdometerReadingPresent
		{
			get { return (_fieldsFlags & FieldsFlag.OdometerReadingPresent) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.OdometerReadingPresent;
				else
					_fieldsFlags &= ~(FieldsFlag.OdometerReadingPresent);
			}
		}

		/// <summary>
		/// These maintenance booleans only edit _maintenanceFlags, and that word reaches the stream
		/// only when Control2FlagPresent and VehicleMaintenanceFlagsPresent are both set.
		/// </summary>
		public bool ShiftStartOdometerReadingsRequired
		{
			get { return (_maintenanceFlags & VehicleMaintenanceFlag.ShiftStartAskDriverForCurrentOdometer) != 0; }
			set
			{
				if (value)
					_maintenanceFlags |= VehicleMaintenanceFlag.ShiftStartAskDriverForCurrentOdometer;
				else
					_maintenanceFlags &= ~(VehicleMaintenanceFlag.ShiftStartAskDriverForCurrentOdometer);
			}
		}

		public bool ShiftStartDisplaySoftmeterTotals
		{
			get { return (_maintenanceFlags & VehicleMaintenanceFlag.ShiftStartShowSoftmeterTotals) != 0; }
			set
			{
				if (value)
					_maintenanceFlags |= VehicleMaintenanceFlag.ShiftStartShowSoftmeterTotals;
				else
					_maintenanceFlags &= ~(VehicleMaintenanceFlag.ShiftStartShowSoftmeterTotals);
			}
		}

		public bool ShiftEndOdometerReadingsRequired
		{
			get { return (_maintenanceFlags & VehicleMaintenanceFlag.ShiftEndAskDriverForCurrentOdometer) != 0; }
			set
			{
				if (value)
					_maintenanceFlags |= VehicleMaintenanceFlag.ShiftEndAskDriverForCurrentOdometer;
				else
					_maintenanceFlags &= ~(VehicleMaintenanceFlag.ShiftEndAskDriverForCurrentOdometer);
			}
		}

		public bool ShiftEndDisplaySoftmeterTotals
		{
			get { return (_maintenanceFlags & VehicleMaintenanceFlag.ShiftEndShowSoftmeterTotals) != 0; }
			set
			{
				if (value)
					_maintenanceFlags |= VehicleMaintenanceFlag.ShiftEndShowSoftmeterTotals;
				else
					_maintenanceFlags &= ~(VehicleMaintenanceFlag.ShiftEndShowSoftmeterTotals);
			}
		}

		public bool DefectReportEnabled
		{
			get { return (_maintenanceFlags & VehicleMaintenanceFlag.DriverDefectReportsEnabled) != 0; }
			set
			{
				if (value)
					_maintenanceFlags |= VehicleMaintenanceFlag.DriverDefectReportsEnabled;
				else
					_maintenanceFlags &= ~(VehicleMaintenanceFlag.DriverDefectReportsEnabled);
			}
		}

		/// <summary>
		/// Normally driven by the DriverNumber setter, which sets it only for positive numbers.
		/// </summary>
		public bool DriverNumberPresent
		{
			get { return (_fieldsFlags & FieldsFlag.DriverNumberPresent) != 0; }
			set
			{
				if (value)
					_fieldsFlags |= FieldsFlag.DriverNumberPresent;
				else
					_fieldsFlags &= ~(FieldsFlag.DriverNumberPresent);
			}
		}

		private int _driverNumber;
		public int DriverNumber
		{
			get { return _driverNumber; }
			set
			{
				_driverNumber = value;
				// Zero or negative numbers clear the presence bit, so they are not sent; Parse
				// also goes through this setter, so a received value of 0 clears the bit it has
				// just read.
				DriverNumberPresent = _driverNumber > 0;
			}
		}

		public string MobileSessionToken {
			get { return _MobileSessionToken; }
			set {
				_MobileSessionToken = value;
				// A null or empty token clears its control2 bit, so no token string is written.
				MobileSessionTokenPresent = !string.IsNullOrEmpty(_MobileSessionToken);
			}
		}
		/// <summary>
		/// Assigning this does not set EndOfShiftReportTypePresent; the byte is sent only when that
		/// bit and Control2FlagPresent are both set.
		/// </summary>
		public byte EndOfShiftReportType { get; set; }

		public int DriverID {
			get { return _driverID; }
			set {
				_driverID = value;
				// Any assignment, including 0, marks the driver id present in the control2 word.
				_control2Flags |= LogonControl2Flags.DriverIDPresent;
			}
		}
		public string SystemID {
			get { return _systemID; }
			set {
				_systemID = value;
				// Marks the system id present even for an empty string; on the wire it comes after
				// the end-of-shift byte and the driver id.
				_control2Flags |= LogonControl2Flags.SystemIDPresent;
			}
		}

		/// <summary>
		/// The web api version number of the server. This is of the format [Major].[Minor] e.g. 1.0
		/// </summary>
		public string WebApiVersionNumber { get; set; } = "";

		/// <summary>
		/// Copies the decoded values into the web API model. Optional numbers whose presence bit is
		/// clear become null, and groups with no source here are filled with default-constructed
		/// objects.
		/// </summary>
		public LoginResponseData ToWebLoginResponse()
		{
            LogonEndOfShiftReportType? eosReportType = null;
            // The report type is kept only when its presence bit is set and the byte matches a
            // defined LogonEndOfShiftReportType value; any other byte, or a missing field, gives
            // null.
            if (EndOfShiftReportTypePresent && Enum.IsDefined(typeof(LogonEndOfShiftReportType), (int)EndOfShiftReportType)) {
                eosReportType = (LogonEndOfShiftReportType)(int)EndOfShiftReportType;
            }

			// SerialNumber is handed over as decimal text, while the other nested values are
			// copied as they are.
			var loginResponse = new LoginResponseData
			{
				Fleet = new LogonFleetData
				{
					CityID = CityID,
					FleetPattern = FleetPattern,
					FleetID = FleetSequenceNumber,
				},
				Vehicle = new LogonVehicleData
				{
					SerialNumber = SerialNumber.ToString(),
					VehicleID = VehicleID,
					CarNumber = CarNumber,
					OdometerReading = this.OdometerReading,
					MeterVehicleType = this.MeterVehicleType,
				},
				RegistrationNumber = RegistrationNumber,
				Driver = new LogonDriverData
				{
					DriverNumber = DriverNumber,
					DriverID = DriverID,
					DriverName = DriverName,
					DriverTaxNumber = DriverTaxNumber,
					DriverFirstName = DriverFirstName,
					DriverLastName = DriverLastName
				}
			};

			// DriverPoints and ValidTime become null when absent instead of exposing their
			// defaults, but PenaltyTimeRemaining is copied even when its presence bit is clear.
			loginResponse.DriverPoints = IsDriverPointsPresent ? DriverPoints : (int?)null;
			loginResponse.ValidTime = HasValidTime ? ValidTime : (int?)null;
			loginResponse.Conditions = DriverConditions;
			loginResponse.ExtendedConditions = ExtendedConditions;
			loginResponse.PenaltyTimeRemaining = PenaltyTimeRemainingMinutes;
			// Only five of the presence-word bits are mirrored here; the rest stay in the wire
			// packet.
			loginResponse.FieldFlags = new LogonFieldFlags
			{
				AdvancedBookingOptionAvail = AdvanceBookingOptionAvailable,
				ShortJobRewardPlotEnabled = ShortJobRewardPlotEnabled,
				OdometerReadingPresent = OdometerReadingPresent,
				MeterVehicleTypePresent = MeterVehicleTypePresent,
				ValidTimePresent = HasValidTime
			};
			loginResponse.DriverStatistics = new DriverStatistics
			{
				DriverAcceptPercentage = DriverAcceptPercentage,
				DriverReliabilityRating = DriverReliabilityRating,
				DriverStarRating = DriverStarRating
			};

			// Fully qualified because the nested LogonControlFlags enum in this class hides the
			// web model type of the same name.
			loginResponse.LogonControlFlags = new MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.LogonControlFlags
			{
				AllowFakeGPS = AllowFakeGPS,
				DriverHasDirectCustomerCallAbility = DriverHasDirectCustomerCallAbility,
				IsTechnician = IsTechnician,
				HasMobileSupervisorAreaStatus = HasMobileSupervisorAreaStatus,
				HasMobileSupervisorCarStatus = HasMobileSupervisorCarStatus,
				HasMobileSupervisorMessageCar = HasMobileSupervisorMessageCar,
				DriverHasLocalDestinationAbility = DriverHasLocalDestinationAbility,
				HasExternalAvailabilityOption = IsExternalAvailabilityOptionPresent
			};
			loginResponse.VehicleMaintenanceFlags = new VehicleMaintenanceFlags
			{
				ShiftStartOdometerReadingsRequired = ShiftStartOdometerReadingsRequired,
				ShiftStartDisplaySoftmeterTotals = ShiftStartDisplaySoftmeterTotals,
				ShiftEndOdometerReadingsRequired = ShiftEndOdometerReadingsRequired,
				ShiftEndDisplaySoftmeterTotals = ShiftEndDisplaySoftmeterTotals,
				DefectReportEnabled = DefectReportEnabled
			};

			// Server supported features are not mapped; the web model gets an empty
			// LogonServerSupportedFeatures.
			loginResponse.SupportedFeatures = new LogonServerSupportedFeatures();
			// VoIP follows SupportsVoip, so it needs both the channel presence bit and the Voip
			// bit.
			loginResponse.SupportedChannelTypes = new SupportedChannelTypes {VoIP = SupportsVoip};
			// Each settings section is a new default object; nothing from DriverSettings is copied
			// into them.
			loginResponse.Settings = new SessionSettings
			{
				CoverJob = new CoverJobSettings(),
				Job = new JobSettings(),
				Meter = new MeterSettings(),
				PaymentGateway = new PaymentGatewaySettings(),
				Statistics = new StatisticsSettings(),
				Tracking = new TrackingSettings()
			};

            // The token and system id are copied without checking their control2 bits, so the web
            // model gets whatever the properties hold.
            loginResponse.MobileSessionToken = MobileSessionToken;
            loginResponse.EndOfShiftReportType = eosReportType;
            loginResponse.SystemID = SystemID;
			return loginResponse;
		}

		/// <summary>
		/// Write the packet content as a byte array that can be sent in a Taxi Message packet.
		/// </summary>
		public byte[] ToByte()
		{
			// The layout is a fixed header, the presence word, the optional fields in ascending
			// bit order with FleetPattern always written in the middle, then the control2-gated
			// fields, and finally six strings that are always written.
			using (var bb = new MemoryStream())
			{
				bb.WriteByte((byte) (int) Result);
				// Five bytes of DriverConditions, bits 39 down to 0; any higher bits are dropped.
				bb.WriteByte((byte) ((DriverConditions >> 32) & (uint) 0xFF));
				bb.WriteByte((byte) ((DriverConditions >> 24) & (uint) 0xFF));
				bb.WriteByte((byte) ((DriverConditions >> 16) & (uint) 0xFF));
				bb.WriteByte((byte) ((DriverConditions >> 8) & (uint) 0xFF));
				bb.WriteByte((byte) ((DriverConditions >> 0) & (uint) 0xFF));
				// Serial number as four bytes, high byte first; VehicleID keeps only its low 16
				// bits and the fleet sequence number only its low 8.
				bb.WriteByte((byte) (SerialNumber >> 24));
				bb.WriteByte((byte) (SerialNumber >> 16));
				bb.WriteByte((byte) (SerialNumber >> 8));
				bb.WriteByte((byte) SerialNumber);
				bb.WriteByte((byte) (VehicleID >> 8));
				bb.WriteByte((byte) VehicleID);
				bb.WriteByte((byte) FleetSequenceNumber);
				// Car numbers of 16 or more characters are cut to 15, and the cut value is
				// assigned back to CarNumber, so serializing changes the object; for example a
				// 20-character name keeps its first 15.
				if (CarNumber.Length >= 16)
				{
					CarNumber = CarNumber.Substring(0, 15);
				}
				var vehicleName = new NullTerminatedText(CarNumber);
				vehicleName.ToStream(bb);

				// The presence word is written through MoreFlags, and each later optional field is
				// written only if its bit is set here, matching the checks in Parse.
				var moreFlags = new MoreFlags((uint) _fieldsFlags);
				moreFlags.ToStream(bb);

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.LogonRejectDataBytePresent) > 0)
				{
					bb.WriteByte((byte) _logonRejectData);
				}

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.ValidTimePresent) > 0)
				{
					bb.WriteByte((byte) (_validTime >> 8));
					bb.WriteByte((byte) _validTime);
				}

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.PenaltyTimePresent) > 0)
				{
					bb.WriteByte((byte) (_penaltyTimeRemainingMinutes >> 8));
					bb.WriteByte((byte) _penaltyTimeRemainingMinutes);
				}

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.CityIDPresent) > 0)
				{
					bb.WriteByte((byte) (_cityID >> 8));
					bb.WriteByte((byte) _cityID);
				}

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.DriverNamePresent) > 0)
				{
					// Same 15-character cap and write-back as the car number.
					if (_driverName.Length >= 16)
					{
						_driverName = _driverName.Substring(0, 15);
					}
					var driverName = new NullTerminatedText(_driverName);
					driverName.ToStream(bb);
				}

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.DriverTaxNumberPresent) > 0)
				{
					if (_driverTaxNumber.Length >= 16)
					{
						_driverTaxNumber = _driverTaxNumber.Substring(0, 15);
					}
					var driverTaxNumber = new NullTerminatedText(_driverTaxNumber);
					driverTaxNumber.ToStream(bb);
				}

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.LogonControlFlagsPresent) > 0)
				{
					var controlFlags = new MoreFlags((uint) _controlFlags);
					controlFlags.ToStream(bb);
				}

				// FleetPattern has no presence bit and always takes two bytes; Parse reads it at
				// this same point.
				bb.WriteByte((byte) (FleetPattern >> 8));
				bb.WriteByte((byte) FleetPattern);


				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.LogonMessagePresent) > 0)
				{
					var logonMessage = new NullTerminatedText(_logonMessage);
					logonMessage.ToStream(bb);
				}

				if (Convert.ToBoolean((uint) _fieldsFlags & (uint) FieldsFlag.DriverPointsPresent))
				{
					bb.WriteByte((byte) (_driverPoints >> 8));
					bb.WriteByte((byte) (_driverPoints));
				}

				if ((((uint) _fieldsFlags) & (uint) FieldsFlag.DriverSettingsPresent) > 0)
				{
					var driverSettings = new NullTerminatedText(_driverSettings);
					driverSettings.ToStream(bb);
				}

				// Driver number as four bytes, high byte first; when set through DriverNumber it
				// is present only for positive numbers.
				if ((_fieldsFlags & FieldsFlag.DriverNumberPresent) != 0)
				{
					bb.WriteByte((byte) (_driverNumber >> 24));
					bb.WriteByte((byte) (_driverNumber >> 16));
					bb.WriteByte((byte) (_driverNumber >> 8));
					bb.WriteByte((byte) (_driverNumber));
				}

				// One byte, gated by its own presence bit rather than by whether MeterVehicleType
				// was assigned.
				if (MeterVehicleTypePresent)
				{
					bb.WriteByte(MeterVehicleType);
				}

				// Second flag word; every field from the maintenance flags to the system id
				// depends on it being written.
				if (Control2FlagPresent)
				{
					var control2Flags = new MoreFlags((uint) _control2Flags);
					control2Flags.ToStream(bb);
				}

				if (ServerSupportedFeaturesPresent)
				{
					var serverFlags = new MoreFlags(_serverSupportedFeatures);
					serverFlags.ToStream(bb);
				}

				if (DriverRatingPresent)
				{
					bb.WriteByte((byte)DriverAcceptPercentage);
					bb.WriteByte((byte)DriverReliabilityRating);
					bb.WriteByte((byte)DriverStarRating);
				}

				// Channel types as one byte, so only the low 8 bits of the enum value are kept.
				if (SupportedVoiceChannelTypePresent)
				{
					bb.WriteByte((byte)SupportedAudioChannels);
				}

				// Written through WriteBigEndian; Parse reads it back with ReadBigEndian at the
				// same position.
				if (OdometerReadingPresent)
				{
					WriteBigEndian(bb, OdometerReading);
				}

				// Each control2-gated field needs both Control2FlagPresent and its own bit in
				// _control2Flags, and the order here (maintenance flags, token, report type,
				// driver id, system id) must match Parse.
				if (Control2FlagPresent && VehicleMaintenanceFlagsPresent)
				{
					var maintFlags = new MoreFlags((uint)_maintenanceFlags);
					maintFlags.ToStream(bb);
				}

				if (Control2FlagPresent && MobileSessionTokenPresent) {
					var mobileSessionToken = new NullTerminatedText(_MobileSessionToken);
					mobileSessionToken.ToStream(bb);
				}
				if (Control2FlagPresent && EndOfShiftReportTypePresent) {
					bb.WriteByte(EndOfShiftReportType);
				}

				if (Control2FlagPresent && DriverIDPresent) {
					WriteBigEndian(bb, DriverID);
				}
				if (Control2FlagPresent && SystemIDPresent) {
					var systemid = new NullTerminatedText(_systemID);
					systemid.ToStream(bb);
				}

				// The six trailing strings have no presence bits and are always written in this
				// order; Parse treats them as optional by checking for remaining bytes.
				var firstName = new NullTerminatedText(DriverFirstName);
				firstName.ToStream(bb);

				var lastName = new NullTerminatedText(DriverLastName);
				lastName.ToStream(bb);

				var rego = new NullTerminatedText(RegistrationNumber);
				rego.ToStream(bb);

				var extendedConditions = new NullTerminatedText(ExtendedConditions);
				extendedConditions.ToStream(bb);

				var baseVersion = new NullTerminatedText(BaseVersionNumber);
				baseVersion.ToStream(bb);

				var webAPIVersion = new NullTerminatedText(WebApiVersionNumber);
				webAPIVersion.ToStream(bb);

				return bb.ToArray();
			}
		}

		/// <summary>
		/// Parse the packet content from a byte array
		/// </summary>
		public void Parse(byte[] sourceBytes)
		{
			// pos is the read cursor shared through ref with NullTerminatedText.Parse,
			// MoreFlags.Parse and ReadBigEndian, so each reader moves it past what it consumed.
			// The array must hold every field the presence bits announce, or the direct byte reads
			// throw IndexOutOfRangeException. Fields whose bits are clear keep whatever values the
			// instance already held.
			int pos = 0;

			// Parse result
			Result = (LogonResponseType) sourceBytes[pos++];

			// Parse driver conditions
			DriverConditions = ((ulong) sourceBytes[pos++]) << 32;
			// Five bytes rebuild DriverConditions, with the first one in bits 32-39; for example
			// 01 00 00 00 02 gives 0x0100000002.
			DriverConditions += ((ulong) sourceBytes[pos++]) << 24;
			DriverConditions += ((ulong) sourceBytes[pos++]) << 16;
			DriverConditions += ((ulong) sourceBytes[pos++]) << 8;
			DriverConditions += ((ulong) sourceBytes[pos++]);

			// Parse serial number
			SerialNumber = sourceBytes[pos++] << 24;
			// Assembled as an int, so a first byte of 0x80 or more gives a negative serial number,
			// matching how ToByte split it.
			SerialNumber += (sourceBytes[pos++] << 16);
			SerialNumber += (sourceBytes[pos++] << 8);
			SerialNumber += (sourceBytes[pos++]);

			// Parse vehicle id
			VehicleID = sourceBytes[pos++] << 8;
			VehicleID += sourceBytes[pos++];

			FleetSequenceNumber = sourceBytes[pos++];

			// One NullTerminatedText instance is reused for several strings, and its Text is read
			// right after each Parse call.
			var text = new NullTerminatedText();
			text.Parse(sourceBytes, ref pos);
			CarNumber = text.Text;

			var moreFlags = new MoreFlags();
			moreFlags.Parse(sourceBytes, ref pos);
			// The presence word read from the stream replaces any bits set earlier and decides
			// which optional fields follow.
			_fieldsFlags = (FieldsFlag) moreFlags.ToUInt32();

			// Each optional field is read only if its bit is set, in exactly the order ToByte
			// writes them; leaving one out or reordering it shifts every later read.
			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.LogonRejectDataBytePresent) > 0)
			{
				_logonRejectData = sourceBytes[pos++];
			}

			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.ValidTimePresent) > 0)
			{
				// The two bytes are combined without sign extension, so the result is between 0
				// and 65535.
				_validTime = sourceBytes[pos++] << 8;
				_validTime |= sourceBytes[pos++];
			}

			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.PenaltyTimePresent) > 0)
			{
				_penaltyTimeRemainingMinutes = sourceBytes[pos++] << 8;
				_penaltyTimeRemainingMinutes |= sourceBytes[pos++];
			}

			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.CityIDPresent) > 0)
			{
				_cityID = sourceBytes[pos++] << 8;
				_cityID |= sourceBytes[pos++];
			}

			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.DriverNamePresent) > 0)
			{
				text.Parse(sourceBytes, ref pos);
				_driverName = text.Text;
			}

			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.DriverTaxNumberPresent) > 0)
			{
				text.Parse(sourceBytes, ref pos);
				_driverTaxNumber = text.Text;
			}

			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.LogonControlFlagsPresent) > 0)
			{
				// The control word is read back as one byte here, so only bits 0-7 of
				// _controlFlags can come from the stream.
				_controlFlags = (LogonControlFlags) sourceBytes[pos++];
			}

			FleetPattern = sourceBytes[pos++] << 8;
			FleetPattern = FleetPattern | sourceBytes[pos++];

			if ((((uint) _fieldsFlags) & (uint) FieldsFlag.LogonMessagePresent) > 0)
			{
				text.Parse(sourceBytes, ref pos);
				_logonMessage = text.Text;
			}

			if (Convert.ToBoolean((uint) _fieldsFlags & (uint) FieldsFlag.DriverPointsPresent))
			{
				// Cast to short after the shift so the high byte carries the sign; the bytes FF FE
				// give -2.
				DriverPoints = (short) (sourceBytes[pos++] << 8);
				DriverPoints = (short) (DriverPoints | sourceBytes[pos++]);
			}

			if (Convert.ToBoolean((uint) _fieldsFlags & (uint) FieldsFlag.DriverSettingsPresent))
			{
				var nullText = new NullTerminatedText();
				nullText.Parse(sourceBytes, ref pos);
				_driverSettings = nullText.ToString();
				// (Don't reformat the driver settings yet - that will be done when they're used.)
			}

			// DriverNumberPresent here reads the bit just loaded from the stream.
			if (DriverNumberPresent)
			{
				var driverNum = (sourceBytes[pos++] << 24);
				driverNum += (sourceBytes[pos++] << 16);
				driverNum += (sourceBytes[pos++] << 8);
				driverNum += (sourceBytes[pos++]);
				DriverNumber = driverNum;
			}

			if (MeterVehicleTypePresent)
			{
				MeterVehicleType = (byte) sourceBytes[pos++];
			}

			// The control2 word must be read before any field below that tests its bits.
			if (Control2FlagPresent)
			{
				var moreFlags2 = new MoreFlags();
				moreFlags2.Parse(sourceBytes, ref pos);
				_control2Flags = (LogonControl2Flags) moreFlags2.ToUInt32();
			}

			if (ServerSupportedFeaturesPresent)
			{
				var moreFlags3 = new MoreFlags();
				moreFlags3.Parse(sourceBytes, ref pos);
				_serverSupportedFeatures = moreFlags3.ToUInt32();
			}

			if (DriverRatingPresent)
			{
				DriverAcceptPercentage = sourceBytes[pos++];
				DriverReliabilityRating = sourceBytes[pos++];
				DriverStarRating = sourceBytes[pos++];
			}

			if (SupportedVoiceChannelTypePresent)
			{
				SupportedAudioChannels = (SupportedAudioChannelType)sourceBytes[pos++];
			}

			if (OdometerReadingPresent)
			{
				ReadBigEndian(sourceBytes, ref pos, out int reading);
				OdometerReading = reading;
			}

			if (Control2FlagPresent && VehicleMaintenanceFlagsPresent)
			{
				var maintFlags = new MoreFlags();
				maintFlags.Parse(sourceBytes, ref pos);
				_maintenanceFlags = (VehicleMaintenanceFlag)maintFlags.ToUInt32();
			}

			if (Control2FlagPresent && MobileSessionTokenPresent) {
				var nullText = new NullTerminatedText();
				nullText.Parse(sourceBytes, ref pos);
				_MobileSessionToken = nullText.Text;
			}
			if ( Control2FlagPresent && EndOfShiftReportTypePresent) {
				EndOfShiftReportType = (byte)sourceBytes[pos++];
			}
			if (Control2FlagPresent && DriverIDPresent) {
				// Reads straight into the backing field, so the DriverID setter's side effect does
				// not run; the bit is already set from the control2 word.
				ReadBigEndian(sourceBytes, ref pos, out _driverID);
			}
			// The system id is the last gated field, so anything after it is taken as the trailing
			// strings.
			if (Control2FlagPresent && SystemIDPresent) {
				var nullText = new NullTerminatedText();
				nullText.Parse(sourceBytes, ref pos);
				_systemID = nullText.Text;
			}

			// The trailing strings are read only if bytes remain, and once any remain, all six are
			// expected in order.
			if (pos < sourceBytes.Length)
			{
				text.Parse(sourceBytes, ref pos);
				DriverFirstName = text.Text;

				text.Parse(sourceBytes, ref pos);
				DriverLastName = text.Text;

				text.Parse(sourceBytes, ref pos);
				RegistrationNumber = text.Text;

				text.Parse(sourceBytes, ref pos);
				ExtendedConditions = text.Text;

				text.Parse(sourceBytes, ref pos);
				BaseVersionNumber = text.Text;

				text.Parse(sourceBytes, ref pos);
				WebApiVersionNumber = text.Text;
			}
		}

        #region Private Members

        /// <summary>
        /// Presence word sent as the first flag word after the car number. The bits 1024, 2048,
        /// 8192 and 16384 are settings with no payload, and every other bit announces a field.
        /// </summary>
        [Flags]
        private enum FieldsFlag : uint
        {
            LogonRejectDataBytePresent = 1,

            ValidTimePresent = 2,

            PenaltyTimePresent = 4,

            CityIDPresent = 8,

            DriverNamePresent = 16,

            DriverTaxNumberPresent = 32,

            LogonControlFlagsPresent = 64,

            LogonMessagePresent = 128,

            DriverPointsPresent = 256,

            DriverSettingsPresent = 512,

            DriverCanUseNavigationFeedback = 1024,

            AdvanceBookingOptionAvail = 2048,

            DriverNumberPresent = 4096,

            VehicleOnApproachAvail = 8192,

            /// <summary>
            /// Alerts driver to "Short job" if less than 50% of the plot is travelled on a short job.
            /// </summary>
            ShortJobRewardPlotEnabled = 16384,

            MeterVehicleTypePresent = 32768,

            /// <summary>
            /// Announces the control2 word and gates all fields tied to LogonControl2Flags.
            /// </summary>
            Control2FlagPresent = 65536,

            ServerSupportedFeaturesPresent = 131072,

            DriverRatingPresent = 262144,

            SupportedVoiceChannelTypePresent = 524288,

            OdometerReadingPresent = 1048576,
        }

        /// <summary>
        /// All defined values fit in the low 8 bits, which is the part Parse reads back.
        /// </summary>
        [Flags]
        public enum LogonControlFlags : uint
        {
            ShiftLogonPenalty = 1,

            DriverPinExpire = 2,

            /// <summary>
            /// Controls whether or not GPS tracking packets are written to the DB when we "confirm" an update
            /// </summary>
            EnableDetailedTracking = 4,

            /// <summary>
            /// Support for car-specific supervisor status control
            /// </summary>
            HasMobileSupervisorCarStatusAbility = 8,

            IsTechnician = 16,

            /// <summary>
            /// Support for area-wide supervisor status control
            /// </summary>
            HasMobileSupervisorAreaStatusAbility = 32,

            /// <summary>
            /// Support for supervisor message send to car
            /// </summary>
            HasMobileSupervisorMessageCarAbility = 64,

            UnusableBit = 128,
        }

        /// <summary>
        /// Sent as the first byte of the packet; only LogonSuccessful (0) makes IsLogonSuccessful
        /// true.
        /// </summary>
        public enum LogonResponseType
        {
            LogonSuccessful = 0,

            NoDriverNumber = 1,

            WrongPinNumber = 2,

            ContactBaseForYReason = 3,

            ConnotLogonForXMinutes = 4,

            TaxiLicenseExpired = 5,

            TaxiRegistrationeExpired = 6,

            DriverLicenseExpired = 7,

            VehicleInsuranceExpired = 8,

            CompanyInitiatedExpiry = 9,

            /// <summary>
            /// Small integer driver licence expired (e.g previous "01" and high integer driver licence (e.g. "X51"
            /// now are "1" to "51" in attempt to support integer codes range)
            /// </summary>
            DriverDCExpired = 10,

            AlreadyLoggedOnInOtherVehicle = 11,

            WrongFleet = 12,

            UnauthorisedVehicle = 13,

            DriverAccountNotActive = 14,

            VehicleAccountNotActive = 15,

            VehicleInhibited = 16,

            SerialNumberNotSetupInBase = 17,

            DriverInhibited = 18,

            DoneMaximumWorkingHour = 19,

            OutsideOperatingHour = 20,

            LogonFailed = 21,

            PoliceCheckExpired = 22,

            MedicalCheckExpired = 23,

            DefensiveDrivingCheckExpired = 24,

            LeaseCheckExpired = 25,

            FingerPrintCheckExpired = 26,

            PermitRegistrartionExpired = 27,

            MedallionExpired = 28,

            USLicenseExpired = 29,

            /// <summary>
            /// The largest value, still within the single byte used on the wire.
            /// </summary>
            Other = 255,
        }

        /// <summary>
        /// Second control2flags.
        /// </summary>
        [Flags]
        public enum LogonControl2Flags : uint
        {
            /// <summary>
            /// Support for vehicle suspend (in addition to support) If both are present
            /// HasMobileSupervisorCarStatus and DriverHasMobileSupervisorSuspendedCar, then the 
            /// existing verions of DrMaM will report "Suspend" capability - the existing
            /// behaviour that is different from anticipated behaviour by the end user.
            /// 1 - HasMobileSupervisorSuspendedCar flag will be set.
            /// 0 - HasMobileSupervisorCarStatus flag will be set.
            /// </summary>
            DriverHasMobileSupervisorSuspendedCar = 1,

            /// <summary>
            /// Sets flag for DrMaMGSM.dll only, in DrMaM causes DirectGPSTracking frame and 
            /// </summary>
            EnableDetailedLoggingForGSM = 2,

            /// <summary>
            /// For enabling the external control of availability. The inidication will be displayed/toggled in DrMaM.
            /// </summary>
            HasExternalAvailabilityOption = 4,

            DriverHasDirectCustomerCallAbility = 8,

            /// <summary>
            /// Required for Gateway to allow fake GPS
            /// DEPRECATED
            /// </summary>
            AllowFakeGPS = 16,

            /// <summary>
            /// Whether any vehicle maintenance flags are sent from mobility server
            /// </summary>
            VehicleMaintenanceFlagsPresent = 32,

            /// <summary>
            /// Indicates that driver uses local destination option or not
            /// </summary>
            DriverHasLocalDestinationAbility = 64,

            /// <summary>
            /// Is token present?
            /// </summary>
            MobileSessionTokenPresent = 128,

            /// <summary>
            /// Type of report to generate for end of shift.
            /// </summary>
            EndOfShiftReportTypePresent = 256,

            /// <summary>
            /// Is driver id present?
            /// </summary>
            DriverIDPresent = 512,

            /// <summary>
            /// Is the system id present?
			/// If this flag is present then the system id follows after the mobile session token string byte array.
            /// </summary>
            SystemIDPresent = 1024,
        }

        /// <summary>
        /// Private bit set behind the shift start, shift end and defect report booleans; it reaches
        /// the stream as its own flag word only when both control2 gates are set.
        /// </summary>
        [Flags]
        private enum VehicleMaintenanceFlag : uint
        {
            /// <summary>
            /// Driver should only be prompted to enter current odometer reading at the start of a shift
            /// onto a vehicle.
            /// </summary>
            ShiftStartAskDriverForCurrentOdometer = 1 << 0,

            /// <summary>
            /// Driver should be presented with soft meter tallies when logging on at the start of a shift.
            /// - To be ignored if ShiftStartAskDriverForCurrentOdometer flag is present.
            /// </summary>
            ShiftStartShowSoftmeterTotals = 1 << 1,

            /// <summary>
            /// Driver should only be prompted to enter current odometer reading at end of a shift
            /// off a vehicle.
            /// </summary>
            ShiftEndAskDriverForCurrentOdometer = 1 << 2,

            /// <summary>
            /// Driver should be presented with soft meter tallies when logging off at the end of a shift.
            /// - To be ignored if ShiftEndAskDriverForCurrentOdometer flag is present.
            /// - Odometer reading will take preference
            /// </summary>
            ShiftEndShowSoftmeterTotals = 1 << 3,

            /// <summary>
            /// Enables driver defect reports
            /// </summary>
            DriverDefectReportsEnabled = 1 << 4,
        }

		#endregion //Private Members
	}
}
