// Stand-in for the Android host's other apps (not installed here): only the services this project binds.

namespace DeviceApps
{
	/// <summary>
	/// The services of the device's other apps, bound by their component name (package and class): each is
	/// created once, and every bind is handed its binder.
	/// </summary>
	static class BoundServices
	{
		static readonly Dictionary<(string, string), Lazy<Android.OS.IBinder>> services = new () {
			[("com.nordero.baxihandler", "com.nordero.baxihandler.CynoliaHandlerMessengerService")] = new (() => new CynoliaHandlerMessengerService ()),
		};

		public static Android.OS.IBinder? Bind (Android.Content.ComponentName? component) =>
			component != null && services.TryGetValue ((component.PackageName, component.ClassName), out var service) ? service.Value : null;
	}
}
