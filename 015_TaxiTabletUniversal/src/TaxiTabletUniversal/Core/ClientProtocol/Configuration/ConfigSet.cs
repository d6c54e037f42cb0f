/*
 * Splits a byte payload into numbered config packets for sending, and rebuilds a payload from
 * received packets, checking the result with a 16-bit byte-sum checksum. On the send side,
 * Packetize computes the checksum and fills the packet map. On the receive side, AddConfigPacket
 * fills the same map, and AssembleConfigPackets joins the packets' data in packet-number order,
 * then compares its own checksum with the one carried by packet 1. Both paths share that map,
 * guarded by one lock. Only packet 1 carries the checksum, version and activation fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;


namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// A collection of UDP Config Payloads (<see cref="ConfigResponse"/>)
    /// </summary>
    public class ConfigSet
    {
        /// <summary>
        /// Default number of data bytes per packet, used by the parameterless Packetize.
        /// </summary>
        public const int CONFIG_DATA_LENGTH = 240;

        private const string EventName = "ConfigSet";

        public uint VersionNumber { get; set; }

        public short CheckSum { get; private set; }

        public short ExpectedCheckSum { get; private set; }

        public VehicleModuleType ModuleType { get; set; }

        public VehicleConfigActivationMode ActivationMode { get; set; }

        public DateTime ActivationTime_UTC { get; set; }

        public byte[] SourceBytes { get; set; } = [];

        public int PacketCount
        {
            get { return ConfigPackets.Count; }
        }

        private readonly object _ConfigPacketLock = new object();
        /// <summary>
        /// Keyed by packet number, so Values runs in ascending order; AssembleConfigPackets relies
        /// on this to treat the lowest key as the first packet and to join data in sequence.
        /// </summary>
        private readonly SortedDictionary<int, ConfigResponse> ConfigPackets = [];


        public ConfigSet()
        {
            ActivationMode = VehicleConfigActivationMode.NextLogoffAfterDormantSwitchTime;
            ActivationTime_UTC = DateTime.MinValue;
        }


        /// <summary>
        /// Breaks up the <see cref="SourceBytes"/> into a collection of <see cref="ConfigResponse"/> packets
        /// </summary>
        public void Packetize()
        {
            Packetize(CONFIG_DATA_LENGTH);
        }


        /// <summary>
        /// Breaks up the <see cref="SourceBytes"/> into a collection of <see cref="ConfigResponse"/> packets
        /// </summary>
        /// <param name="packetSize"></param>
        public void Packetize(int packetSize)
        {
            // The checksum is taken before splitting so that packet 1 can carry it.
            CheckSum = CalculateCheckSum();
            // Ceiling division: 500 bytes at 240 per packet gives 2 with a remainder of 20, so 3
            // packets. An empty SourceBytes gives 0 packets, and nothing is stored.
            int numPackets = SourceBytes.Length / packetSize;
            if (SourceBytes.Length % packetSize > 0)
                numPackets += 1;
            int sourceBytesOffset = 0;

            for (int packetNumber = 1; packetNumber <= numPackets; packetNumber++)
            {
                ConfigResponse configPacket =
                    new ConfigResponse(packetSize)
                    {
                        ModuleType = ModuleType,
                        PacketNumber = packetNumber,
                        TotalPacketCount = numPackets
                    };

                // Only packet 1 carries the header fields; AssembleConfigPackets reads them back
                // from the lowest-numbered packet.
                if (packetNumber == 1)
                {
                    configPacket.IsFirstPacket = true;
                    configPacket.CheckSum = CheckSum;
                    configPacket.ActivationMode = ActivationMode;
                    configPacket.ActivationTime_UTC = ActivationTime_UTC;
                    configPacket.VersionNumber = VersionNumber;
                }
                
                // The offset is passed by ref, so its value after this call is where the next
                // packet's copy starts; the count of bytes not yet copied goes with it.
                configPacket.DataCopy(SourceBytes, ref sourceBytesOffset, SourceBytes.Length - sourceBytesOffset);
            
                lock (_ConfigPacketLock)
                {
                    // Assigning through the indexer replaces any packet already stored under this
                    // number.
                    ConfigPackets[configPacket.PacketNumber] = configPacket;
                }
            }
        }

        /// <summary>
        /// Calculates the config set checksum from the <see cref="SourceBytes"/> - Just a straight total of all the bytes
        /// </summary>
        /// <returns>The config sets calculated checksum</returns>
        public short CalculateCheckSum()
        {
            // Short addition runs unchecked by default, so the total wraps at 16 bits; for
            // example, bytes 0xFF and 0x01 give 0x0100.
            short checksum = 0;

            // do the checksum calculation
            int length = SourceBytes.Length;
            for (int index = 0; index < length; index++)
                checksum += (short)SourceBytes[index];
            
            return checksum;
        }

        public void AddConfigPacket(ConfigResponse configPacket)
        {
            lock (_ConfigPacketLock)
            {
                // A repeated packet number replaces the earlier packet rather than adding a second
                // one.
                ConfigPackets[configPacket.PacketNumber] = configPacket;
            }
                
            // store the moduleType if it has not been set yet
            if (ModuleType == default)
                ModuleType = configPacket.ModuleType;
        }

        public bool AssembleConfigPackets()
        {
            lock (_ConfigPacketLock)
            {
                ICollection<ConfigResponse> configPackets = ConfigPackets.Values;
                ConfigResponse first = configPackets.FirstOrDefault();

                // Fails when no packets have arrived, or when the lowest-numbered packet is not
                // flagged as first, because the header fields exist only there.
                if (first == null || !first.IsFirstPacket)
                {
                    Logger.LogWarning(EventName, "ConfigSet: Invalid first packet in config packet collection");
                    return false;
                }

                ModuleType = first.ModuleType;
                ExpectedCheckSum = first.CheckSum;
                VersionNumber = first.VersionNumber;
                // Packets with null Data count as zero bytes and are skipped below, so the buffer
                // is exactly the sum of the data present.
                int overallLength = configPackets.Select(configPacket => configPacket.Data?.Length ?? 0).Sum();
                SourceBytes = new byte[overallLength];
                int sourceOffset = 0;

                foreach (ConfigResponse configPacket in configPackets)
                {
                    if (configPacket.Data != null)
                    {
                        Array.Copy(configPacket.Data, 0, SourceBytes, sourceOffset, configPacket.Data.Length);
                        sourceOffset += configPacket.Data.Length;
                    }
                }

                // Recomputed over the joined bytes. A mismatch returns false, but SourceBytes,
                // ModuleType and VersionNumber stay as set by this attempt.
                CheckSum = CalculateCheckSum();
                if (CheckSum != ExpectedCheckSum)
                {
                    Logger.LogWarning(EventName,
                        $"ConfigSet: {ModuleType} - v{VersionNumber}. Incorrect config packets checksum 0x{CheckSum:X4} (expected 0x{ExpectedCheckSum:X4})");
                    return false;
                }

                return true;
            }
        }
    }
}
