/*
 * Background location permission whose platform implementation is resolved from the IoC container
 * as IBackgroundLocationPermission.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class BackgroundLocationPermission : Permission
    {
        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {

            // Initialization fails when no provider resolves or the provider is not a
            // BasePermission.
            if (AppState.TryResolveIoCProvider<IBackgroundLocationPermission>(out var result))
                implementation = result as BasePermission;
            else
                implementation = null;
            return (implementation != null);
        }
    }
}
