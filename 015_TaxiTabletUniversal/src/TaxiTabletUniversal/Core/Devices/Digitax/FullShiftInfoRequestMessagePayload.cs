/*
 * Serializes a request whose single flag becomes one byte, 1 for true and 0 for false via
 * Convert.ToByte, written through DigitaxASCIIByteConverter for ASCII and as a raw byte for
 * binary.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class FullShiftInfoRequestMessagePayload : BasicMessagePayload
    {
        public bool RequestCurrentShiftInfo { get; private set; }

        public FullShiftInfoRequestMessagePayload(bool requestCurrentShiftInfo) 
        { 
            RequestCurrentShiftInfo = requestCurrentShiftInfo;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, Convert.ToByte(RequestCurrentShiftInfo));
        }

        public override void ToStreamBinary(Stream stream)
        {
            WriteLittleEndian(stream, Convert.ToByte(RequestCurrentShiftInfo));
        }
    }
}
