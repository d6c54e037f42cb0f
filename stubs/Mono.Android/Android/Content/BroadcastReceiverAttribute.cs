// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class BroadcastReceiverAttribute : Attribute
	{
		public bool DirectBootAware { get; set; }

		public bool Enabled { get; set; }

		public bool Exported { get; set; }

		public string? Name { get; set; }

		public string? Permission { get; set; }
	}
}
