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
	public class ValidateVehicle : BasePacket
	{

		public UInt32 AssetId { get; set; }



		/// <summary>
		/// AssetId is written as 4 bytes big-endian; for example 258 goes out as 00 00 01 02.
		/// </summary>
		public byte[] ToByte()
		{
            using(System.IO.MemoryStream s = new System.IO.MemoryStream())
            {
                s.WriteByte((byte)(AssetId >> 24));
                s.WriteByte((byte)(AssetId >> 16));
                s.WriteByte((byte)(AssetId >> 8));
                s.WriteByte((byte)(AssetId));
                return s.ToArray();
            }
		}

		public void Parse(byte[] sourceBytes)
		{
            int index = 0;
            // The shifted bytes do not overlap, so the additions act as ORs.
            AssetId =  ((uint)sourceBytes[index++] << 24);
            AssetId += ((uint)sourceBytes[index++] << 16);
            AssetId += ((uint)sourceBytes[index++] << 8);
            AssetId += ((uint)sourceBytes[index++]);
		}
	}
}
