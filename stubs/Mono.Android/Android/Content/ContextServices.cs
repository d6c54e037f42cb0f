// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	/// <summary>
	/// Starting and binding services: a service of this app is created (once), then handed each
	/// start command, or bound and handed to the connection at once, until it stops itself; another
	/// app's service is bound by its component name when the device has that app (DeviceApps), else binding fails.
	/// </summary>
	public abstract partial class Context
	{
		static readonly Dictionary<Type, Android.App.Service> runningServices = new ();
		static int lastStartId;

		public virtual bool BindService (Intent service, IServiceConnection conn, Bind flags)
		{
			if (service.ComponentType == null && DeviceApps.BoundServices.Bind (service.Component) is { } binder) {
				conn.OnServiceConnected (service.Component, binder);
				return true;
			}
			if (service.ComponentType == null || !typeof (Android.App.Service).IsAssignableFrom (service.ComponentType))
				return false;

			conn.OnServiceConnected (service.Component, Running (service.ComponentType).OnBind (service));
			return true;
		}

		public virtual ComponentName? StartForegroundService (Intent service)
		{
			Running (service.ComponentType!).OnStartCommand (service, 0, Interlocked.Increment (ref lastStartId));
			return service.Component;
		}

		static Android.App.Service Running (Type serviceType)
		{
			Android.App.Service instance;
			lock (runningServices) {
				if (!runningServices.TryGetValue (serviceType, out instance!)) {
					instance = (Android.App.Service) Activator.CreateInstance (serviceType)!;
					runningServices [serviceType] = instance;
					instance.OnCreate ();
				}
			}
			return instance;
		}

		/// <summary>A started service is destroyed: it runs no more, and a later start creates it again.</summary>
		internal static void Destroy (Android.App.Service service)
		{
			lock (runningServices) {
				if (!runningServices.TryGetValue (service.GetType (), out var running) || running != service)
					return;
				runningServices.Remove (service.GetType ());
			}
			service.OnDestroy ();
		}

		public virtual void UnbindService (IServiceConnection conn)
		{
		}
	}
}
