namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// One packet from a Dalvarix meter: command, the sequence number to acknowledge, and data.
    /// </summary>
    public class DalvarixMessage
    {
        public byte Command { get; set; }

        public byte ReceivedSequenceNumber { get; set; }

        public byte[] DataSegment { get; set; }
    }
}
