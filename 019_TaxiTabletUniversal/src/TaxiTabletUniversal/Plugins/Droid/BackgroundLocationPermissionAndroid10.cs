using System.Threading.Tasks;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class BackgroundLocationPermissionAndroid10 : Xamarin.Essentials.Permissions.BasePermission, TaxiTabletUniversal.Core.IBackgroundLocationPermission
    {
        public override Task<PermissionStatus> CheckStatusAsync() => CheckStatusAsync<LocationAlways>();

        public override Task<PermissionStatus> RequestAsync() => RequestAsync<LocationAlways>();

        public override bool ShouldShowRationale() => ShouldShowRationale<LocationAlways>();

        public override void EnsureDeclared() { }
    }
}
