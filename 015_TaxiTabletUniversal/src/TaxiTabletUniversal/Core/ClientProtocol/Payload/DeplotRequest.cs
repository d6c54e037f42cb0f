/*
 * Serialises an area number as two big-endian bytes followed by a DeplotType as one byte, three
 * bytes in all, and reads the same layout back.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class DeplotRequest : BasePacket
    {
        public int AreaNumber { get; set; }
        public DeplotType DeplotRequestType { get; set; }

        public byte[] ToByte()
        {
            using (var stream = new MemoryStream())
            {
                // The casts keep only the low 16 bits, so area 513 is sent as 0x02, 0x01.
                stream.WriteByte((byte)(AreaNumber >> 8));
                stream.WriteByte((byte)AreaNumber);
                stream.WriteByte((byte)DeplotRequestType);
                return stream.ToArray();
            }
        }

        public void Parse(byte[] SourceBytes)
        {
            int iIndex = 0;
            AreaNumber = SourceBytes[iIndex++] << 8;
            AreaNumber = AreaNumber + SourceBytes[iIndex++];
            // The byte is ORed into the current value instead of assigned, so any bits already set
            // on this instance are kept.
            DeplotRequestType = DeplotRequestType | (DeplotType) SourceBytes[iIndex++];
        }
    }
}
