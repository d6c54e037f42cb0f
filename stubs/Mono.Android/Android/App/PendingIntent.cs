// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>An intent to broadcast later, on Send, through the context it was made with.</summary>
	public sealed partial class PendingIntent : Java.Lang.Object
	{
		readonly Android.Content.Context context;
		readonly Android.Content.Intent intent;

		PendingIntent (Android.Content.Context context, Android.Content.Intent intent)
		{
			this.context = context;
			this.intent = intent;
		}

		public static PendingIntent GetBroadcast (Android.Content.Context context, int requestCode, Android.Content.Intent intent, int flags) => new PendingIntent (context, intent);

		/// <summary>Broadcasts the intent with the extras the sender adds.</summary>
		public void Send (Action<Android.Content.Intent>? addExtras = null)
		{
			addExtras?.Invoke (intent);
			context.SendBroadcast (intent);
		}
	}
}
