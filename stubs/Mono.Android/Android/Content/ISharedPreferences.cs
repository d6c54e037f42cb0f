// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public interface ISharedPreferences
	{
		string? GetString (string key, string? defValue);
		int GetInt (string key, int defValue);
		float GetFloat (string key, float defValue);

		long GetLong (string key, long defValue);
		ICollection<string>? GetStringSet (string key, ICollection<string>? defValues);
		ISharedPreferencesEditor Edit ();
	}
}
