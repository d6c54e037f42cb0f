// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.OS;

namespace Android.App
{
	/// <summary>A service's lifecycle methods, which whoever starts or binds it calls.</summary>
	public abstract partial class Service
	{
		public virtual StartCommandResult OnStartCommand (Intent? intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

		public virtual void OnTaskRemoved (Intent? rootIntent)
		{
		}

		/// <summary>The notification the service runs in the foreground with; null when it is not.</summary>
		public Notification? ForegroundNotification { get; private set; }

		public void StartForeground (int id, Notification notification) => ForegroundNotification = notification;

		public void StartForeground (int id, Notification notification, Android.Content.PM.ForegroundService foregroundServiceType) => ForegroundNotification = notification;

		public void StopForeground (bool removeNotification) => ForegroundNotification = null;

		public void StopForeground (StopForegroundFlags flags) => ForegroundNotification = null;

		/// <summary>A started service that stops itself is destroyed (its OnDestroy runs).</summary>
		public void StopSelf () => Android.Content.Context.Destroy (this);

		public virtual bool StopService (Intent? name) => true;
	}
}
