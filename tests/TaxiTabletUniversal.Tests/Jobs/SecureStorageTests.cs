using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins.Droid;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Secure and pre-boot storage (N11) across a restart of the app.</summary>
[Collection("AppState")]
public class SecureStorageTests(AppStartFixture app)
{
    [Fact]
    public void Server_asset_and_map_reference_saved_by_one_run_are_read_by_the_next()
    {
        var before = AppState.StorageSecure;
        var saved = (before.DispatchServerUri, before.DispatchServerPort, before.AssetId, before.RefLatLonX, before.MultLatLonY);
        var savedPreboot = AppState.PrebootStorage.DispatchServerUri;
        try
        {
            (before.DispatchServerUri, before.DispatchServerPort, before.AssetId, before.RefLatLonX, before.MultLatLonY) = ("127.0.0.1", 3210, 4321u, 144.5f, 250);
            AppState.PrebootStorage.DispatchServerUri = "127.0.0.1";

            var after = (LocalStorageSecure)Activator.CreateInstance(typeof(LocalStorageSecure), nonPublic: true)!;

            Assert.Equal(("127.0.0.1", (ushort)3210, 4321u, 144.5f, 250), (after.DispatchServerUri, after.DispatchServerPort, after.AssetId, after.RefLatLonX, after.MultLatLonY));
            Assert.Equal("127.0.0.1", new MvxDroidPrebootStore().DispatchServerUri);
        }
        finally
        {
            (before.DispatchServerUri, before.DispatchServerPort, before.AssetId, before.RefLatLonX, before.MultLatLonY) = saved;
            AppState.PrebootStorage.DispatchServerUri = savedPreboot;
        }
    }
}
