// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Gms.Tasks
{
	/// <summary>A Play services task: its outcome as the one that runs it sets it.</summary>
	public abstract partial class Task : Java.Lang.Object
	{
		public abstract bool IsComplete { get; }

		public abstract bool IsSuccessful { get; }
	}
}
