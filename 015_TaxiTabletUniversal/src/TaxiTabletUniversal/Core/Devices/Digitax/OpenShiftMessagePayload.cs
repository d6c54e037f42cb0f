/*
 * Sends the driver number as decimal text, e.g. 1234 as "1234", through the ASCII or the
 * short-string writer; the parameterless constructor gives driver 0.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class OpenShiftMessagePayload : BasicMessagePayload
    {
        public uint DriverNumber { get; private set; }

        public OpenShiftMessagePayload()
        {
        }

        public OpenShiftMessagePayload(uint driverNumber)
        {
            DriverNumber = driverNumber;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.WriteString(stream, DriverNumber.ToString());
        }

        public override void ToStreamBinary(Stream stream)
        {
            DigitaxASCIIByteConverter.WriteShortString(stream, DriverNumber.ToString());
        }
    }
}
