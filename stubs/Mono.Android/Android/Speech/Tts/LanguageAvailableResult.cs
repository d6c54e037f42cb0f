// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Speech.Tts
{
	public enum LanguageAvailableResult
	{
		NotSupported = -2,
		MissingData = -1,
		Available = 0,
		CountryAvailable = 1,
		CountryVarAvailable = 2,
	}
}
