namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// The vehicle flags analytics reports are named after.
    /// </summary>
    public enum FlagName
    {
        Inhibit
    }
}
