/*
 * A value type of four string properties; assigning it copies all four.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices
{
    public struct Component
    {
        public string FileName { get; set; }
        /// <summary>
        /// Only code in the same assembly can set Version.
        /// </summary>
        public string Version { get; internal set; }
        public string URI { get; set; }
        public string Signature { get; set; }
    }
}
