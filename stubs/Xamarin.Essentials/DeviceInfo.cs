// Stand-in for Xamarin.Essentials (not served here): only the members this project calls.
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        /// <summary>
        /// The program is the Android app, so the platform is Android.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;
    }
}
