/*
 * Battery optimization permission backed by the IBatteryOptimizationPermission provider from the
 * IoC container; initialization fails when none resolves.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class BatteryOptimizationPermission : Permission
    {
        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            if (AppState.TryResolveIoCProvider<IBatteryOptimizationPermission>(out var result))
                implementation = result as BasePermission;
            else
                implementation = null;
            return (implementation != null);
        }

        /// <summary>
        /// Returns the base value unchanged, adding no condition of its own.
        /// </summary>
        public override bool IsUserActionRequired => base.IsUserActionRequired;
    }
}
