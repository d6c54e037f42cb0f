namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>Log group names of this plug-in.</summary>
    public static class Constants
    {
        /// <summary>Network service discovery.</summary>
        public const string NSD = "NSD";
    }
}
