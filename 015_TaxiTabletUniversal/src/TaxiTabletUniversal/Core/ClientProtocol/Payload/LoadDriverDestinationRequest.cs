/*
 * Builds a request payload holding only the number of records to return, one by default, written
 * with WriteBigEndian.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;
public class LoadDriverDestinationRequest : BasePacket
{
    public byte RecordsToReturn = 1;

    public LoadDriverDestinationRequest()
    {
    }

    public byte[] ToByte()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            WriteBigEndian(ms, RecordsToReturn);

            return ms.ToArray();
        }
    }
}
