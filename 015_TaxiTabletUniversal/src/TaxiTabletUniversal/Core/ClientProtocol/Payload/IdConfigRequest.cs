using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class IdConfigRequest : BasePacket
    {
        public Int32 ModuleCount { get; set; }
        public Int32 ModuleID { get; set; }
        public Int32 VersionNumber { get; set; }
        public Int32 DormantVersionNumber { get; set; }
        public Int32 DownloadPercentageIn1PercentIncrements { get; set; }
        public Int32 ActivationOfDormantModule { get; set; }

        /// <summary>
        /// Always empty: this request carries no payload, and the properties are never serialised.
        /// </summary>
        public byte[] ToByte()
        {
            //The ID_CONFIG_REQUEST packet payloads are blank
            //we shouldnt have to ever send them to the cable server
            
            return Array.Empty<byte>();
        }
    }
}
