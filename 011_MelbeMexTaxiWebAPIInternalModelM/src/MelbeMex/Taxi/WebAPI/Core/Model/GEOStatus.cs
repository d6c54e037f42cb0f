namespace MelbeMex.Taxi.WebAPI.Core.Model
{
    /// <summary>
    /// State of the device position sent in a request header.
    /// </summary>
    public enum GEOStatus
    {
        Unknown,
        Valid,
        Invalid,
        Fake
    }
}
