// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Runtime
{
	public static partial class Extensions
	{
		/// <summary>The peer as the Java interface or class asked for; the peers here are the managed objects themselves.</summary>
		public static TResult? JavaCast<TResult> (this IJavaObject? instance) where TResult : class, IJavaObject =>
			instance == null ? null : instance as TResult ?? throw new InvalidCastException ($"{instance.GetType ().Name} is not a {typeof (TResult).Name}");
	}
}
