/*
 * Registers the Android implementations of the core service interfaces with the MvvmCross IoC
 * container when the plugin loads. Three lifetimes are used: singletons built at once, singletons
 * built from a factory on first resolve, and types built anew on every resolve. The
 * background-location permission class is chosen by Android version.
 */
using Android.OS;

using MvvmCross;
using MvvmCross.Plugin;

using TaxiTabletUniversal.Core;

namespace TaxiTabletUniversal.Plugins.Droid
{
    [MvxPlugin]
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            // These instances are created here during Load, so their constructors run at startup
            // even if nothing ever resolves them.
            Mvx.IoCProvider.RegisterSingleton<IUDPSocket>(new MvxDroidUdpSocket());
            Mvx.IoCProvider.RegisterSingleton<IWebClient>(new MvxDroidWebClient());
            Mvx.IoCProvider.RegisterSingleton<IFileSystem>(new MvxDroidFileSystem());
            Mvx.IoCProvider.RegisterSingleton<ISoundEffects>(new MvxDroidSoundEffects());
            Mvx.IoCProvider.RegisterSingleton<INetworkManager>(new MvxDroidNetworkManager());
            Mvx.IoCProvider.RegisterSingleton<IDeviceInfo>(new MvxDroidDeviceInfo());
            Mvx.IoCProvider.RegisterSingleton<ILocationWatcher>(new MvxDroidLocationWatcher());
            Mvx.IoCProvider.RegisterSingleton<ITelephony>(new MvxDroidTelephony());
            Mvx.IoCProvider.RegisterSingleton<IVoipClient>(new MvxDroidVoipClient());
            Mvx.IoCProvider.RegisterSingleton<IHashAlgorithms>(new MvxDroidHashAlgorithms());

            // Factory singletons: each lambda runs on the first resolve, and that instance is
            // reused afterwards.
            Mvx.IoCProvider.RegisterSingleton<IExternalPaymentProcess>(() => new MvxDroidExternalPaymentProcess());
            Mvx.IoCProvider.RegisterSingleton<ISquarePOS>(() => new MvxDroidSquarePOS());
            Mvx.IoCProvider.RegisterSingleton<ILink2500POS>(() => new MvxDroidSybenoLinkPOS());
            Mvx.IoCProvider.RegisterSingleton<IMobileNetworkLocation>(() => new MvxDroidMobileNetworkLocation());
            Mvx.IoCProvider.RegisterSingleton<IHardwareAndFeatureMonitor>(() => new MvxDroidHardwareAndFeatureMonitor());

            // RegisterType runs the factory on every resolve, so each consumer gets its own
            // instance. IPrebootStore and IPowerManager further down are the exceptions in this
            // group and stay singletons.
            Mvx.IoCProvider.RegisterType<IAESCypher>(() => new MvxDroidAESCypher());
            Mvx.IoCProvider.RegisterType<IRSACypher>(() => new MvxDroidRSACypher());
            Mvx.IoCProvider.RegisterType<IPasswordDerivedBytes>(() => new MvxDroidPasswordDerivedBytes());
            Mvx.IoCProvider.RegisterType<IBluetoothManager>(() => new MvxDroidBluetoothManager());
            Mvx.IoCProvider.RegisterType<IUsbManager>(() => new MvxDroidUsbManager());
            Mvx.IoCProvider.RegisterType<IBluetoothDevice>(() => new MvxDroidBluetoothDevice());
            Mvx.IoCProvider.RegisterType<INetworkConnectionManager>(() => new MvxDroidNetworkConnectionManager());
            Mvx.IoCProvider.RegisterSingleton<IPrebootStore>(() => new MvxDroidPrebootStore());
            Mvx.IoCProvider.RegisterSingleton<IPowerManager>(() => new MvxDroidPowerManager());

            Mvx.IoCProvider.RegisterType<IMachineToMachineTT>(() => new MvxDroidMachineToMachineTT());
            Mvx.IoCProvider.RegisterType<IInstallPackagesPermission>(() => new InstallPackagesPermission());
            Mvx.IoCProvider.RegisterType<IOverlayPermission>(() => new OverlayPermission());
            Mvx.IoCProvider.RegisterType<IPackageUsageStatisticsPermission>(() => new PackageUsageStatisticsPermission());
            Mvx.IoCProvider.RegisterType<IReadWriteStoragePermission>(() => new ReadWriteStoragePermission());


            // SdkInt above Q (API 29) means Android 11 or later, which gets the Android 11 class.
            // The return stops the later line from replacing that registration; API 29 and below
            // fall through to the Android 10 class.
            if (Build.VERSION.SdkInt > BuildVersionCodes.Q)
            {
                Mvx.IoCProvider.RegisterType<IBackgroundLocationPermission>(() => new BackgroundLocationPermissionAndroid11());
                return;
            }

            Mvx.IoCProvider.RegisterType<IBackgroundLocationPermission>(() => new BackgroundLocationPermissionAndroid10());
        }
    }
}
