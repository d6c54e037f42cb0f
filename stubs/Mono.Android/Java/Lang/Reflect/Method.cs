// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang.Reflect
{
	public partial class Method : Java.Lang.Object
	{
		public virtual string Name { get; } = "";

		public virtual bool Accessible { get; set; }

		public virtual Java.Lang.Object? Invoke (Java.Lang.Object? receiver, params Java.Lang.Object[]? args) =>
			throw new Java.Lang.IllegalArgumentException ($"{Name}: no such method on the host");
	}
}
