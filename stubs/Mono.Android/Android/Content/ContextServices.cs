// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	/// <summary>
	/// Binding to services: a service of this app is created (once), bound and handed to the
	/// connection at once; another app's service is not installed on the host, so binding fails.
	/// </summary>
	public abstract partial class Context
	{
		static readonly Dictionary<Type, Android.App.Service> runningServices = new ();

		public virtual bool BindService (Intent service, IServiceConnection conn, Bind flags)
		{
			if (service.ComponentType == null || !typeof (Android.App.Service).IsAssignableFrom (service.ComponentType))
				return false;

			Android.App.Service instance;
			lock (runningServices) {
				if (!runningServices.TryGetValue (service.ComponentType, out instance!)) {
					instance = (Android.App.Service) Activator.CreateInstance (service.ComponentType)!;
					runningServices [service.ComponentType] = instance;
					instance.OnCreate ();
				}
			}
			conn.OnServiceConnected (service.Component, instance.OnBind (service));
			return true;
		}

		public virtual void UnbindService (IServiceConnection conn)
		{
		}
	}
}
