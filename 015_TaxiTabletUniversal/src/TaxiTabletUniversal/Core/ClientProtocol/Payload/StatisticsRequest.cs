/*
 * Builds and reads a statistics request: one flags byte, followed by a big-endian 16-bit area
 * number only when the area-present bit is set. The AreaNumber setter and the Flags property both
 * write the shared _Flags, so whichever runs last decides whether the area is serialized.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	public class StatisticsRequest : BasePacket
	{

		#region Construction

		public StatisticsRequest()
        {
        }

        #endregion

        public int _AreaNumber = 0;

        public int AreaNumber
        {
            get { return _AreaNumber; }
            set
            {
                _AreaNumber = value;
                // Only a positive number marks the area present; zero or a negative number clears
                // the bit.
                HasAreaNumber = (_AreaNumber > 0);
            }
        }


        private StatisticsRequestFlag _Flags = 0;





		#region Properties



        /// <summary>
        /// Assigning Flags replaces every bit, including the area-present bit that AreaNumber
        /// maintains.
        /// </summary>
        public StatisticsRequestFlag Flags
        {
            get { return _Flags; }
            set { _Flags = value; }
        }

        public bool HasAreaNumber
        {
            get { return ((_Flags & StatisticsRequestFlag.AreaNumberPresent) == StatisticsRequestFlag.AreaNumberPresent); }
            set
            {
                if (value) _Flags |= StatisticsRequestFlag.AreaNumberPresent;
                else _Flags &= ~StatisticsRequestFlag.AreaNumberPresent;
            }
        }

        public bool IsHotZone
        {
            get { return ((_Flags & StatisticsRequestFlag.HotzoneRequest) == StatisticsRequestFlag.HotzoneRequest); }
        }

		#endregion

		#region methods


        public byte[] ToByte()
        {
            int offset = 0;

            // The length is 1, or 3 with an area. Area 291 (0x0123) gives the flags byte, then
            // 0x01, then 0x23.
            int length = 1;
            if (HasAreaNumber)
            {
                length += 2;
            }

            byte[] buffer = new byte[length];
            buffer[offset++] = System.Convert.ToByte((int)Flags & 0xFF);

            if (HasAreaNumber)
            {
                buffer[offset++] = System.Convert.ToByte((AreaNumber >> 0x8) & 0xFF);
                buffer[offset++] = System.Convert.ToByte(AreaNumber & 0xFF);
            }

            return buffer;
        }


		public void Parse (byte[] SourceBytes)
		{
            int index = 0;

            _Flags = (StatisticsRequestFlag)SourceBytes[index++];

            // The value goes through the setter, so an area received as 0 clears HasAreaNumber
            // even though the flags byte had it set.
            if (HasAreaNumber)
                AreaNumber = (SourceBytes[index++] << 8) | SourceBytes[index++];
            else
                AreaNumber = 0;

		}
		#endregion

	}
}
