// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>An AndroidManifest.xml entry; nothing reads it here.</summary>
	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ServiceAttribute : Attribute
	{
		public string? Name { get; set; }

		public string? Permission { get; set; }

		public bool Exported { get; set; }

		public Android.Content.PM.ForegroundService ForegroundServiceType { get; set; }
	}
}
