// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	public partial class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string? name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }

		public string? Name { get; }

		public NotificationImportance Importance { get; }

		public int LightColor { get; set; }

		public NotificationVisibility LockscreenVisibility { get; set; }
	}
}
