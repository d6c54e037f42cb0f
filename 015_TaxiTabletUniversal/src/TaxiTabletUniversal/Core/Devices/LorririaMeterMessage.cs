/*
 * Holds one meter command with its sequence number and payload bytes.
 */
namespace TaxiTabletUniversal.Core.Devices;

public class LorririaMeterMessage
{
    public LorririaMeter.MeterMessageType Command { get; set; }
    public byte SequenceNumber { get; set; }
    public byte[] Payload { get; set; }
}
