namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Communication channels the server supports for this session.
    /// </summary>
    public class SupportedChannelTypes
    {
        public bool VoIP { get; set; }
    }
}
