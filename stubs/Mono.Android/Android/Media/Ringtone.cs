// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Media
{
	/// <summary>A sound: the host has no speaker, so playing only marks it as playing.</summary>
	public partial class Ringtone : Java.Lang.Object
	{
		internal Ringtone (Android.Net.Uri uri)
		{
			Uri = uri;
		}

		public Android.Net.Uri Uri { get; }

		public bool IsPlaying { get; private set; }

		public virtual void Play () => IsPlaying = true;

		public virtual void Stop () => IsPlaying = false;
	}
}
