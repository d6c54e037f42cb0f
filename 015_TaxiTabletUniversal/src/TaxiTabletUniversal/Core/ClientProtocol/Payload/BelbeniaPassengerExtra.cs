namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// An extra the driver can add for the passengers at a BELBENIA stop; the ids of the selected
    /// ones go to the base with the leg's location event.
    /// </summary>
    public class BelbeniaPassengerExtra
    {
        public int ExtraId { get; set; }

        public bool IsSelected { get; set; }
    }
}
