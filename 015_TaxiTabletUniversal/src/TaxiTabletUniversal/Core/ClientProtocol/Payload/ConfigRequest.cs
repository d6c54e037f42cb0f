/*
 * Serializes the vehicle's configuration module entries as a request: a MoreFlags count followed
 * by each VehicleConfig in its own layout. Entries are written in insertion order. Parse appends
 * what it reads to any entries already held, so Clear must come first to replace them.
 */
using System.Collections.Generic;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class ConfigRequest : BasePacket
    {
        private readonly List<VehicleConfig> _configs = new List<VehicleConfig>();

        public VehicleConfig[] VehicleConfigs
        {
            get
            {
                // Returns a new array each time, so changes to it do not reach the held list.
                return _configs.ToArray();
            }
        }

        public void AddConfigRequest(VehicleConfig vehicleConfig)
        {
            _configs.Add(vehicleConfig);
        }

        public void Clear()
        {
            _configs.Clear();
        }

        public byte[] ToByte()
        {
            using (var stream = new MemoryStream())
            {
                var count = new MoreFlags(System.Convert.ToUInt32(_configs.Count));
                count.ToStream(stream);
                foreach (var c in _configs)
                {
                    c.ToStream(stream);
                }

                return stream.ToArray();
            }

        }

        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;

            var countFlags = new MoreFlags();
            countFlags.Parse(sourceBytes, ref byteIndex);

            for (uint i = 0; i < countFlags.ToUInt32(); i++)
            {
                var VehicleConfig = new VehicleConfig();
                VehicleConfig.Parse(sourceBytes, ref byteIndex);
                _configs.Add(VehicleConfig);
            }
        }
    }
}
