// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>An AndroidManifest.xml entry; nothing reads it here.</summary>
	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ApplicationAttribute : Attribute
	{
		public string? Label { get; set; }
	}
}
