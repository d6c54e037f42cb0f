/*
 * Describes the state of one configuration module on the vehicle: its type, current version,
 * dormant version, download percentage and activation settings, converted to and from bytes. The
 * layout is a type byte, a two-byte version and a two-byte dormant version, high byte first, one
 * percentage byte, then the activation settings in their own format. ConfigRequest writes and
 * reads a list of these back to back.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;


namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class VehicleConfig
    {
        private int _configType;
        private ConfigActivation _configActivation;

        public VehicleConfig()
        {
            _configActivation = new TaxiTabletUniversal.Core.ClientProtocol.Configuration.ConfigActivation();
        }


        public void ToStream(Stream stream)
        {

            stream.WriteByte((byte)_configType);
            // Only the low 16 bits of each version number and the low byte of the percentage are
            // written; version 0x0102 writes 0x01 then 0x02.
            stream.WriteByte((byte)(this.VersionNumber >> 8));
            stream.WriteByte((byte)(this.VersionNumber));
            stream.WriteByte((byte)(this.DormantVersionNumber >> 8));
            stream.WriteByte((byte)(this.DormantVersionNumber));
            stream.WriteByte((byte)(this.DownloadPercentage));
            _configActivation.ToStream(stream);

        }


        /// <summary>
        /// Values are assigned from the wire, replacing the current fields.
        /// </summary>
        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            this._configType = sourceBytes[byteIndex++];
            this.VersionNumber = (uint)((uint)sourceBytes[byteIndex++] << 8);
            this.VersionNumber = this.VersionNumber | sourceBytes[byteIndex++];
            this.DormantVersionNumber = (int)((int)sourceBytes[byteIndex++] << 8);
            this.DormantVersionNumber = this.DormantVersionNumber | sourceBytes[byteIndex++];
            this.DownloadPercentage = sourceBytes[byteIndex++];
            // Activation is read last, leaving byteIndex after it, ready for the next entry.
            _configActivation.Parse(sourceBytes, ref byteIndex);

        }

        public byte[] ToByte()
        {

            using (var stream = new MemoryStream())
            {
                ToStream(stream);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Starts at the first byte of sourceBytes.
        /// </summary>
        public void Parse(byte[] sourceBytes)
        {
            int index = 0;
            this.Parse(sourceBytes, ref index);
        }


       
        /// <summary>
        /// Gets or sets the VersionNumber
        /// </summary>
        public uint VersionNumber { get; set; } = 0;

        /// <summary>
        /// Gets or sets the requested Dormant Version Number
        /// </summary>
        public int DormantVersionNumber { get; set; }

        /// <summary>
        /// Gets or sets the DownloadPercentage
        /// </summary>
        public int DownloadPercentage { get; set; } = 0;

        /// <summary>
        /// Stored as an int, so the cast in either direction keeps any value, including ones
        /// outside VehicleModuleType.
        /// </summary>
        public VehicleModuleType ConfigType
        {
            get
            {
                return (VehicleModuleType)_configType;
            }
            set
            {
                _configType = (int)value;
            }
        }

        /// <summary>
        /// Activation mode and time live in the same ConfigActivation object that ToStream and
        /// Parse use.
        /// </summary>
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
    }
}
