// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>The notification service; there is no status bar to show channels in.</summary>
	public partial class NotificationManager : Java.Lang.Object
	{
		public static NotificationManager? FromContext (Android.Content.Context context) =>
			context.GetSystemService (Android.Content.Context.NotificationService) as NotificationManager;

		public virtual void CreateNotificationChannel (NotificationChannel channel)
		{
		}
	}
}
