// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Graphics
{
	public partial class Typeface : Java.Lang.Object
	{
		Typeface (string family)
		{
			Family = family;
		}

		public string Family { get; }

		public static Typeface SansSerif { get; } = new Typeface ("sans-serif");

		public static Typeface Default { get; } = new Typeface ("sans-serif");
	}
}
