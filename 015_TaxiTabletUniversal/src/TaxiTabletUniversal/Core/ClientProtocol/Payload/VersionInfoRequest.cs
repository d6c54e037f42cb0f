/*
 * Builds a 13-byte version-info packet. It begins with the VERSION_INFO message type byte,
 * followed by four groups of one software-number byte and a 16-bit version, high byte first. The
 * constructor zeroes every field so an untouched request still serializes to the full length.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	public class VersionInfoRequest : BasePacket	
	{
		public byte StartOfFile { get; set; }
		public byte NecSwNumber { get; set; }
		public Int16 NecVersion { get; set; }
		public byte DspSwNumber { get; set; }
		public Int16 DspVersion { get; set; }
		public byte HandheldSwNumber { get; set; }
		public Int16 HandheldVersion { get; set; }
		public byte WinCeSwNumber { get; set; }
		public Int16 WinCeVersion { get; set; }

		public VersionInfoRequest()
		{
            // The leading byte carries the message type itself, so the payload identifies its own
            // kind.
            StartOfFile = Convert.ToByte(MessageType.VERSION_INFO);
			NecSwNumber = 0;
			NecVersion = 0;
			DspSwNumber = 0;
			DspVersion = 0;
			HandheldSwNumber = 0;
			HandheldVersion = 0;
			WinCeSwNumber = 0;
			WinCeVersion = 0;
		}

        public byte[] ToByte()
		{
            using (System.IO.MemoryStream s = new System.IO.MemoryStream())
            {
                s.WriteByte(StartOfFile);
                s.WriteByte(NecSwNumber);
                // Each version is split high byte first; for example, version 0x0102 is written as
                // 0x01 then 0x02.
                s.WriteByte((byte)(NecVersion >> 8));
                s.WriteByte((byte)(NecVersion));
                s.WriteByte(DspSwNumber);
                s.WriteByte((byte)(DspVersion >> 8));
                s.WriteByte((byte)(DspVersion));
                s.WriteByte(HandheldSwNumber);
                s.WriteByte((byte)(HandheldVersion >> 8));
                s.WriteByte((byte)(HandheldVersion));
                s.WriteByte(WinCeSwNumber);
                s.WriteByte((byte)(WinCeVersion >> 8));
                s.WriteByte((byte)(WinCeVersion));
                return s.ToArray();
            }
		}
	}
}
