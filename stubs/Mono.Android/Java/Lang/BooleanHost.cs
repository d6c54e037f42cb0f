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

		public override string ToString () => Value ? "true" : "false";
	}
}
