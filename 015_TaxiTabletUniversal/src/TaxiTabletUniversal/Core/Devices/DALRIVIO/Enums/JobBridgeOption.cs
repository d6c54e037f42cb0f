namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// Defines where the job bridge option should be displayed in the UI.
    /// </summary>
    [Flags]
    public enum JobBridgeOption
    {
        /// <summary>
        /// Show only in the menu.
        /// </summary>
        Menu = 1,
        
        /// <summary>
        /// Show only in the driver tile.
        /// </summary>
        Tile = 2,
        
        /// <summary>
        /// Show in both menu and driver tile.
        /// </summary>
        Both = Menu | Tile
    }
}
