/*
 * Background location permission that passes every status check, request and rationale query to
 * MAUI's LocationAlways permission; EnsureDeclared does nothing, so no manifest declaration is
 * checked.
 */
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class BackgroundLocationPermissionAndroid10 : Permissions.BasePermission, IBackgroundLocationPermission
    {
        public override Task<PermissionStatus> CheckStatusAsync() => CheckStatusAsync<LocationAlways>();

        public override Task<PermissionStatus> RequestAsync() => RequestAsync<LocationAlways>();

        public override bool ShouldShowRationale() => ShouldShowRationale<LocationAlways>();

        public override void EnsureDeclared() { }
    }
}
