// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang.Reflect
{
	public partial class Constructor : Java.Lang.Object
	{
		public virtual bool Accessible { get; set; }

		public virtual Java.Lang.Object NewInstance (params Java.Lang.Object[]? initargs) =>
			throw new Java.Lang.IllegalArgumentException ("no such constructor on the host");
	}
}
