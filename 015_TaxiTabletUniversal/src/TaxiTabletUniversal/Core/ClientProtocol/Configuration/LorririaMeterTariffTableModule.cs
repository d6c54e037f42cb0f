/*
 * Parses a buffer holding tariff tables laid back to back. Each table starts with a 40-byte
 * header: a 20-byte digest, a format byte, a block count, a block size, a packed version, and
 * country, state and region bytes. The module-level Parse repeatedly calls the per-table Parse
 * with a shared index, and each successful call moves the index to the next table. The loop stops
 * at the first table that does not fit. Each table keeps a raw copy of its whole bytes, and after
 * parsing the highest raw version is written into AppState's module versions.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// Configuration pack containing all LorriRia meter tariff tables (10.44.00.00).
    /// </summary>
    public class LorririaMeterTariffTableModule : BasePacket, IConfigPacket
    {
        /// <summary>
        /// Size of all fields before filling tariff table format or block size.
        /// </summary>
        private const int TariffTableHeaderDigestSize = 20;

        /// <summary>
        /// LorriRia meter tariff table version.
        /// </summary>
        public class LorririaMeterTariffTableVersion
        {
            /// <summary>
            /// Bit layout: bits 0-6 are the year, 7-10 the month, 11-12 major and 13-15 minor. For
            /// example, 0x3318 (13080) decodes to year 24, month 6, major 2, minor 1.
            /// </summary>
            public ushort RawVersion;

            public byte Year
            {
                get { return (byte)((RawVersion >> 0) & 0x7F); }
            }

            public byte Month
            {
                get { return (byte)((RawVersion >> 7) & 0x0F); }
            }

            public byte Major
            {
                get { return (byte)((RawVersion >> 11) & 0x03); }
            }

            public byte Minor
            {
                get { return (byte)((RawVersion >> 13) & 0x07); }
            }

            public LorririaMeterTariffTableVersion(ushort value)
            {
                RawVersion = value;
            }

            public override string ToString()
            {
                var sb = new StringBuilder("\t\tTariffTableVersion:\r\n");
                sb.Append("\t\tYear\t").Append(Year.ToString()).Append("\r\n");
                sb.Append("\t\tMonth\t").Append(Month.ToString()).Append("\r\n");
                sb.Append("\t\tMajor\t").Append(Major.ToString()).Append("\r\n");
                sb.Append("\t\tMinor\t").Append(Minor.ToString()).Append("\r\n");

                return sb.ToString();
            }
        };

        /// <summary>
        /// Parsed tariff table information.
        /// </summary>
        public class LorririaMeterTariffTableInfo : ByteConverter
        {
            /// <summary>
            /// 22H - Reserved Tariff Table Format.
            /// </summary>
            public enum TariffFileFormat : byte
            {
                /// <summary>
                /// Plain tariff file, Not encrypted with no checksum.
                /// </summary>
                TFF_PLAIN = 0x00,
                /// <summary>
                /// Override Tariff, Bit 5.
                /// </summary>
                TFF_OVERRIDE = 0x20,
                TFF_COMPRESSED = 0x40,
                TFF_ENCRYPTED = 0x80
            };

            /// <summary>
            /// This is a bit-flag byte, and only the override bit (0x20) is read in this code.
            /// </summary>
            private byte TableFormat;
            public ushort BlockSize;
            public uint TableSize;
            public LorririaMeterTariffTableVersion Version;
            public byte Country;
            public byte State;
            public byte Region;

            public byte[] RawData;

            public bool IsOverride
            {
                get { return (TableFormat & (byte)TariffFileFormat.TFF_OVERRIDE) > 0; }
            }

            /// <summary>
            /// Parse the LorriRia tariff table information.
            /// </summary>
            /// <param name="data">Tariff table</param>
            /// <param name="index">Index into tariff table</param>
            /// <returns>True if parsed successfully, otherwise False.</returns>
            public bool Parse(byte[] data, ref int inindex)
            {
                // inindex is advanced only on success, so a failed parse leaves the caller's index
                // where it was; the local index walks the header fields.
                var retVal = false;
                var index = inindex;

                // The full 40-byte header must be present from inindex onward. The fields read use
                // only 29 of those bytes, but all 40 are counted in TableSize.
                if ((index + TariffTableHeaderSize) <= data.Length)
                {
                    index += TariffTableHeaderDigestSize; // Skip digest
                    TableFormat = data[index++];

                    // All tariff files not encrypted should contain table header and block size info
                    // But we'll continue and just ignore block data

                    ReadBigEndian(data, ref index, out byte blockCount);
                    ReadBigEndian(data, ref index, out ushort blocksize);
                    BlockSize = blocksize;
                    // TableSize covers the header plus all blocks, for example 40 + 3 * 256 = 808.
                    // The largest possible value, 40 + 255 * 65535, fits in a uint.
                    TableSize = (uint)TariffTableHeaderSize + ((uint)blockCount * BlockSize);
                    ReadBigEndian(data, ref index, out ushort rawVersion);
                    Version = new LorririaMeterTariffTableVersion(rawVersion);
                    Country = data[index++];
                    State = data[index++];
                    Region = data[index++];

                    // The whole table, including the digest and header, must fit in the bytes that
                    // remain. Otherwise parsing fails, and the header fields already set on this
                    // object are left as read.
                    if (TableSize <= (uint)(data.Length - inindex))
                    {
                        RawData = new byte[TableSize];
                        Array.Copy(data, inindex, RawData, 0, TableSize);
                        // This moves the caller's index past the whole table, so it lands on the
                        // next table's header.
                        inindex += (int)TableSize;

                        retVal = true;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Shared by the module-level validity check, the per-table header bounds check and every
        /// TableSize calculation.
        /// </summary>
        public static int TariffTableHeaderSize = 40;

        /// <summary>
		/// Is this module a valid tariff module.
		/// </summary>
		public bool IsValidTariffModule { get; set; }

        /// <summary>
        /// Meter tariff table contained in this packet.
        /// </summary>
		public List<LorririaMeterTariffTableInfo> MeterTarifTables { get; } = new List<LorririaMeterTariffTableInfo>();

		/// <summary>
		/// Constructor.
		/// </summary>
		public LorririaMeterTariffTableModule() { }
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="data">Configuration file data.</param>
		public LorririaMeterTariffTableModule(byte[] data)
		{
			Parse(data);
		}

        /// <summary>
        /// Parse configuration file data.
        /// </summary>
        /// <param name="data">Configuration file data.</param>
        public void Parse(byte[] data)
		{
            // Clearing first means that parsing again replaces the earlier tables instead of
            // appending to them.
            MeterTarifTables.Clear();

			// Validity depends only on the buffer length, not on whether any table was actually
			// parsed.
			IsValidTariffModule = data.Count() >= TariffTableHeaderSize;

            var index = 0;

            // The loop runs while at least one byte remains. A trailing fragment that is shorter
            // than a header or holds a truncated table ends the loop silently, and the tables
            // parsed before it are kept.
            while (index + 1 <= data.Length)
            {
                var tariffTableInfo = new LorririaMeterTariffTableInfo();
                if (!tariffTableInfo.Parse(data, ref index))
                {
                    break;
                }

                MeterTarifTables.Add(tariffTableInfo);
            }

            // Set highest tariff table version
            AppState.ConfigModules.ModuleVersions[VehicleModuleType.Lorriria8020MeterTariffTable].VersionNumber = HighestTariffTableVersion;
        }

        /// <summary>
        /// Find latest tariff table for the given country, state and region.
        /// </summary>
        public bool TryGetLatestTariffTable(byte country, byte state, byte region, [NotNullWhen(true)] out LorririaMeterTariffTableInfo? latestTarifTable)
        {
            // The ordering compares Year, then Month, Major and Minor, which differs from ordering
            // by RawVersion, where the minor bits are the most significant. Raw 8212 (minor 1,
            // year 20) beats raw 24 (minor 0, year 24) there, but not here. OrderByDescending is
            // stable, so among equal versions the table that came first in the buffer wins.
            var filteredTables = MeterTarifTables
                .Where(x => (x.Country == country && x.State == state && x.Region == region))
                .OrderByDescending(o => o.Version.Year)
                .ThenByDescending(o => o.Version.Month)
                .ThenByDescending(o => o.Version.Major)
                .ThenByDescending(o => o.Version.Minor);

            if (filteredTables.Count() > 0)
            {
                latestTarifTable = filteredTables.First();                
            }
            else
            {
                latestTarifTable = null;
            }

            return latestTarifTable != null;
        }

        /// <summary>
        /// Highest tariff table version in the tariff module.
        /// </summary>
        public ushort HighestTariffTableVersion
        {
            get
            {
                ushort highestVersion = 0;

                // This orders by the raw 16-bit value and returns 0 when there are no tables.
                var tables = MeterTarifTables.OrderByDescending(o => o.Version.RawVersion);

                if (tables.Count() > 0)
                {
                    highestVersion = tables.First().Version.RawVersion;
                }

                return highestVersion;
            }

        }
    } // End of LorririaMeterTariffTableModule class
}
