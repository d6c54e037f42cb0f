// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Util
{
	public partial class TypedValue : Java.Lang.Object
	{
		/// <summary>A dimension in pixels: dp and sp scale by the screen density.</summary>
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics? metrics) =>
			unit == ComplexUnitType.Px ? value : value * (metrics?.Density ?? 1);
	}
}
