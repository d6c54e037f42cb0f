using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Vehicle module with the driver logon settings: manual logon, PIN change, disclaimer and
	/// terms, driver points and alerts, the logged-off reminder, the screen power rules and the
	/// foreign currencies allowed. HasValidData stays false until a module has been parsed, so
	/// callers can fall back to what they stored before.
	/// </summary>
	public class VehicleDriverLogonSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			None = 0,
			NoManualLogon = 1,
			DriverPINChangeEnabled = 2,
			DisclaimerInUse = 4,
			DriverTermsAndConditionsInUse = 8,
			DriverPointsEnabled = 16,
			DriverAlertsEnabled = 32,
			DriverLogonRemindersEnabled = 64,
			DriverLogonRemindersBeepOnReceipt = 128,
			DriverLogonRemindersAnnounced = 256,
			ScreenPowerOffSpeedEnabled = 512,
			EnableVehicleDefectReportOnDemand = 1024,
			OfflineModeDoesNotRequireInternet = 2048,
		}

		/// <summary>
		/// Whether the screen is kept on while logged off.
		/// </summary>
		public enum ScreenSaverBehaviourWhenLoggedOff
		{
			Normal = 0,
			Always = 1,
		}

		private MoreFlags _settingFlags;

		public Flag Flags => _settingFlags == null ? Flag.None : (Flag)_settingFlags.ToUInt32();

		public bool HasValidData => _settingFlags != null;

		public bool NoManualLogon => Convert.ToBoolean(Flags & Flag.NoManualLogon);

		public bool IsDriverPINChangeEnabled => Convert.ToBoolean(Flags & Flag.DriverPINChangeEnabled);

		public bool IsDisclaimerInUse => Convert.ToBoolean(Flags & Flag.DisclaimerInUse);

		public bool IsDriverTermsAndConditionsInUse => Convert.ToBoolean(Flags & Flag.DriverTermsAndConditionsInUse);

		public bool DriverPointsEnabled => Convert.ToBoolean(Flags & Flag.DriverPointsEnabled);

		public bool IsDriverAlertsEnabled => Convert.ToBoolean(Flags & Flag.DriverAlertsEnabled);

		public bool IsDriverLogonRemindersEnabled => Convert.ToBoolean(Flags & Flag.DriverLogonRemindersEnabled);

		public bool IsDriverLogonRemindersBeepOnReceipt => Convert.ToBoolean(Flags & Flag.DriverLogonRemindersBeepOnReceipt);

		public bool IsDriverLogonRemindersAnnounced => Convert.ToBoolean(Flags & Flag.DriverLogonRemindersAnnounced);

		public bool IsScreenPowerOffSpeedEnabled => Convert.ToBoolean(Flags & Flag.ScreenPowerOffSpeedEnabled);

		public bool EnableVehicleDefectReportOnDemand => Convert.ToBoolean(Flags & Flag.EnableVehicleDefectReportOnDemand);

		public bool OfflineModeDoesNotRequireInternet => Convert.ToBoolean(Flags & Flag.OfflineModeDoesNotRequireInternet);

		public string DriverLogonReminderMessage { get; private set; } = string.Empty;

		public int DriverLogonReminderMessageDelay_s { get; private set; }

		/// <summary>
		/// Seconds before the reminder hides itself; -1 (the message default) keeps it shown.
		/// </summary>
		public int DriverLogonReminderMessageAutohide_s { get; private set; } = -1;

		public int ScreenPowerOffSpeedThreshold_MetersPerSecond { get; private set; }

		public ScreenSaverBehaviourWhenLoggedOff ScreenSaverBehavior { get; private set; }

		public List<string> AllowedForeignCurrencyCodes { get; } = new List<string>();

		public VehicleDriverLogonSettings() { }

		/// <summary>
		/// Reads the flags, the reminder message (null terminated), its delay and autohide time
		/// (one byte each, seconds; an autohide of 0 keeps the message shown), the screen power-off
		/// speed (one byte, m/s), the screen saver behaviour (one byte), then a count byte and that
		/// many null-terminated currency codes.
		/// </summary>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			var text = new NullTerminatedText();
			text.Parse(bytes, ref byteIndex);
			DriverLogonReminderMessage = text.Text;
			DriverLogonReminderMessageDelay_s = bytes[byteIndex++];
			int autohide = bytes[byteIndex++];
			DriverLogonReminderMessageAutohide_s = autohide == 0 ? -1 : autohide;
			ScreenPowerOffSpeedThreshold_MetersPerSecond = bytes[byteIndex++];
			ScreenSaverBehavior = (ScreenSaverBehaviourWhenLoggedOff)bytes[byteIndex++];
			AllowedForeignCurrencyCodes.Clear();
			int currencyCount = bytes[byteIndex++];
			for (int i = 0; i < currencyCount; i++)
			{
				text = new NullTerminatedText();
				text.Parse(bytes, ref byteIndex);
				AllowedForeignCurrencyCodes.Add(text.Text);
			}
		}
	}
}
