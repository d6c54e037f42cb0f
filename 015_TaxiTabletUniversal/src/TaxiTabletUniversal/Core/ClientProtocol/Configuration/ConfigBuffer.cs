using System.Collections.Concurrent;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// Buffers the consumption and implementation of some configuration modules to ensure they can be implemented in parallel,
    /// without having an implementation dependency on one another.
    /// </summary>    
    public static class ConfigBuffer
    {
        /// <summary>
        /// One pending set per module type; Reset discards all of them.
        /// </summary>
        public static ConcurrentDictionary<VehicleModuleType, ConfigSet> CongfigSets { get; }

        static ConfigBuffer()
        {
            CongfigSets = new();
            Reset();
        }

        public static void Reset()
        {
            CongfigSets.Clear();
        }
    }
}
