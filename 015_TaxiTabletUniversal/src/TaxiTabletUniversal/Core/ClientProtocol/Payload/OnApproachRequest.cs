/*
 * Encodes an on-approach report as a fixed 6-byte payload: the job index, the leg index, the
 * metres to the leg, and one byte of flag bits.
 */
using System.IO;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class OnApproachRequest : BasePacket
    {
        public int JobIndex { get; set; }
        public int LegIndex { get; set; }
        public int MetersToLeg { get; set; }
        public bool COA { get; set; }
        public bool MOA { get; set; }
        public bool CCO { get; set; }

        public byte[] ToByte()
        {
            using var theData = new MemoryStream();

            theData.WriteByte((byte)((JobIndex & 0xff00) >> 8));
            theData.WriteByte((byte)(JobIndex & 0xff));
            theData.WriteByte((byte)(LegIndex));
            // Only the low 16 bits of the metres are sent, so 70000 becomes 4464 (0x1170). The
            // flag byte holds COA in bit 0, MOA in bit 1 and CCO in bit 2.
            theData.WriteByte((byte)((MetersToLeg & 0xff00) >> 8));
            theData.WriteByte((byte)(MetersToLeg & 0xff));
            byte b = 0;
            if (COA)
            {
                b |= 0x01;
            }
            if (MOA)
            {
                b |= 0x02;
            }
            if (CCO)
            {
                b |= 0x04;
            }
            theData.WriteByte(b);
            return theData.ToArray();
        }
    }
}
