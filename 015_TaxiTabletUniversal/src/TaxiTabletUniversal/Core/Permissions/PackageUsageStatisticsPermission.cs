/*
 * Package usage statistics permission resolved from the IoC container as
 * IPackageUsageStatisticsPermission.
 */
using TaxiTabletUniversal.Plugins;

#nullable enable

namespace TaxiTabletUniversal.Core.Permissions
{
	public class PackageUsageStatisticsPermission : Permission
	{
        protected override bool TryInitializeImplementation(out Microsoft.Maui.ApplicationModel.Permissions.BasePermission? implementation)
        {
            if (AppState.TryResolveIoCProvider<IPackageUsageStatisticsPermission>(out var result))
                implementation = result as Microsoft.Maui.ApplicationModel.Permissions.BasePermission;
            else
                implementation = null;
            return (implementation != null);
        }

        /// <summary>
        /// Returns the base value unchanged; BasePermission is written fully qualified because this
        /// file has no using static.
        /// </summary>
        public override bool IsUserActionRequired => base.IsUserActionRequired;
    }
}
