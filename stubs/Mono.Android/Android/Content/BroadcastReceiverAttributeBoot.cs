// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public sealed partial class BroadcastReceiverAttribute : Attribute
	{
		/// <summary>The receiver runs before the user unlocks the device (LOCKED_BOOT_COMPLETED).</summary>
		public bool DirectBootAware { get; set; }
	}
}
