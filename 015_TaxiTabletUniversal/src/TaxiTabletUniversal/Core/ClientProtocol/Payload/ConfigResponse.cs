/*
 * Carries one packet of a configuration module sent as several packets. Each packet starts with a
 * type byte, then a two-byte packet number and a two-byte total count, high byte first. Only
 * packet 1 adds a two-byte checksum, the activation settings and a two-byte version, and
 * everything after the header is module data. DataCopy fills Data from a source buffer within
 * MaxPacketSize, ToStream writes the header and Data, and Parse reads the header and takes all
 * remaining bytes as Data.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class ConfigResponse : BasePacket, IConfigPacket
    {
        private int _configType;
        private ConfigActivation _configActivation;

        public ConfigResponse()
        {
            _configActivation = new TaxiTabletUniversal.Core.ClientProtocol.Configuration.ConfigActivation();
            // Default payload limit that DataCopy applies when no size is given.
            MaxPacketSize = 240;
        }

        public ConfigResponse(int packetSize)
        {
            _configActivation = new TaxiTabletUniversal.Core.ClientProtocol.Configuration.ConfigActivation();
            this.MaxPacketSize = packetSize;
        }

        /// <summary>
        /// Copies length bytes, capped at MaxPacketSize, and moves srcByteIndex past them;
        /// requesting 300 with the default 240 copies 240 and advances by 240, leaving the rest for
        /// the next packet.
        /// </summary>
        public void DataCopy(byte[] srcData, ref int srcByteIndex, int length)
        {
            if (length > this.MaxPacketSize)
            {
                length = this.MaxPacketSize;
            }

            this.Data = new byte[length];

            Array.Copy(srcData, srcByteIndex, this.Data, 0, length);
            srcByteIndex += length;

        }

        public void ToStream(Stream stream)
        {

            stream.WriteByte((byte)_configType);
            stream.WriteByte((byte)(this.PacketNumber >> 8));
            stream.WriteByte((byte)(this.PacketNumber));
            stream.WriteByte((byte)(this.TotalPacketCount >> 8));
            stream.WriteByte((byte)(this.TotalPacketCount));

            // Fields beyond the counts appear only on packet 1; Parse makes the same test, so
            // PacketNumber must be set before writing.
            if (this.PacketNumber == 1)
            {
                stream.WriteByte((byte)(this.CheckSum >> 8));
                stream.WriteByte((byte)(this.CheckSum));
                _configActivation.ToStream(stream);
                // Only the low 16 bits of the version are written.
                stream.WriteByte((byte)(this.VersionNumber >> 8));
                stream.WriteByte((byte)(this.VersionNumber));
            }

            if (this.Data != null) // Since we pass in empty config response to convert packet number to bytes
            {
                for (int i = 0; i < Data.Length; i++)
                {
                    stream.WriteByte(Data[i]);
                }
            }
        }


        public byte[] ToByte()
        {

            using (var stream = new MemoryStream())
            {
                ToStream(stream);

                return stream.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int index = 0;
            this.Parse(sourceBytes, ref index);
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            this._configType = sourceBytes[byteIndex++];
            this.PacketNumber = (sourceBytes[byteIndex++] << 8);
            this.PacketNumber = this.PacketNumber | sourceBytes[byteIndex++];
            this.TotalPacketCount = (sourceBytes[byteIndex++] << 8);
            this.TotalPacketCount = this.TotalPacketCount | sourceBytes[byteIndex++];
            if (this.PacketNumber == 1)
            {

                // Only ever set to true here; Parse does not reset it for later packet numbers.
                this.IsFirstPacket = true;
                // Two bytes high first, cast to short, so 0xFF10 reads as -240.
                this.CheckSum = (short)(sourceBytes[byteIndex++] << 8);
                this.CheckSum = (short)(this.CheckSum | sourceBytes[byteIndex++]);
                _configActivation.Parse(sourceBytes, ref byteIndex);
                this.VersionNumber = (uint)(sourceBytes[byteIndex++] << 8);
                this.VersionNumber = this.VersionNumber | sourceBytes[byteIndex++];
            }

            // Takes every remaining byte of the buffer, with no MaxPacketSize cap.
            this.Data = new byte[sourceBytes.Length - byteIndex];
            int i = 0;

            // Copy rest to data
            for (int count = byteIndex; count < sourceBytes.Length; count++)
            {
                this.Data[i++] = sourceBytes[count];
            }
        }

        /// <summary>
        /// Gets or sets the maxiumum packet size in bytes
        /// </summary>
        public int MaxPacketSize { get; set; }

        /// <summary>
        /// Gets or sets the PacketNumber
        /// </summary>
        public int PacketNumber { get; set; } = 0;

        /// <summary>
        /// Gets or sets the TotalPacketCount
        /// </summary>
        public int TotalPacketCount { get; set; } = 0;

        /// <summary>
        /// Gets or sets the VersionNumber
        /// </summary>
        public uint VersionNumber { get; set; } = 0;

        /// <summary>
        /// Gets or sets the IsFirstPacket
        /// </summary>
        public bool IsFirstPacket { get; set; }

        /// <summary>
        /// Gets or sets the CheckSum
        /// </summary>
        public short CheckSum { get; set; } = 0;


        /// <summary>
        /// Gets the configuration data carried by this packet
        /// </summary>
        public byte[] Data { get; private set; }


        public VehicleConfigActivationMode ActivationMode
        {
            get
            {
                return _configActivation.ActivationMode;
            }
            set
            {
                _configActivation.ActivationMode = value;
            }
        }

        public DateTime ActivationTime_UTC
        {
            get
            {
                return _configActivation.ActivationTime_UTC;
            }
            set
            {
                _configActivation.ActivationTime_UTC = value;
            }
        }
        /// <summary>
        ///  Gets or sets the type of configuration module stored in data field.
        /// </summary>
        public VehicleModuleType ModuleType
        {
            get
            {
                return (VehicleModuleType)this._configType;
            }
            set
            {
                this._configType = (int)value;
            }
        }
    }

}
