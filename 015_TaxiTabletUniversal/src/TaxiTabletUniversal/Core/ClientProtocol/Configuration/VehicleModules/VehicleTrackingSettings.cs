using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Deals with the processing of the HST Tracking and HD3 Protocol Module.
	/// </summary>
	public class VehicleTrackingSettings : BaseVehicleSetting
	{
		/// <summary>
		/// Flags
		/// </summary>
		[Flags]
		public enum Flag : int
		{
			/// <summary>
			/// These values are single-bit masks, meant to be combined and tested with bitwise AND.
			/// </summary>
			UseStandardTrackingWhenLoggedOff = 0x01,
			EnableHighGForceMonitoring = 0x02,
			GoOffDutyWhenGpsAntennaShortDetected = 0x04,
			SendGpsAntennaStateMessageWhenGpsAntennaShortDetected = 0x08,
			GoOffDutywhenGpsAntennaOpenDetected = 0x10,
			SendGpsAntennaStateMessagewhenGpsAntennaOpenDetected = 0x20,
		}

        /// <summary>
        /// Gets the app tracking report frequency.
        /// </summary>
        public int AppTrackingReportFrequency_seconds
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the app tracking frequency report exception distance.
        /// </summary>
        public int AppTrackingFrequencyReportExceptionDistance { get; private set; } = 15;

        /// <summary>
        /// Gets the app tracking report distance.
        /// </summary>
        public int AppTrackingReportDistance { get; private set; } = 10;

		private readonly MoreFlags _SettingFlags;

		/// <summary>
		/// Gets the Flags flags.
		/// </summary>
		public Flag Flags => (Flag)_SettingFlags.ToUInt32();

		/// <summary>
		/// Gets the standard report frequency seconds.
		/// </summary>
		/// <value>
		/// The standard report frequency seconds.
		/// </value>
		public int StandardReportFrequency_seconds { get; private set; } = 60;

		/// <summary>
		/// Gets the standard report exception distance.
		/// </summary>
		/// <value>
		/// The standard report exception distance.
		/// </value>
		public int StandardReportExceptionDistance { get; private set; }

		/// <summary>
		/// Gets the standard report distance.
		/// </summary>
		/// <value>
		/// The standard report distance.
		/// </value>
		public int StandardReportDistance { get; private set; }

		/// <summary>
		/// Gets the detail report frequency seconds.
		/// </summary>
		/// <value>
		/// The detail report frequency seconds.
		/// </value>
		public int DetailReportFrequency_seconds { get; private set; } = 30;

		/// <summary>
		/// Gets the detail report exception distance.
		/// </summary>
		/// <value>
		/// The detail report exception distance.
		/// </value>
		public int DetailReportExceptionDistance { get; private set; }

		/// <summary>
		/// Gets the detail report distance.
		/// </summary>
		/// <value>
		/// The detail report distance.
		/// </value>
		public int DetailReportDistance { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [use standard tracking when logged off].
		/// </summary>
		/// <value>
		/// <c>true</c> if [use standard tracking when logged off]; otherwise, <c>false</c>.
		/// </value>
		public bool UseStandardTrackingWhenLoggedOff { get { return (Flags & Flag.UseStandardTrackingWhenLoggedOff) != 0; } }

		/// <summary>
		/// Gets the GPS hysteresis distance.
		/// </summary>
		/// <value>
		/// The GPS hysteresis distance.
		/// </value>
		public int GPSHysteresisDistance { get; private set; }

		/// <summary>
		/// Gets the GPS hysteresis speed.
		/// </summary>
		/// <value>
		/// The GPS hysteresis speed.
		/// </value>
		public int GPSHysteresisSpeed { get; private set; }

		/// <summary>
		/// Gets the high g force speed.
		/// </summary>
		/// <value>
		/// The high g force speed.
		/// </value>
		public int HighGForceSpeed { get; private set; }

		/// <summary>
		/// Gets the high g force seconds.
		/// </summary>
		/// <value>
		/// The high g force seconds.
		/// </value>
		public int HighGForceSeconds { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [enable high g force monitoring].
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable high g force monitoring]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableHighGForceMonitoring { get { return (Flags & Flag.EnableHighGForceMonitoring) != 0; } }

		/// <summary>
		/// Gets the heading degrees trigger.
		/// </summary>
		/// <value>
		/// The heading degrees trigger.
		/// </value>
		public int HeadingDegreesTrigger { get; private set; }

        /// <summary>
        /// Gets the excessive idle trigger seconds. 
        /// </summary>
        public int ExcessiveIdleTriggerSec { get; private set; }

		/// <summary>
		/// Gets the save every x reports while on job.
		/// </summary>
		/// <value>
		/// The save every x reports while on job.
		/// </value>
		public int SaveEveryXReportsWhileOnJob { get; private set; }

		/// <summary>
		/// Gets the save every x reports while vacant.
		/// </summary>
		/// <value>
		/// The save every x reports while vacant.
		/// </value>
		public int SaveEveryXReportsWhileVacant { get; private set; }

		/// <summary>
		/// Gets the no fix GPS reset interval, in mins.
		/// </summary>
		/// <value>
		/// The no fix GPS reset interval, in mins.
		/// </value>
		public int NoFixGPSResetInterval { get; private set; }

		/// <summary>
		/// Gets the latitude reference.
		/// </summary>
		/// <value>
		/// The latitude reference.
		/// </value>
		public float LatitudeReference { get; private set; }

		/// <summary>
		/// Gets the longitude reference.
		/// </summary>
		/// <value>
		/// The longitude reference.
		/// </value>
		public float LongitudeReference { get; private set; }

		/// <summary>
		/// Gets the latitude multiplier.
		/// </summary>
		/// <value>
		/// The latitude multiplier.
		/// </value>
		public int LatitudeMultiplier { get; private set; }

		/// <summary>
		/// Gets the longitude multiplier.
		/// </summary>
		/// <value>
		/// The longitude multiplier.
		/// </value>
		public int LongitudeMultiplier { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="VehicleTrackingSettings" /> class.
		/// </summary>
		public VehicleTrackingSettings()
		{
			_SettingFlags = new MoreFlags();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VehicleTrackingSettings"/> class.
		/// </summary>
		/// <param name="flags">The flags.</param>
		public VehicleTrackingSettings(ulong flags)
		{
			_SettingFlags = new MoreFlags(flags);
		}

		/// <summary>
		/// Parses the specified bytes.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <param name="byteIndex">The byte index into the byte array</param>
		/// <param name="moduleSize">Size of the module.</param>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Settings Flags
			_SettingFlags.Clear();
			// The existing flags object is cleared and reused because the field is readonly and
			// cannot be replaced.
			_SettingFlags.Parse(bytes, ref byteIndex);
			//Standard Report Frequency - 15 sec multiplier
			this.StandardReportFrequency_seconds = bytes[byteIndex++];
			// The frequency is sent in 15-second steps, so a byte of 4 gives 60 s and 255 gives
			// 3825 s.
			this.StandardReportFrequency_seconds *= 15;
			//Standard Report Exception Distance - 50 meter multiplier
			this.StandardReportExceptionDistance = bytes[byteIndex++];
			// The distance fields are sent in 50 m steps, so a byte of 3 gives 150 m and the
			// largest value is 12750 m.
			this.StandardReportExceptionDistance *= 50;
			//Standard Report Distance - 50 meter multiplier
			this.StandardReportDistance = bytes[byteIndex++];
			this.StandardReportDistance *= 50;
			//Detail Report Frequency - 15 sec multiplier
			this.DetailReportFrequency_seconds = bytes[byteIndex++];
			this.DetailReportFrequency_seconds *= 15;
			//Detail Report Exception Distance - 50 meter multiplier
			this.DetailReportExceptionDistance = bytes[byteIndex++];
			this.DetailReportExceptionDistance *= 50;
			//Detail Report Distance - 50 meter multiplier
			this.DetailReportDistance = bytes[byteIndex++];
			this.DetailReportDistance *= 50;
			//GPS Hysteresis Distance
			this.GPSHysteresisDistance = bytes[byteIndex++];
			//GPS Hysteresis Speed
			this.GPSHysteresisSpeed = bytes[byteIndex++];
			//High G Force Speed
			this.HighGForceSpeed = bytes[byteIndex++];
			//High G Force Seconds
			this.HighGForceSeconds = bytes[byteIndex++];
			//Heading Degrees Trigger
			this.HeadingDegreesTrigger = bytes[byteIndex++];
            //Excessive Idle Trigger Seconds
            this.ExcessiveIdleTriggerSec = bytes[byteIndex++]*15; // 15 sec multiplier

            //Save History Every x Reports when on Job
            this.SaveEveryXReportsWhileOnJob = bytes[byteIndex++];
			//Save History Every x Reports when Vacant
			this.SaveEveryXReportsWhileVacant = bytes[byteIndex++];
			//No Fix counter interval (mins)
			this.NoFixGPSResetInterval = bytes[byteIndex++];
			//Latitude Reference - 4 bytes 
			this.LatitudeReference = bytes[byteIndex++] << 24 | bytes[byteIndex++] << 16 | bytes[byteIndex++] << 8 | bytes[byteIndex++];
			// The reference is read as a signed big-endian 32-bit integer, so a high first byte
			// gives a negative value. Dividing by 60000 turns it into a float; 3000000 becomes
			// 50.0.
			this.LatitudeReference /= (float)60000.00;
			//Longitude Reference - 4 bytes 
			this.LongitudeReference = (bytes[byteIndex++] << 24 | bytes[byteIndex++] << 16 | bytes[byteIndex++] << 8 | bytes[byteIndex++]);
			// The longitude reference uses the same 4-byte signed read and the same division by
			// 60000 as the latitude.
			this.LongitudeReference /= (float)60000.00;
			//Latitude Multiplier - 4 bytes 
			this.LatitudeMultiplier = bytes[byteIndex++] << 24 | bytes[byteIndex++] << 16 | bytes[byteIndex++] << 8 | bytes[byteIndex++];
			//Longitude Multiplier - 4 bytes 
			this.LongitudeMultiplier = bytes[byteIndex++] << 24 | bytes[byteIndex++] << 16 | bytes[byteIndex++] << 8 | bytes[byteIndex++];

			// The app tracking frequency is used directly as seconds, with no multiplier.
			AppTrackingReportFrequency_seconds = bytes[byteIndex++];
            // Both app tracking distances are sent in steps of 5: a byte of 3 gives 15, the same
            // as the default exception distance.
            AppTrackingFrequencyReportExceptionDistance = bytes[byteIndex++] * 5; //bumped up to match new window specifications, issue #6705
            AppTrackingReportDistance = bytes[byteIndex++] * 5;  //had evaluated a value of 50 - too small the report would barely move
		}
	}
}
