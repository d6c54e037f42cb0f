/*
 * Decodes driver destination records: a leading count byte, so at most 255, followed by that many
 * records parsed back to back.
 */
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;
public class LoadDriverDestinationResponse : BasePacket
{
    public List<DriverDestinationRecord> Records { get; private set; } = new();

    public LoadDriverDestinationResponse()
    {
    }

    public void Parse(byte[] sourceBytes)
    {
        // A fresh list is created on each call, so records from an earlier parse never carry over.
        Records = new List<DriverDestinationRecord>();

        int byteIndex = 0;

        byte recordCount = sourceBytes[byteIndex++];
        for (int index = 0; index < recordCount; index++)
        {
            DriverDestinationRecord destination = new DriverDestinationRecord();
            destination.Parse(sourceBytes, ref byteIndex);

            Records.Add(destination);
        }
    }
}
