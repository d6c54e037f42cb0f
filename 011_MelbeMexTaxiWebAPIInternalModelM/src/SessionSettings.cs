namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Settings the server sends for the session, one group per area.
    /// </summary>
    public class SessionSettings
    {
        public CoverJobSettings CoverJob { get; set; }
        public JobSettings Job { get; set; }
        public MeterSettings Meter { get; set; }
        public PaymentGatewaySettings PaymentGateway { get; set; }
        public StatisticsSettings Statistics { get; set; }
        public TrackingSettings Tracking { get; set; }
    }
}
