// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>The notification channels created, by id.</summary>
	public partial class NotificationManager : Java.Lang.Object
	{
		readonly Dictionary<string, NotificationChannel> channels = new ();

		public virtual void CreateNotificationChannel (NotificationChannel channel)
		{
			lock (channels)
				channels [channel.Id] = channel;
		}

		public virtual NotificationChannel? GetNotificationChannel (string channelId)
		{
			lock (channels)
				return channels.TryGetValue (channelId, out var channel) ? channel : null;
		}
	}
}
