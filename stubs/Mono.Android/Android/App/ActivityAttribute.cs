// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>An AndroidManifest.xml entry; nothing reads it here.</summary>
	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public string? Label { get; set; }

		public string? Theme { get; set; }

		public string? Icon { get; set; }

		public bool MainLauncher { get; set; }

		public bool NoHistory { get; set; }

		public bool Exported { get; set; }

		public bool ExcludeFromRecents { get; set; }

		public Android.Content.PM.LaunchMode LaunchMode { get; set; }

		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}
}
