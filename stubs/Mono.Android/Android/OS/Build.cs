// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public partial class Build : Java.Lang.Object
	{
		public static string? Display => System.Runtime.InteropServices.RuntimeInformation.OSDescription;

		public static string? Fingerprint => $"{Manufacturer}/{Model}/{System.Runtime.InteropServices.RuntimeInformation.OSDescription}";

		public static string? Manufacturer => "Host";

		public static string? Model => System.Environment.MachineName;

		public partial class VERSION : Java.Lang.Object
		{
			/// <summary>The host answers as Android 13.</summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

			public static string? Release => "13";

			public static string? Sdk => ((int) SdkInt).ToString ();
		}
	}
}
