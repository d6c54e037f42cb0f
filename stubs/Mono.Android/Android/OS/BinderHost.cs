// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	/// <summary>
	/// A binder in this process: a transaction runs OnTransact at once, on the caller's thread.
	/// </summary>
	public partial class Binder
	{
		IInterface? owner;
		string? descriptor;

		public void AttachInterface (IInterface? owner, string? descriptor)
		{
			this.owner = owner;
			this.descriptor = descriptor;
		}

		public virtual IInterface? QueryLocalInterface (string descriptor) => descriptor == this.descriptor ? owner : null;

		/// <summary>A binder in this process lives as long as the process.</summary>
		public virtual bool IsBinderAlive => true;

		public bool Transact (int code, Parcel data, Parcel? reply, TransactionFlags flags)
		{
			data.SetDataPosition (0);
			bool handled = OnTransact (code, data, reply, flags);
			reply?.SetDataPosition (0);
			return handled;
		}

		protected virtual bool OnTransact (int code, Parcel data, Parcel? reply, [Android.Runtime.GeneratedEnum] TransactionFlags flags) => false;
	}
}
