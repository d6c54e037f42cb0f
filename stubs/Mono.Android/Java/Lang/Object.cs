// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	/// <summary>
	/// The managed peer of a Java object. With no Java VM here a peer made in C# gets a handle of
	/// its own and no Java object behind it; a peer is found again by its handle, and a handle of
	/// an object of the stand-in device (JavaObjects) gets a new peer of the type asked.
	/// </summary>
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		static readonly Dictionary<IntPtr, WeakReference<IJavaPeerable>> peers = new Dictionary<IntPtr, WeakReference<IJavaPeerable>> ();

		static int prune = 1024;

		IntPtr handle;

		public Object ()
		{
			SetHandle (JavaObjects.NewHandle (), JniHandleOwnership.TransferLocalRef);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if ((transfer & JniHandleOwnership.DoNotRegister) == 0)
				Register (value, this);
			handle = value;
		}

		internal static void Register (IntPtr value, IJavaPeerable peer)
		{
			if (value == IntPtr.Zero)
				return;
			lock (peers) {
				peers [value] = new WeakReference<IJavaPeerable> (peer);
				if (peers.Count > prune) {
					foreach (var dead in peers.Where (p => !p.Value.TryGetTarget (out _)).Select (p => p.Key).ToList ())
						peers.Remove (dead);
					prune = Math.Max (1024, peers.Count * 2);
				}
			}
		}

		internal static void Unregister (IntPtr value)
		{
			if (value == IntPtr.Zero)
				return;
			lock (peers)
				peers.Remove (value);
		}

		/// <summary>The peer registered for a handle, or a new one for a stand-in's object; null for a null handle or one with neither.</summary>
		public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject (handle, transfer, typeof (T)) as T;
		}

		public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public static IJavaPeerable? GetObject (IntPtr handle, JniHandleOwnership transfer, Type? type = null)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (peers) {
				if (peers.TryGetValue (handle, out var weak) && weak.TryGetTarget (out var peer) && (type == null || type.IsInstanceOfType (peer)))
					return peer;
			}
			return JavaObjects.NewPeer (handle, type ?? typeof (Object));
		}

		/// <summary>The Java object's toString: the stand-in's object's, where one is behind the handle.</summary>
		public override string ToString () => JavaObjects.StandInAt (handle)?.ToString () ?? base.ToString ()!;

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void JavaFinalize ()
		{
		}

		protected virtual void Dispose (bool disposing)
		{
			Unregister (handle);
			handle = IntPtr.Zero;
		}
	}
}
