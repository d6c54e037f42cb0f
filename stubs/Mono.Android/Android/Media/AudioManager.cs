// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Media
{
	/// <summary>Stream volumes kept in memory, each from 0 to 15, at half at first.</summary>
	public partial class AudioManager : Java.Lang.Object
	{
		const int MaxVolume = 15;

		readonly Dictionary<Stream, int> volumes = new ();

		public virtual int GetStreamMaxVolume (Stream streamType) => MaxVolume;

		public virtual int GetStreamVolume (Stream streamType)
		{
			lock (volumes)
				return volumes.TryGetValue (streamType, out var volume) ? volume : MaxVolume / 2;
		}

		public virtual void SetStreamVolume (Stream streamType, int index, VolumeNotificationFlags flags)
		{
			lock (volumes)
				volumes [streamType] = Math.Clamp (index, 0, MaxVolume);
		}
	}
}
