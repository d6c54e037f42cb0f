// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Util
{
	public partial class UUID
	{
		Guid value;

		public static UUID FromString (string name) => new UUID { value = Guid.Parse (name) };

		public override string ToString () => value.ToString ("D");
	}
}
