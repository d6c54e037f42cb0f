// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang
{
	public partial class Boolean
	{
		public Boolean (bool value)
		{
			Value = value;
		}

		public bool Value { get; }

		/// <summary>The class of the primitive boolean.</summary>
		public static Class Type => Class.FromType (typeof (bool));

		public override string ToString () => Value ? "true" : "false";
	}
}
