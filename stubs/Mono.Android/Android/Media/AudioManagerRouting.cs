// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Media
{
	/// <summary>Audio mode and routing, kept as set: the host starts in the normal mode, the microphone open.</summary>
	public partial class AudioManager
	{
		public virtual Mode Mode { get; set; } = Mode.Normal;

		public virtual bool MicrophoneMute { get; set; }

		public virtual bool SpeakerphoneOn { get; set; }
	}
}
