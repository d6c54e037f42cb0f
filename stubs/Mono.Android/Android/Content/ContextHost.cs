// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content.PM;

namespace Android.Content
{
	/// <summary>
	/// The host's side of a context: the package is the running program, its data folder lies under
	/// the user's local application data, and system services answer from memory.
	/// </summary>
	public abstract partial class Context
	{
		public const string AccessibilityService = "accessibility";
		public const string ActivityService = "activity";
		public const string AppOpsService = "appops";
		public const string AudioService = "audio";
		public const string BluetoothService = "bluetooth";
		public const string BatteryService = "batterymanager";
		public const string ConnectivityService = "connectivity";
		public const string NetworkStatsService = "netstats";
		public const string NsdService = "servicediscovery";
		public const string PowerService = "power";
		public const string KeyguardService = "keyguard";
		public const string LocationService = "location";
		public const string TelephonyService = "phone";
		public const string UsbService = "usb";

		static readonly Dictionary<string, Java.Lang.Object> services = new ();

		public virtual string PackageName => (System.Reflection.Assembly.GetEntryAssembly ()?.GetName ().Name ?? "app").ToLowerInvariant ();

		public virtual Context ApplicationContext => Android.App.Application.Context;

		public virtual PackageManager PackageManager => new PackageManager (this);

		public virtual ContentResolver ContentResolver { get; } = new ContentResolver ();

		/// <summary>The app's data folder.</summary>
		public virtual Java.IO.File DataDir => new Java.IO.File (Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), PackageName));

		/// <summary>The app's folder on shared storage, or the folder of one kind of file in it.</summary>
		public virtual Java.IO.File? GetExternalFilesDir (string? type) =>
			new Java.IO.File (DataDir, type == null ? "external" : Path.Combine ("external", type));

		public virtual Java.IO.File CacheDir => new Java.IO.File (DataDir, "cache");

		public virtual Java.Lang.Object? GetSystemService (string name)
		{
			lock (services) {
				if (!services.TryGetValue (name, out var service)) {
					service = name switch {
						ActivityService => new Android.App.ActivityManager (),
						AccessibilityService => new Android.Views.Accessibility.AccessibilityManager (),
						KeyguardService => new Android.App.KeyguardManager (),
						AppOpsService => new Android.App.AppOpsManager (),
						TelephonyService => new Android.Telephony.TelephonyManager (),
						AudioService => new Android.Media.AudioManager (),
						UsbService => new Android.Hardware.Usb.UsbManager (),
						NsdService => new Android.Net.Nsd.NsdManager (),
						LocationService => new Android.Locations.LocationManager (),
						BluetoothService => new Android.Bluetooth.BluetoothManager (),
						BatteryService => new Android.OS.BatteryManager (),
						ConnectivityService => new Android.Net.ConnectivityManager (),
						NetworkStatsService => new Android.App.Usage.NetworkStatsManager (),
						PowerService => new Android.OS.PowerManager (),
						_ => null,
					};
					if (service != null)
						services [name] = service;
				}
				return service;
			}
		}

		/// <summary>Activities started are kept, in order, for the host to run; one of this app already created is brought to the front when the intent asks.</summary>
		public static List<Intent> StartedActivities { get; } = new ();

		public virtual void StartActivity (Intent intent)
		{
			lock (StartedActivities)
				StartedActivities.Add (intent);
			if (intent.Flags.HasFlag (ActivityFlags.ReorderToFront))
				Android.App.Activity.ReorderToFront (intent.ComponentType);
			if (intent.Action?.StartsWith ("android.settings.") == true)
				Grant ([intent.Action]);
		}

		/// <summary>
		/// What the driver granted (the runtime permissions asked for, the settings screens opened), kept
		/// with the device's state in the files folder: it lasts across the app's restarts and a reboot.
		/// </summary>
		static string GrantsFile => Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "granted_permissions");

		static bool IsGranted (string name)
		{
			lock (StartedActivities)
				return File.Exists (GrantsFile) && File.ReadLines (GrantsFile).Contains (name);
		}

		/// <summary>A runtime permission is granted once the app has asked for it (the driver grants what is asked).</summary>
		public virtual PM.Permission CheckSelfPermission (string permission) => IsGranted (permission) ? PM.Permission.Granted : PM.Permission.Denied;

		internal static void Grant (IEnumerable<string> permissions)
		{
			lock (StartedActivities)
				File.AppendAllLines (GrantsFile, permissions.Where (p => !IsGranted (p)).ToList ());
		}

		/// <summary>Whether the app has opened the system screen of this action: a special permission reads granted once its settings screen was opened.</summary>
		internal static bool HasOpened (string action) => IsGranted (action);

		public virtual Context CreateDeviceProtectedStorageContext () => this;

		public virtual bool MoveSharedPreferencesFrom (Context sourceContext, string name) => true;

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) =>
			SharedPreferences.Open (Path.Combine (DataDir.AbsolutePath, "shared_prefs", name + ".json"));
	}
}
