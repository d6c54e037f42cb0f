/*
 * Reads a signed two-byte big-endian driver points value, and ToString renders it as one line of
 * text.
 */
using System;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class SetDriverPoints : BasePacket
    {

		#region Construction
		public SetDriverPoints()
		{}


		#endregion

		#region Properties



        public Int16 DriverPoints { get; private set; }
        


		#endregion

		#region methods



		public void Parse (byte[] sourceBytes)
		{
            if (sourceBytes == null) throw new ArgumentNullException("sourceBytes");

            int offset = 0;

            // High byte first, so 0xFF 0x9C gives -100. Fewer than two bytes throws
            // IndexOutOfRangeException, and extra bytes are ignored.
            DriverPoints = (Int16)(sourceBytes[offset++] << 0x08);
            DriverPoints = (Int16)(DriverPoints | sourceBytes[offset++]);
            
		}

		public override string ToString()
		{
            StringBuilder sb = new StringBuilder(200);

            sb.AppendFormat("Driver points: {0}; ", DriverPoints);
            
            return sb.ToString();
        }

		#endregion

	}
}
