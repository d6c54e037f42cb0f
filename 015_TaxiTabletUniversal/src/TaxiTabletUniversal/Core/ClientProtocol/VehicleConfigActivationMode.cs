/*
 * Sets when new vehicle configuration takes effect, relative to the dormant switch time.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
    #region VehicleConfigActivationMode
    public enum VehicleConfigActivationMode : int
    {
        NextLogoffAfterDormantSwitchTime = 0,
        ImmediatelyAfterDormantSwitchTime = 1,
        Immediately = 2
    }
    #endregion
}
