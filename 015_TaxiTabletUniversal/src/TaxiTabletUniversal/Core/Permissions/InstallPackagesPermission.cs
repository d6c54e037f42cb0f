/*
 * Software install permission resolved from the IoC container as IInstallPackagesPermission.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class InstallPackagesPermission : Permission
    {
        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            if (AppState.TryResolveIoCProvider<IInstallPackagesPermission>(out var result))
                implementation = result as BasePermission;
            else
                implementation = null;
            return (implementation != null);
        }

        /// <summary>
        /// Setting the session bypass flag on the vehicle suppresses the user action even when the
        /// base still requires it.
        /// </summary>
        public override bool IsUserActionRequired => base.IsUserActionRequired && 
                    !AppState.Vehicle.BypassSoftwareInstallPermissionThisSession;
    }
}
