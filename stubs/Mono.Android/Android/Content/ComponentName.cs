// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public sealed partial class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public ComponentName (Context pkg, Type type)
			: this (pkg.PackageName, type.FullName ?? type.Name)
		{
		}

		public string PackageName { get; }

		public string ClassName { get; }
	}
}
