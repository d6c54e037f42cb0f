// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Speech.Tts
{
	public enum QueueMode
	{
		Flush = 0,
		Add = 1,
	}
}
