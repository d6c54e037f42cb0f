namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    // The meter's tariff question numbers are not in the repository: a real meter needs them filled
    // in from its protocol document.
    /// <summary>
    /// Question numbers read with the read tariff question request and matched in the meter's
    /// tariff question reply.
    /// </summary>
    public enum TariffQuestions : ushort
    {
        ValidTripDistanceThreshold,
    }
}
