// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Speech.Tts
{
	public enum OperationResult
	{
		Error = -1,
		Success = 0,
	}
}
