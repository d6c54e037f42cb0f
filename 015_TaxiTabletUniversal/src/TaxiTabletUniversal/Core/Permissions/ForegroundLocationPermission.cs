/*
 * Foreground location permission that wraps the MAUI LocationWhenInUse permission directly, so
 * initialization always succeeds.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class ForegroundLocationPermission : Permission
    {
        public ForegroundLocationPermission() : base()
        {
        }

        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            implementation = new LocationWhenInUse();
            return (implementation != null);
        }
    }
}
