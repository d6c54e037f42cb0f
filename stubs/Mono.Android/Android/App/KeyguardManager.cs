// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>The host has no lock screen.</summary>
	public partial class KeyguardManager : Java.Lang.Object
	{
		public virtual bool IsKeyguardLocked => false;
	}
}
