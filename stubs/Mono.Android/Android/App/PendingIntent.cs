// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;

namespace Android.App
{
	/// <summary>An intent another party may start or broadcast later, as the app would.</summary>
	public sealed partial class PendingIntent : Java.Lang.Object
	{
		readonly bool broadcast;

		PendingIntent (Context context, Intent intent, bool broadcast = false)
		{
			Context = context;
			Intent = intent;
			this.broadcast = broadcast;
		}

		public Context Context { get; }

		public Intent Intent { get; }

		public static PendingIntent? GetActivity (Context? context, int requestCode, Intent? intent, PendingIntentFlags flags) =>
			context != null && intent != null ? new PendingIntent (context, intent) : null;

		public static PendingIntent? GetBroadcast (Context? context, int requestCode, Intent? intent, PendingIntentFlags flags) =>
			context != null && intent != null ? new PendingIntent (context, intent, true) : null;

		public void Send ()
		{
			if (broadcast)
				Context.SendBroadcast (Intent);
			else
				Context.StartActivity (Intent);
		}
	}
}
