/*
 * Features a device reports at login, one boolean each, sent inside LoginRequestData.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class DeviceCapabilities
    {
        /// <summary>
        /// Any capability left unset reads as false, meaning not supported.
        /// </summary>
        public bool LoadManagement_AutoAnswerIncomingVoiceCalls { get; set; }
        public bool ReinstatePreviousVacantTimePlusInterim { get; set; }
        public bool DriverPlotPenalty { get; set; }
        public bool ExtendedAreaSettings { get; set; }
        public bool MobileDeviceApplication { get; set; }
        public bool SoftwareMeter { get; set; }
        public bool PingRequest { get; set; }
        public bool JobLegExtendedAttributes { get; set; }
        public bool ExtendedConditions { get; set; }
    }
}
