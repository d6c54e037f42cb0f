// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Media
{
	public partial class RingtoneManager : Java.Lang.Object
	{
		public static Android.Net.Uri? GetDefaultUri (RingtoneType type) => Android.Net.Uri.Parse ("content://settings/system/" + type.ToString ().ToLowerInvariant ());

		public static Ringtone? GetRingtone (Android.Content.Context? context, Android.Net.Uri? ringtoneUri) => ringtoneUri == null ? null : new Ringtone (ringtoneUri);
	}
}
