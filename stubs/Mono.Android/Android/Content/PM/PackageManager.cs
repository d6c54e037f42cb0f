// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content.PM
{
	/// <summary>
	/// The packages installed on the host: the running program alone.
	/// </summary>
	public partial class PackageManager : Java.Lang.Object
	{
		readonly Context context;

		public PackageManager (Context context)
		{
			this.context = context;
		}

		PackageInfo Own => new PackageInfo {
			PackageName = context.PackageName,
			VersionName = System.Reflection.Assembly.GetEntryAssembly ()?.GetName ().Version?.ToString () ?? "1.0",
		};

		public virtual PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags) =>
			packageName == context.PackageName ? Own : throw new NameNotFoundException (packageName);

		/// <summary>The host has USB host support and the common features, no telephony.</summary>
		public virtual bool HasSystemFeature (string featureName) => featureName != "android.hardware.telephony";

		public virtual int GetPackageUid (string packageName, PackageInfoFlags flags) =>
			packageName == context.PackageName ? Android.OS.Process.MyUid () : throw new NameNotFoundException (packageName);

		public virtual Intent? GetLaunchIntentForPackage (string packageName) =>
			packageName == context.PackageName ? new Intent (Intent.ActionMain) { Package = packageName } : null;

		/// <summary>The app may install packages once it has opened that settings screen.</summary>
		public virtual bool CanRequestPackageInstalls () => Context.HasOpened (Android.Provider.Settings.ActionManageUnknownAppSources);

		public virtual IList<PackageInfo> GetInstalledPackages (PackageInfoFlags flags) => new List<PackageInfo> { Own };

		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException (string message) : base (message)
			{
			}
		}
	}
}
