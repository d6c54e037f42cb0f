/*
 * Bluetooth tethering permission resolved from the IoC container as IBluetoothTetheringPermission.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class BluetoothTetheringPermission : Permission
    {
        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            if (AppState.TryResolveIoCProvider<IBluetoothTetheringPermission>(out var result))
                implementation = result as BasePermission;
            else
                implementation = null;
            return (implementation != null);
        }

        /// <summary>
        /// User action is needed only when the base requires it and the Bluetooth manager can check
        /// tether status; a null manager gives false.
        /// </summary>
        public override bool IsUserActionRequired => 
            base.IsUserActionRequired && (AppState.BluetoothManager?.CanCheckBluetoothTetherStatus ?? false);
    }
}
