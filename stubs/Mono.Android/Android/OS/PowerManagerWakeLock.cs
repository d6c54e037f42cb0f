// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	/// <summary>
	/// A wake lock counts its holds unless told otherwise (then one release frees it, and releasing
	/// a free lock is allowed); the host never sleeps either way.
	/// </summary>
	public partial class PowerManager
	{
		public virtual WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string? tag) => new WakeLock (tag);

		public partial class WakeLock : Java.Lang.Object
		{
			bool referenceCounted = true;
			int holds;

			public WakeLock (string? tag)
			{
				Tag = tag;
			}

			public string? Tag { get; }

			public virtual bool IsHeld => holds > 0;

			public virtual void SetReferenceCounted (bool value) => referenceCounted = value;

			public virtual void Acquire () => holds = referenceCounted ? holds + 1 : 1;

			public virtual void Release ()
			{
				if (referenceCounted && holds == 0)
					throw new Java.Lang.RuntimeException ("WakeLock under-locked " + Tag);
				holds = referenceCounted ? holds - 1 : 0;
			}
		}
	}
}
