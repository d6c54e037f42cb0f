namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// The session's settings group of this name (no values are sent in it yet).
    /// </summary>
    public class MeterSettings
    {
    }
}
