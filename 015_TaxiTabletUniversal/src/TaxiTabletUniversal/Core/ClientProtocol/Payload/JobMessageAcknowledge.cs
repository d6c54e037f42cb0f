/*
 * Serialises and parses a five-byte job acknowledgement made of a big-endian 16-bit job index, a
 * one-byte status and a big-endian 16-bit distance counted in 50-metre steps. ToByte and Parse use
 * the same field order, so a round trip keeps the index and status but rounds the distance down to
 * a multiple of 50.
 */
using System.IO;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class JobMessageAcknowledge : BasePacket
    {
        private const int PAYLOAD_LENGTH = 1;

        public int JobIndex { get; set; }
        public JobStatusType JobStatus { get; set; }
        public int DistanceFromJobMeters { get; set; }
        
        public byte[] ToByte()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms.WriteByte((byte)(JobIndex >> 8));                    
                ms.WriteByte((byte)(JobIndex));
                ms.WriteByte((byte)(JobStatus));

                // Integer division truncates, so 1234 m is sent as 24, and Parse turns that back
                // into 1200 m.
                var distance = DistanceFromJobMeters / 50;
                ms.WriteByte((byte)(distance >> 8));
                ms.WriteByte((byte)(distance));

                return ms.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int i = 0;

            JobIndex = sourceBytes[i++] << 8;
            JobIndex = JobIndex | sourceBytes[i++];
            JobStatus = (JobStatusType)sourceBytes[i++];
            DistanceFromJobMeters = sourceBytes[i++] << 8;
            DistanceFromJobMeters = DistanceFromJobMeters | sourceBytes[i++];
            DistanceFromJobMeters *= 50;
        }
    }
}
