using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	/// <summary>
	/// Packet class for the Vehicle Identify (validate) packet. The server sends 
	/// this packet on exception, and also upon connection of the Vehicle Radio 
	/// serial interface to the terminal. 
	/// 
	/// This packet can be used both for requesting, and conveying the Vehicle 
	/// Radio Status Information, where it forms the payload (SI1) of a MIGTYPackets
	/// packet.
	/// 
	/// The packet returns to the Server when the Handheld or driver manually 
	/// reports the status (vehicle number, on-call ...). 
	/// </summary>
	public class ValidateVehicleResponse : BasePacket
	{
		[Flags]
		private enum Flags : UInt32
		{
            /// <summary>
            /// set in the response message if driver login should be stopped.
            /// </summary>
			UseWebAPILogin = (0x01 << 0),
        }
		/// <summary>
		/// Get/Sets Is the supplied asset ID known. This will only be 0x00 when the asset ID is validated, but fails ( no response is send when the asset Id is successfully validated).
		/// </summary>
		private byte _assetIdKnown;
		private Flags _Flags;

		public bool IsAssetKnown
		{
			get
			{
				// Only exactly 0x01 counts as known; any other byte reads as unknown.
				return _assetIdKnown == 0x01;
			}
		}

		public UInt32 AssetId { get; private set; }
		/// <summary>
		/// All of the below will me empty
		/// </summary>
		public bool ExtendedPropertiesPresent { get; private set; }
        public bool SupportsAbbreviatedJobPackets { get;private set; }
        public string SystemId { get; private set; } = "";
        public int CityId { get; private set; }
        public string WebApiBaseUrl { get;  private set; } = "";

		public bool UseWebAPILogin
		{
			get
			{
				return (_Flags & Flags.UseWebAPILogin) == Flags.UseWebAPILogin;
			}
		}
		/// <summary>
		/// The first 5 bytes are fixed: AssetId as 4 bytes big-endian, then the known byte.
		/// Anything after them is optional.
		/// </summary>
		public void Parse(byte[] sourceBytes)
		{
            int byteIndex = 0;
            AssetId = ((uint)sourceBytes[byteIndex++] << 24);
            AssetId += ((uint)sourceBytes[byteIndex++] << 16);
            AssetId += ((uint)sourceBytes[byteIndex++] << 8);
            AssetId += ((uint)sourceBytes[byteIndex++]);
            _assetIdKnown = sourceBytes[byteIndex++];

			// Any extra byte after the fixed 5 means all of SystemId, CityId and WebApiBaseUrl are
			// present, and these also imply abbreviated job support.
			ExtendedPropertiesPresent = (sourceBytes.Length > byteIndex);
			if (ExtendedPropertiesPresent)
			{
				SupportsAbbreviatedJobPackets = true;
				NullTerminatedText text = new NullTerminatedText();
				text.Parse (sourceBytes, ref byteIndex);
				SystemId = text.Text;
				// CityId is a single unsigned byte, 0-255.
				CityId = (int)sourceBytes[byteIndex++];
				text.Parse (sourceBytes, ref byteIndex);
				WebApiBaseUrl = text.Text;
			}

			// The flags field is read only when bytes remain after the extended block, so older
			// payloads leave _Flags at 0 and UseWebAPILogin false.
			if (byteIndex < sourceBytes.Length)
			{
				MoreFlags flags = new MoreFlags ();
				flags.Parse (sourceBytes, ref byteIndex);
				_Flags = (Flags)flags.ToUInt32 ();
			}
        }
    }
}
