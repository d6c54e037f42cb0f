/*
 * Decodes the vehicle navigation module of the configuration bytes into routing penalties, road
 * speeds, a navigation server address and port, and location thresholds, and exposes each value
 * through a property. The fields start with built-in defaults, and ModuleParse replaces all of
 * them in one fixed sequence. The flags are read first and the scalar values follow. The public
 * setters let other code change values afterwards without any range checks.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
    public class VehicleNavigationSettings : BaseVehicleSetting
    {
        /// <summary>
        /// Replaced with a fresh instance on every parse, so no bits from an earlier parse survive.
        /// </summary>
        private MoreFlags _settingFlags;
        #region Variables for settings

        /// <summary>
        /// These defaults are used until ModuleParse runs. The four values here are read as
        /// two-byte fields, so after a parse each lies in 0..65535.
        /// </summary>
        private int _navigationTurnPenalty = 100;
        private int _navigationTrafficMajor = 10;
        private int _navigationTrafficMinor = 40;
        private int _navigationRoundabout = 10;

		/// <summary>
		/// The road speeds are read as single bytes, so after a parse each lies in 0..255.
		/// </summary>
		private int _navigationSpeedFreeway = 110;
		private int _navigationSpeedHighway = 80;
		private int _navigationSpeedMain = 70;
		private int _navigationSpeedConnectorMajor = 60;
		private int _navigationSpeedConnectorMinor = 50;
		private int _navigationSpeedMinor = 50;
		private int _navigationSpeedLaneway = 20;

		/// <summary>
		/// The ferry penalty, U-turn penalty and recalculate value are each read as two bytes, high
		/// byte first.
		/// </summary>
		private int _navigationFerryPenalty = 1200;
		private int _navigationUTurnPenalty = 100;
		private int _navigationRecalculateStraightAhead = 2;

		/// <summary>
		/// Navigate Server IP Address xxx.xxx.xxx.xxx where the xxx's are a decimal value
		/// </summary>
		private string _navigationServerIPAddress = "";
        /// <summary>
        /// Stays 0 until parsed. The port and the off-route distance are two-byte values, while the
        /// accuracy threshold is a single byte.
        /// </summary>
        private int _navigationServerIPPort;
		private int _navigationOffRouteAvoidDistance;
        private int _locationAccuracyThreshold;
        #endregion

		/// <summary>
		/// Returns the module's flag bits as MoreFlags converts them to a 32-bit value.
		/// </summary>
		public uint Flags => _settingFlags.ToUInt32();

        #region Pulbic Accessors
        public int NavigationTurnPenalty
        {
            get => _navigationTurnPenalty;
            set => _navigationTurnPenalty = value;
        }
        public int NavigationTrafficMajor
        {
            get => _navigationTrafficMajor;
            set => _navigationTrafficMajor = value;
        }
        public int NavigationTrafficMinor
        {
            get => _navigationTrafficMinor;
            set => _navigationTrafficMinor = value;
        }
        public int NavigationRoundabout
        {
            get => _navigationRoundabout;
            set => _navigationRoundabout = value;
        }
        public int NavigationSpeedFreeway
        {
            get => _navigationSpeedFreeway;
            set => _navigationSpeedFreeway = value;
        }
        public int NavigationSpeedHighway
        {
            get => _navigationSpeedHighway;
            set => _navigationSpeedHighway = value;
        }
        public int NavigationSpeedMain
        {
            get => _navigationSpeedMain;
            set => _navigationSpeedMain = value;
        }
        public int NavigationSpeedConnectorMajor
        {
            get => _navigationSpeedConnectorMajor;
            set => _navigationSpeedConnectorMajor = value;
        }
        public int NavigationSpeedConnectorMinor
        {
            get => _navigationSpeedConnectorMinor;
            set => _navigationSpeedConnectorMinor = value;
        }
        public int NavigationSpeedMinor
        {
            get => _navigationSpeedMinor;
            set => _navigationSpeedMinor = value;
        }
        public int NavigationSpeedLaneway
        {
            get => _navigationSpeedLaneway;
            set => _navigationSpeedLaneway = value;
        }
        public int NavigationFerryPenalty
        {
            get => _navigationFerryPenalty;
            set => _navigationFerryPenalty = value;
        }
        public int NavigationUTurnPenalty
        {
            get => _navigationUTurnPenalty;
            set => _navigationUTurnPenalty = value;
        }
        public int NavigationRecalculateStraightAhead
        {
            get => _navigationRecalculateStraightAhead;
            set => _navigationRecalculateStraightAhead = value;
        }
        public string NavigationServerIPAddress
        {
            get => _navigationServerIPAddress;
            set => _navigationServerIPAddress = value;
        }
        public int NavigationServerIPPort
        {
            get => _navigationServerIPPort;
            set => _navigationServerIPPort = value;
        }
        public int NavigationOffRouteAvoidDistance
        {
            get => _navigationOffRouteAvoidDistance;
            set => _navigationOffRouteAvoidDistance = value;
        }
        public int LocationAccuracyThreshold
        {
            get => _locationAccuracyThreshold;
            set => _locationAccuracyThreshold = value;
        }


        #endregion
        /// <summary>
        /// Seeds only the flags. Every other field keeps its default until ModuleParse runs.
        /// </summary>
        public VehicleNavigationSettings(ulong flags)
        {
            _settingFlags = new MoreFlags(flags);
           
        }
        public VehicleNavigationSettings()
        {
            _settingFlags = new MoreFlags();
        }

        #region Parser
        /// <summary>
        /// Reads fields in wire order starting at byteIndex and advances byteIndex by ref, so the
        /// caller continues right after this module. After the flags it consumes 30 bytes: eight
        /// for the four penalties, seven speed bytes, six for three two-byte values, four address
        /// bytes, two for the port, two for the off-route distance and one for the accuracy
        /// threshold. A short array throws IndexOutOfRangeException partway through, leaving the
        /// fields before the failure already overwritten.
        /// </summary>
        protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
        {
            // A new instance is created before Parse, so parsing never merges bits into the
            // previous flag set.
            _settingFlags = new MoreFlags();
            _settingFlags.Parse(bytes, ref byteIndex);
            // Each two-byte value is big-endian: the first byte is shifted left by 8 and the
            // second is ORed in.
            this._navigationTurnPenalty = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationTurnPenalty |= Convert.ToInt32(bytes[byteIndex++]);
            this._navigationTrafficMajor = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationTrafficMajor |= Convert.ToInt32(bytes[byteIndex++]);
            this._navigationTrafficMinor = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationTrafficMinor |= Convert.ToInt32(bytes[byteIndex++]);
            this._navigationRoundabout = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationRoundabout |= Convert.ToInt32(bytes[byteIndex++]);
            // Each speed takes exactly one byte with no scaling.
            this._navigationSpeedFreeway = Convert.ToInt32(bytes[byteIndex++]);
            this._navigationSpeedHighway = Convert.ToInt32(bytes[byteIndex++]);
            this._navigationSpeedMain = Convert.ToInt32(bytes[byteIndex++]);
            this._navigationSpeedConnectorMajor = Convert.ToInt32(bytes[byteIndex++]);
            this._navigationSpeedConnectorMinor = Convert.ToInt32(bytes[byteIndex++]);
            this._navigationSpeedMinor = Convert.ToInt32(bytes[byteIndex++]);
            this._navigationSpeedLaneway = Convert.ToInt32(bytes[byteIndex++]);
            // Example: the bytes 0x04 then 0xB0 give 4 << 8 | 176 = 1200.
            this._navigationFerryPenalty = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationFerryPenalty |= Convert.ToInt32(bytes[byteIndex++]);
            this._navigationUTurnPenalty = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationUTurnPenalty |= Convert.ToInt32(bytes[byteIndex++]);
            this._navigationRecalculateStraightAhead = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationRecalculateStraightAhead |= Convert.ToInt32(bytes[byteIndex++]);
            // Reset to empty first, so repeated parses do not append to the previous address.
            this._navigationServerIPAddress = "";
            this._navigationServerIPAddress = this._navigationServerIPAddress + bytes[byteIndex++].ToString() + ".";
            this._navigationServerIPAddress = this._navigationServerIPAddress + bytes[byteIndex++].ToString() + ".";
            this._navigationServerIPAddress = this._navigationServerIPAddress + bytes[byteIndex++].ToString() + ".";
            this._navigationServerIPAddress = this._navigationServerIPAddress + bytes[byteIndex++].ToString();
            // Example: the bytes 0x1F then 0x90 give 31 << 8 | 144 = 8080.
            this._navigationServerIPPort = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationServerIPPort |= Convert.ToInt32(bytes[byteIndex++]);
            this._navigationOffRouteAvoidDistance = Convert.ToInt32(bytes[byteIndex++]) << 8;
            this._navigationOffRouteAvoidDistance |= Convert.ToInt32(bytes[byteIndex++]);
            // The last byte is the accuracy threshold
            this._locationAccuracyThreshold = Convert.ToInt32(bytes[byteIndex++]);

        }
        #endregion
    }
}
