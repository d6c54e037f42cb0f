/*
 * Decodes the roster message: the district the driver is logged into, its compressed name, and up
 * to three lists of 16-bit area numbers. Parse reads each section only while bytes remain, so a
 * shorter message leaves the later lists as empty arrays. IsValid is decided from the district
 * alone once parsing ends.
 */
using System;
using System.Linq;
using System.Text;

using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// This class parses the roster system message data
    /// </summary>
    public class Roster : BaseCompressionPacket
	{
		#region Construction
		public Roster()
		{}

		public Roster(int cityId)
		{
            CityId = cityId;
        }

        #endregion

        /// <summary>
        /// This is the com file key
        /// </summary>
        public int CityId { get; set; } = 1; 

        /// <summary>
        /// The roster district the driver is logged into
        /// </summary>
        public byte RosterDistrict { get; private set; } = 0;

        public string RosterDistrictName { get; private set; } = string.Empty;

        public int[] PrimaryAreas { get; private set; } = Array.Empty<int>();

        public int[] SecondaryAreas { get; private set; } = Array.Empty<int>();

        public int[] TertiaryAreas { get; private set; } = Array.Empty<int>();

        /// <summary>
        /// Union drops duplicates and keeps first-seen order, so primary {3,5} and secondary {5,7}
        /// give {3,5,7}. The result is rebuilt on every read.
        /// </summary>
        public int[] AllAreas => PrimaryAreas.Union(SecondaryAreas).Union(TertiaryAreas).ToArray();

        public bool IsValid { get; private set; } = false;


        public void Parse(byte[] sourceBytes)
        {
            int offset = 0;

            // An empty buffer leaves the district at 0, so IsValid ends false.
            if (offset < sourceBytes.Length)
            {
                RosterDistrict = sourceBytes[offset++];
            }

            if (offset < sourceBytes.Length)
            {
                // DecompressText decides how long the name is and moves offset to the count byte
                // after it.
                RosterDistrictName = DecompressText(CityId, sourceBytes, ref offset);
                byte count = sourceBytes[offset++];

                PrimaryAreas = new int[count];
                for (int i = 0; i < PrimaryAreas.Length; i++)
                {
                    // The left index is evaluated first, so the high byte comes first: 0x01 0x2C
                    // gives area 300. Each area takes two bytes, and a buffer shorter than the
                    // count implies throws IndexOutOfRangeException.
                    PrimaryAreas[i] = sourceBytes[offset++] << 8 | sourceBytes[offset++];
                }

                if (offset < sourceBytes.Length)
                {
                    count = sourceBytes[offset++];

                    SecondaryAreas = new int[count];
                    for (int i = 0; i < SecondaryAreas.Length; i++)
                    {
                        SecondaryAreas[i] = sourceBytes[offset++] << 8 | sourceBytes[offset++];
                    }
                }
                if (offset < sourceBytes.Length)
                {
                    count = sourceBytes[offset++];

                    TertiaryAreas = new int[count];
                    for (int i = 0; i < TertiaryAreas.Length; i++)
                    {
                        TertiaryAreas[i] = sourceBytes[offset++] << 8 | sourceBytes[offset++];
                    }
                }
            }

            // Depends only on a non-zero district, not on whether any areas were read.
            IsValid = RosterDistrict != 0;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(200);

            sb.AppendFormat("Roster District: {0}; ", RosterDistrict);
            sb.AppendFormat("Roster Name: {0}; ", RosterDistrictName);
            sb.AppendFormat("Primary Areas: {0}; ", string.Join(",", PrimaryAreas));
            sb.AppendFormat("Secondary Areas: {0}; ", string.Join(",", SecondaryAreas));
            sb.AppendFormat("Tertiary Areas: {0}; ", string.Join(",", TertiaryAreas));

            return sb.ToString();
        }
    }
}
