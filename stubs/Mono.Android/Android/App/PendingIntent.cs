// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;

namespace Android.App
{
	/// <summary>An intent another party may start later, as the app would.</summary>
	public sealed partial class PendingIntent : Java.Lang.Object
	{
		PendingIntent (Context context, Intent intent)
		{
			Context = context;
			Intent = intent;
		}

		public Context Context { get; }

		public Intent Intent { get; }

		public static PendingIntent? GetActivity (Context? context, int requestCode, Intent? intent, PendingIntentFlags flags) =>
			context != null && intent != null ? new PendingIntent (context, intent) : null;

		public void Send () => Context.StartActivity (Intent);
	}
}
