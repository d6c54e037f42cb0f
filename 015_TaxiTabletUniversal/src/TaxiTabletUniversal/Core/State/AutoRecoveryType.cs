namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// Disambiguation of external webapi side crashes vs other issues causing crash loop
    /// </summary>
    public enum AutoRecoveryType
    {
        /// <summary>
        /// None is 0, the default value.
        /// </summary>
        None = 0,
        Crash,
        AnyShutdown
    }
}
