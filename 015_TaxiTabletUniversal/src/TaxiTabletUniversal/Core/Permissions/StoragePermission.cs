/*
 * Storage read and write permission resolved from the IoC container as
 * IReadWriteStoragePermission; initialization fails when none resolves or it is not a
 * BasePermission.
 */
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Core.Permissions
{
    public class StoragePermission : Permission
    {
        protected override bool TryInitializeImplementation(out BasePermission? implementation)
        {
            if (AppState.TryResolveIoCProvider<TaxiTabletUniversal.Plugins.IReadWriteStoragePermission>(out var result))
                implementation = result as BasePermission;
            else
                implementation = null;
            return (implementation != null);
        }
    }
}
