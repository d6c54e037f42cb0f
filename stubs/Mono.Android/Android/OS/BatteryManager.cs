// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	/// <summary>The host runs on mains power: the battery is full.</summary>
	public partial class BatteryManager : Java.Lang.Object
	{
		public const string ExtraLevel = "level";
		public const string ExtraScale = "scale";
		public const string ExtraStatus = "status";

		public virtual int GetIntProperty (int id) => id == (int) BatteryProperty.Capacity ? 100 : 0;
	}
}
