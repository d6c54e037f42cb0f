// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;

namespace Android.App
{
	/// <summary>A notification: what its builder was given.</summary>
	public partial class Notification : Java.Lang.Object
	{
		public const string CategoryService = "service";

		public string? ChannelId { get; private set; }

		public string? Title { get; private set; }

		public string? Text { get; private set; }

		public string? Ticker { get; private set; }

		public string? Category { get; private set; }

		public int SmallIcon { get; private set; }

		/// <summary>
		/// SetOngoing keeps this as a separate property here; Android keeps it instead as the
		/// ongoing-event bit in the notification's flags.
		/// </summary>
		public bool Ongoing { get; private set; }

		public bool AutoCancel { get; private set; }

		public PendingIntent? ContentIntent { get; private set; }

		public partial class Builder : Java.Lang.Object
		{
			readonly Notification notification = new ();

			public Builder (Context context)
			{
			}

			public Builder (Context context, string channelId)
			{
				notification.ChannelId = channelId;
			}

			public Builder SetOngoing (bool ongoing) { notification.Ongoing = ongoing; return this; }

			public Builder SetAutoCancel (bool autoCancel) { notification.AutoCancel = autoCancel; return this; }

			public Builder SetContentIntent (PendingIntent? intent) { notification.ContentIntent = intent; return this; }

			public Builder SetCategory (string? category) { notification.Category = category; return this; }

			public Builder SetSmallIcon (int icon) { notification.SmallIcon = icon; return this; }

			public Builder SetContentTitle (string? title) { notification.Title = title; return this; }

			public Builder SetTicker (string? tickerText) { notification.Ticker = tickerText; return this; }

			public Builder SetContentText (string? text) { notification.Text = text; return this; }

			public Notification Build () => notification;
		}
	}
}
