/*
 * Sends an extras amount in cents as a three-byte field followed by a one-byte extras ID, in the
 * same order for the ASCII and binary forms.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class ReplaceExtrasRequestMessagePayload : BasicMessagePayload
    {
        public uint ExtrasValueCents { get; private set; }
        public byte ExtrasId { get; private set; }

        public ReplaceExtrasRequestMessagePayload()
        {
        }

        public ReplaceExtrasRequestMessagePayload(uint extrasValueCents, byte extrasId)
        {
            ExtrasValueCents = extrasValueCents;
            ExtrasId = extrasId;
        }

        public override void ToStreamASCII(Stream stream)
        {
            // Three bytes hold at most 16,777,215 cents, so ExtrasValueCents must stay below 2^24
            // to be sent intact.
            DigitaxASCIIByteConverter.Write3ByteValue(stream, ExtrasValueCents);
            DigitaxASCIIByteConverter.Write1ByteValue(stream, ExtrasId);
        }

        public override void ToStreamBinary(Stream stream)
        {
            Write3ByteLittleEndian(stream, ExtrasValueCents);
            WriteLittleEndian(stream, ExtrasId);
        }
    }
}
