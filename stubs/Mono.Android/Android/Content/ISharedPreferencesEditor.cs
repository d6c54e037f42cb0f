// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public interface ISharedPreferencesEditor : IDisposable
	{
		ISharedPreferencesEditor PutString (string key, string? value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutFloat (string key, float value);

		ISharedPreferencesEditor PutLong (string key, long value);

		ISharedPreferencesEditor Clear ();
		ISharedPreferencesEditor PutStringSet (string key, ICollection<string>? values);
		bool Commit ();
	}
}
