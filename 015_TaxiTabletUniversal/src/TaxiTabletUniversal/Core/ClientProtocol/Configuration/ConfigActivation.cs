/*
 * Carries when a new vehicle configuration takes effect: an activation mode and a UTC time, which
 * DateTimeEncoder encodes together. Parse reads them back through a ref byte index, so the value
 * can sit inside a larger buffer.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class ConfigActivation : IConfigPacket
    {
        public VehicleConfigActivationMode ActivationMode { get; set; }
        public DateTime ActivationTime_UTC { get; set; }

        public ConfigActivation()
        {
            ActivationMode = VehicleConfigActivationMode.Immediately;
            ActivationTime_UTC = DateTime.MinValue;
        }

        public ConfigActivation(VehicleConfigActivationMode activationMode, DateTime activationTime_UTC)
        {
            ActivationMode = activationMode;
            ActivationTime_UTC = activationTime_UTC;
        }

        /// <summary>
        /// An unset time (DateTime.MinValue) is replaced by the current UTC time before encoding,
        /// and that new time stays on the object for later calls.
        /// </summary>
        public void ToStream(Stream stream)
        {
            if (ActivationTime_UTC == DateTime.MinValue)
            {
                ActivationTime_UTC = DateTime.UtcNow;
            }
            DateTimeEncoder.Compress(ActivationTime_UTC, (int)ActivationMode, stream);
        }

        public byte[] ToByte()
        {
            using var stream = new MemoryStream();
            ToStream(stream);
            return stream.ToArray();
        }

        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            int mode = 0;
            // The decoded time is marked as UTC, and the mode comes back through the same call as
            // an int.
            var timeStamp = DateTime.SpecifyKind(DateTimeEncoder.Decompress(sourceBytes, ref byteIndex, ref mode), DateTimeKind.Utc);
            ActivationTime_UTC = timeStamp;
            ActivationMode = (VehicleConfigActivationMode)mode;
        }
    }
}
