// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	/// <summary>A component of a package: its class, by full name.</summary>
	public sealed partial class ComponentName : Java.Lang.Object
	{
		public ComponentName (Context pkg, Type type)
		{
			PackageName = pkg.PackageName;
			ClassName = type.FullName!;
		}

		public string PackageName { get; }

		public string ClassName { get; }
	}
}
