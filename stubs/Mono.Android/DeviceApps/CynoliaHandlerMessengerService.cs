// Stand-in for the card payment handler app (com.nordero.baxihandler) and its terminal on the stand-in device (not installed here): only the calls this project makes.

using Android.OS;

namespace DeviceApps
{
	/// <summary>
	/// The handler app's bound service: a binder of another process, so each call comes in a parcel (the interface
	/// token, then the arguments) and is answered in the reply (the no-exception marker, then the result). Once a
	/// connection is started the handler runs; a transaction it starts is approved by its terminal for the amount
	/// (in the currency's units) and job asked, and reported to the transaction's callback on another thread, with
	/// the total in cents.
	/// </summary>
	sealed class CynoliaHandlerMessengerService : Binder
	{
		const string Descriptor = "com.nordero.baxihandler.ICynoliaPaymentHandler";
		const string CallbackDescriptor = "com.nordero.baxihandler.IPaymentResultCallback";
		const int InterfaceTransaction = 1598968902;
		const int CallbackTransactionResult = 2, CallbackPrintOutput = 3;
		const string Version = "1.0.0", TerminalId = "CYN00001", MerchantId = "M0001", Card = "411111******1111", VisaAid = "A0000000031010";

		bool running;
		int sequence;
		IBinder? pending;
		string lastDisplayText = "";
		readonly List<long> approvedCents = new ();

		protected override bool OnTransact (int code, Parcel data, Parcel? reply, TransactionFlags flags)
		{
			if (code == InterfaceTransaction) {
				reply?.WriteString (Descriptor);
				return true;
			}
			if (code < 1 || code > 9)
				return base.OnTransact (code, data, reply, flags);
			data.EnforceInterface (Descriptor);
			// The interface's calls by transaction code, each reading its arguments in the order they were written.
			object result = code switch {
				1 => StartConnection (data.ReadString (), data.ReadString (), data.ReadString (), data.ReadString (), data.ReadInt (), data.ReadStrongBinder ()),
				2 => Version,
				3 => TerminalId,
				4 => running,
				5 => lastDisplayText,
				6 => StartTransaction (data.ReadDouble (), data.ReadString (), data.ReadStrongBinder ()),
				7 => CancelTransaction (data.ReadStrongBinder ()),
				8 => StartEndOfShiftReconciliation (data.ReadStrongBinder ()),
				_ => PrintReceipt (data.ReadString ()),
			};
			reply?.WriteNoException ();
			if (result is string text)
				reply?.WriteString (text);
			else
				reply?.WriteInt ((bool) result ? 1 : 0);
			return true;
		}

		bool StartConnection (string? vendorAbbreviation, string? driverAppVersion, string? assetId, string? hostIpAddress, int hostPort, IBinder? callback)
		{
			running = true;
			lastDisplayText = $"{vendorAbbreviation} {assetId} READY";
			return true;
		}

		bool StartTransaction (double amount, string? jobNumber, IBinder? callback)
		{
			if (!running || callback == null || pending != null)
				return false;
			pending = callback;
			long cents = (long) Math.Round (amount * 100, MidpointRounding.AwayFromZero);
			lastDisplayText = $"AMOUNT {amount:0.00}";
			Task.Run (() => {
				// A transaction cancelled first is not answered.
				if (Interlocked.CompareExchange (ref pending, null, callback) != callback)
					return;
				int seq;
				lock (approvedCents) {
					approvedCents.Add (cents);
					seq = ++sequence;
				}
				lastDisplayText = "APPROVED";
				Call (callback, CallbackTransactionResult, p => {
					p.WriteString (jobNumber);
					p.WriteString (TerminalId);
					p.WriteString (MerchantId);
					p.WriteString (seq.ToString ("D8")); // reference
					p.WriteInt (0); // approved
					p.WriteDouble (cents);
					p.WriteString ("00"); // response code
					p.WriteString (Card);
					p.WriteString (DateTime.Now.ToString ("yyyyMMddHHmmss"));
					p.WriteString (seq.ToString ("D6")); // STAN / authorisation code
					p.WriteString (""); // TCC
					p.WriteString (VisaAid);
					p.WriteString (seq.ToString ()); // session number
					p.WriteInt (0); // no rejection
				});
			});
			return true;
		}

		bool CancelTransaction (IBinder? callback)
		{
			lastDisplayText = "CANCELLED";
			return callback != null && Interlocked.CompareExchange (ref pending, null, callback) == callback;
		}

		/// <summary>The terminal's printer prints the rows it is sent.</summary>
		bool PrintReceipt (string? jsondata) => running && jsondata != null;

		/// <summary>The terminal's totals since the last reconciliation, printed through the callback.</summary>
		bool StartEndOfShiftReconciliation (IBinder? callback)
		{
			if (!running || callback == null)
				return false;
			long[] approved;
			lock (approvedCents) {
				approved = approvedCents.ToArray ();
				approvedCents.Clear ();
			}
			Task.Run (() => Call (callback, CallbackPrintOutput, p => p.WriteString ($"RECONCILIATION {TerminalId}\nTRANSACTIONS {approved.Length}\nTOTAL {approved.Sum () / 100m:0.00}")));
			return true;
		}

		static void Call (IBinder callback, int code, Action<Parcel> write)
		{
			var data = Parcel.Obtain ();
			var reply = Parcel.Obtain ();
			try {
				data.WriteInterfaceToken (CallbackDescriptor);
				write (data);
				callback.Transact (code, data, reply, 0);
				reply.ReadException ();
			} finally {
				reply.Recycle ();
				data.Recycle ();
			}
		}
	}
}
