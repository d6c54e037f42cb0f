/*
 * Request payload with an optional one-byte timeout; the base escapes the binary form.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax;

public class ExtendedDisplayStatusRequestMessagePayload : BasicMessagePayload
{
    public byte SuspendSpontaneousReportsTimeoutSecs { get; private set; }

    public ExtendedDisplayStatusRequestMessagePayload() : base() { }

    public ExtendedDisplayStatusRequestMessagePayload(byte suspendSpontaneousReportsTimeoutSecs) : base() 
    { 
        SuspendSpontaneousReportsTimeoutSecs = suspendSpontaneousReportsTimeoutSecs;
    }

    public override void ToStreamASCII(Stream stream)
    {
        // Zero, which is the default constructor's value, writes nothing, so the request goes out
        // with an empty payload in either encoding.
        if (SuspendSpontaneousReportsTimeoutSecs > 0)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, SuspendSpontaneousReportsTimeoutSecs);
        }
    }

    public override void ToStreamBinary(Stream stream)
    {
        if (SuspendSpontaneousReportsTimeoutSecs > 0)
        {
            WriteLittleEndian(stream, SuspendSpontaneousReportsTimeoutSecs);
        }
    }
}
