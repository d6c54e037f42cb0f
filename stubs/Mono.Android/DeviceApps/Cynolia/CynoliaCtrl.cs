// Stand-in for the Cynolia SDK's Java side (eu.nets.cynolia.client.CynoliaCtrl, not served here): only the members this project calls.

using Java.Interop;

namespace DeviceApps.Cynolia
{
	/// <summary>
	/// The SDK's controller. Its serial driver is "sybeno" (a terminal over Bluetooth); opened, it links
	/// to the terminal of the reader PCLReader made current, and its listeners hear the terminal:
	/// OnConnected once the link is up (a listener added later hears it then), OnLocalMode with the
	/// terminal's answer to each amount transferred (administration 0x3132 cancels the transfer not yet
	/// answered, so that answer is unapproved). A call refused returns 0 and leaves its reason in
	/// the method reject code (the binding's MethodReject numbers).
	/// </summary>
	[JavaClass ("eu/nets/cynolia/client/CynoliaCtrl")]
	sealed class CynoliaCtrl
	{
		const int NotSet = -1, AlreadyOpen = 7102, NotActive = 7103;
		const int CancelTransfer = 0x3132;

		readonly List<IJavaPeerable> listeners = new ();
		Link2500Terminal? terminal;
		int methodRejectCode = NotSet;

		public CynoliaCtrl (Android.Content.Context? applicationContext)
		{
		}

		public string getSerialDriver () => "sybeno";

		public bool isOpen () => terminal != null;

		public int getMethodRejectCode () => methodRejectCode;

		public int open ()
		{
			lock (listeners) {
				if (terminal != null)
					return Refuse (AlreadyOpen);
				if (PCLReader.Current is not { } reader)
					return Refuse (NotActive);
				terminal = new Link2500Terminal (reader);
				foreach (var listener in listeners)
					Tell (listener, "OnConnected");
				return Accept ();
			}
		}

		public int close ()
		{
			lock (listeners) {
				if (terminal == null)
					return Refuse (NotActive);
				terminal = null;
				foreach (var listener in listeners)
					Tell (listener, "OnDisconnected");
				return Accept ();
			}
		}

		public void addCynoliaCtrlEventListener (IJavaPeerable? listener)
		{
			if (listener == null)
				return;
			lock (listeners) {
				listeners.Add (listener);
				if (terminal != null)
					Tell (listener, "OnConnected");
			}
		}

		/// <summary>The terminal takes the amount (1) and answers once it has read the card and had it authorised.</summary>
		public int transferAmount (TransferAmountArgs args)
		{
			if (terminal is not { } linked)
				return Refuse (NotActive);
			var purchase = linked.PurchaseAsync (args);
			Task.Run (async () => {
				var answer = await purchase;
				lock (listeners)
					foreach (var listener in listeners)
						Tell (listener, "OnLocalMode", answer);
			});
			return Accept ();
		}

		public int administration (AdministrationArgs args)
		{
			if (terminal is not { } linked)
				return Refuse (NotActive);
			if (args.AdmCode == CancelTransfer)
				linked.CancelPurchase ();
			return Accept ();
		}

		int Accept ()
		{
			methodRejectCode = NotSet;
			return 1;
		}

		int Refuse (int code)
		{
			methodRejectCode = code;
			return 0;
		}

		static void Tell (IJavaPeerable listener, string callback, params object? [] args) =>
			Task.Run (() => JavaObjects.CallPeer (listener, callback, args));
	}
}
