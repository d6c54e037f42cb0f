// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content.Res
{
	/// <summary>
	/// The values of the styled attributes asked for. No theme or attribute resources are compiled
	/// here, so a layout's custom attributes are not resolved: each value is its default.
	/// </summary>
	public partial class TypedArray : Java.Lang.Object
	{
		readonly int[] attrs;

		internal TypedArray (int[] attrs)
		{
			this.attrs = attrs;
		}

		public int Length () => attrs.Length;

		public bool GetBoolean (int index, bool defValue) => defValue;

		public void Recycle ()
		{
		}
	}
}
