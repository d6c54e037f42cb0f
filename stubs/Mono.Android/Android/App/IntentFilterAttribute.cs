// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>An AndroidManifest.xml intent filter; nothing reads it here.</summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }

		public string[]? Categories { get; set; }

		public string? DataScheme { get; set; }

		public string? DataHost { get; set; }

		public int Priority { get; set; }
	}
}
