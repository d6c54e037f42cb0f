namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// One frame from a Cygnus meter: its command byte and the data segment that follows it.
    /// </summary>
    public class CommandDataMessage
    {
        public byte Command { get; set; }

        public byte[] DataSegment { get; set; }
    }
}
