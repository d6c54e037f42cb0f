// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		/// <summary>The marshalling delegate Java would call; with no Java VM it is handed back as it is.</summary>
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg ?? throw new ArgumentNullException (nameof (dlg));
		}
	}
}
