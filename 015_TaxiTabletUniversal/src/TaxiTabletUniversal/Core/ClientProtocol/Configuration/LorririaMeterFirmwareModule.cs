/*
 * Wraps a raw firmware image for the meter and reads a 16-bit version number from it. The version
 * data type reports that module version from app state for configuration version exchange.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class LorririaMeterFirmwareVersionData : ConfigVersionData
    {
        /// <summary>
        /// The getter reads the loaded module's version, and the setter stores that same version in
        /// the base property, not the assigned value.
        /// </summary>
        public override uint VersionNumber { get => AppState.ConfigModules.LorririaMeterFirmware.Version; set => base.VersionNumber = AppState.ConfigModules.LorririaMeterFirmware.Version; }
    }

    public class LorririaMeterFirmwareModule : BasePacket, IConfigPacket
    {
        public const int FirmwareFileControlBlockSize = 512;
        public const int FirmwareFileBlockSize = 512;
        public const int FirmwareFileVersionOffset = 76;

        /// <summary>
        /// A usable image needs at least a full 512-byte control block and a non-zero version.
        /// </summary>
        public bool IsValidModule => Content.Length >= FirmwareFileControlBlockSize && Version > 0;
        public ushort Version
        {
            get
            {
                ushort version = 0;
                // The version needs bytes 76 and 77, so content of 77 bytes or fewer yields 0.
                if (Content.Length > FirmwareFileVersionOffset + 1)
                {
                    // The version is big-endian: bytes 0x01 then 0x02 give 0x0102, which is 258.
                    version = (ushort)(Content[FirmwareFileVersionOffset] << (1 * 8));
                    version |= Content[FirmwareFileVersionOffset + 1];
                }
                return version;
            }
        }
        private byte[] Content = Array.Empty<byte>();

        public LorririaMeterFirmwareModule() { }
        public LorririaMeterFirmwareModule(byte[] data) { Parse(data); }

        public void Parse(byte[] data)
        {
            // Stores the given array reference, and ToByte hands back that same array.
            Content = data;
        }

        public byte[] ToByte() => Content;
    }
}
