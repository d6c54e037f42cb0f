namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    ///  Format of the Status Report packet, after command & length bytes
    ///  Byte Offsets: 	3 4 5 6 7 8 9 a b c 
    ///                  Clock H:M:S 	InRpt 	InSta 	OutSta 	MaxS 	Dist 	Chan Jobs 	Idx 	Status
    /// </summary>
    public class StatusReport : BasePacket
    {
        /// <summary>
        /// Represents the operational status of the GPS antenna in a device, indicating whether it is functioning correctly
        /// or if there are issues such as being open or shorted.
        /// </summary>
        /// <remarks>Use this enum to determine the health of the GPS antenna connection. Typical
        /// scenarios include diagnosing connectivity problems or verifying that the antenna is properly attached before
        /// starting navigation or tracking tasks. The values correspond to hardware detection results and can be used
        /// to present meaningful diagnostics to users or log events for maintenance purposes.</remarks>
        public enum GPSAntennaStatus : int
        {
            /// <summary>
            /// see documentation
            /// </summary>
            GPSAntennaOK = 0,
            /// <summary>
            /// see documentation
            /// </summary>
            GPSAntennaShort = 1,
            /// <summary>
            /// see documentation
            /// </summary>
            GPSAntennaOpen = 2,
            /// <summary>
            /// see documentation
            /// </summary>
            Unknown = 3
        };
        /// <summary>
        /// Header and trailer lengths only matter as their sum: ToByte always allocates 13 bytes,
        /// one per field written, with JobIndex taking two.
        /// </summary>
        private const int STATUS_REPORT_PAYLOAD_HEADER_LENGTH = 9;

        private const int STATUS_REPORT_PAYLOAD_TRAILER_LENGTH = 4;

        private const int STATUS_REPORT_PAYLOAD_OVERALL_LENGTH = STATUS_REPORT_PAYLOAD_HEADER_LENGTH + STATUS_REPORT_PAYLOAD_TRAILER_LENGTH;

        private enum InputReportStatus : int
        {
            DoNotPersistToDataBase = 0x00000004,    // If set this will prevent the status report from writing to the drivers database.
            CrashDumpAvailable = 0x00000080,    // Indicates that a crash dump file is available on the vehicle for collecting
        }
		/// <summary>
		/// Only bits 0-1 of InputReport are read, so the result is always one of the four
		/// GPSAntennaStatus values, 0 to 3.
		/// </summary>
		public GPSAntennaStatus GPSAntennaOK
		{
			get
			{ 
				return (GPSAntennaStatus)(InputReport & 0x03); 
			}
		}

        /// <summary>
        /// True when bit 7 (0x80) of InputReport is set.
        /// </summary>
        public bool CrashDumpAvailable
        {
            get
            {
                return (InputReport & (int)InputReportStatus.CrashDumpAvailable) != 0;
            }
        }
        /// <summary>
        /// set to true to be wriiten to the DB
        /// </summary>
        public bool PersistToDataBase
        {
            // The wire bit is inverted: set means do not persist, so a default InputReport of 0
            // means the report is persisted.
            get
            {
                return ((InputReport & (int)InputReportStatus.DoNotPersistToDataBase) == 0);
            }

            set
            {
                if (value)
                {
                    // Clearing bit 2 leaves the antenna and crash dump bits untouched.
                    InputReport &= ~((int)InputReportStatus.DoNotPersistToDataBase);
                }
                else
                {
                    InputReport |= ((int)InputReportStatus.DoNotPersistToDataBase);
                }
            }
        }
        public Int32 ClockHour { get; set; }
        public Int32 ClockMinute { get; set; }
        public Int32 ClockSecond { get; set; }
        /// <summary>
        /// 		
        /// 		bit		definition
        /// 		0-1		GPS Antenna Status
        /// 				00 		OK
        /// 				01 		SHORT
        /// 				10		OPEN
        /// 				11		DISCONNECTED
        /// 		2		Persist Status Report to Database
        /// 				0 		False (do not write to database)
        /// 				1		True  (Write to database - the default)
        /// 		3-7		Not Used
        /// </summary>
		public Int32 InputReport { get; set; }
        /// <summary>
        /// see comments
        /// </summary>
        /// 		bit 	definition		every 250ms , 4 of the documented bits are set
        /// 		0	 	GE0-IGN
        /// 		1		GE1-BRK
        /// 		2		GI2-DOOR1
        /// 		3		GI3-DOOR2
        /// 		4		GI4
        /// 		5		GI5-VPI
        /// 		6		GI6-SWB1
        /// 		7		GI7-SWB2
        public Int32 InputStatus { get; set; }
        /// 		bit 	definition
        /// 		0	 	GIO-WARN
        /// 		1		GO1-FFUL
        /// 		2		GO2-DSUp ? "Driver Logged On"
        /// 		3		GO3-DSDn
        /// 		4		GO4-ARM
        /// 		5		GO5
        /// 		6		GO6-ELBP
        /// 		7		GO7-EAP
		public Int32 OutputStatus { get; set; }

		public Int32 MaxSpeedSinceLastReport_kph { get; set; }
		public Int32 DistanceSinceLastReport_km { get; set; }
        public Int32 RadioChannel { get; set; }
        public Int32 JobCount { get; set; }
        public Int32 JobIndex { get; set; }
        public JobStatusType JobStatus { get; set; }

        /// <summary>
        /// Each field is truncated to one byte, so values above 255 wrap; for example a
        /// MaxSpeedSinceLastReport_kph of 300 goes out as 44.
        /// </summary>
        public byte[] ToByte()
        {

            int count = 0;

            byte[] bytes = new byte[STATUS_REPORT_PAYLOAD_OVERALL_LENGTH];

            bytes[count++] = (byte)(ClockHour & 0xFF);
            bytes[count++] = (byte)(ClockMinute & 0xFF);
            bytes[count++] = (byte)(ClockSecond & 0xFF);
            bytes[count++] = (byte)(InputReport & 0xFF);
            bytes[count++] = (byte)(InputStatus & 0xFF);
            bytes[count++] = (byte)(OutputStatus & 0xFF);
            bytes[count++] = (byte)(MaxSpeedSinceLastReport_kph & 0xFF);
            bytes[count++] = (byte)(DistanceSinceLastReport_km & 0xFF);
            bytes[count++] = (byte)(RadioChannel & 0xFF);
            bytes[count++] = (byte)(JobCount & 0xFF);
            // JobIndex is the only two-byte field, written high byte first; bits above 16 are
            // dropped.
            bytes[count++] = (byte)((JobIndex & 0x0000FF00) >> 8);
            bytes[count++] = (byte)(JobIndex & 0x000000FF);
            bytes[count++] = (byte)((int)JobStatus & 0xFF);

            return bytes;
        }
        /// <summary>
        /// Parse reads exactly 13 bytes from offset 0, in the same order as ToByte; a shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void Parse(byte[] SourceBytes)
        {

            int count = 0;

            ClockHour = SourceBytes[count++];
            ClockMinute = SourceBytes[count++];
            ClockSecond = SourceBytes[count++];
            InputReport = SourceBytes[count++];
            InputStatus = SourceBytes[count++];
            OutputStatus = SourceBytes[count++];
            MaxSpeedSinceLastReport_kph = SourceBytes[count++];
            DistanceSinceLastReport_km = SourceBytes[count++];
            RadioChannel = SourceBytes[count++];
            JobCount = SourceBytes[count++];

            // Big-endian: bytes 0x01 0x02 give JobIndex 258.
            JobIndex = (SourceBytes[count++] << 8);
            JobIndex |= SourceBytes[count++];

            JobStatus = (JobStatusType)SourceBytes[count++];

        }



    }
}
