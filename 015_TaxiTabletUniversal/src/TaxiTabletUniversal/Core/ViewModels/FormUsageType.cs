namespace TaxiTabletUniversal.Core.ViewModels
{
    public enum FormUsageType
    {
        /// <summary>
        /// The explicit numbers keep the mapping stable if members are reordered.
        /// </summary>
        PreShift = 0, // Log on
        EndOfShift = 1, // Log off
        PostShift = 2, //Free ?
        VehicleDefect = 3
    }
}
