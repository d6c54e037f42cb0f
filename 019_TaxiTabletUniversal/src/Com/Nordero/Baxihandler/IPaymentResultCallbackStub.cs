/*
 * Implements both ends of the Binder callback interface through which a payment service reports
 * progress, final results and receipt text back to its client. A client subclasses the abstract
 * stub and passes it to a payment handler call. The service side receives it as a binder and,
 * through AsInterface, gets either that same object or a Proxy. Proxy methods pack their arguments
 * into a Parcel under a transaction code and block until the stub's OnTransact has unpacked them
 * in the same order and called the subclass's method. None of these methods returns a value, so
 * replies carry only the exception status.
 */
using System;
using Android.OS;
using System.Runtime.CompilerServices;
using Java.Interop;

namespace Com.Nordero.Baxihandler
{
	public abstract class IPaymentResultCallbackStub : Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Nordero.Baxihandler.IPaymentResultCallback
	{
		/// <summary>
		/// Both sides must use the same string. EnforceInterface rejects calls whose token differs,
		/// and AsInterface finds a same-process stub only when it is registered under exactly this
		/// string.
		/// </summary>
		const string descriptor = "com.nordero.baxihandler.IPaymentResultCallback";

		/// <summary>
		/// Callback methods a subclass implements. OnTransact calls them while it handles the
		/// incoming transaction, so slow work here delays the reply that the Proxy caller is
		/// blocked waiting for.
		/// </summary>
		public abstract void TransactionStatusUpdate (string progress, int sourceId, int textId);

		public abstract void TransactionResult (string jobNumber, string terminalId, string merchantId, string reference, int result, double totalAmount, string responseCode, string cardData, string timeStamp, string stanAuth, string TCC, string AID, string sessionNumber, int rejectionSource);

		public abstract void PrintOutput (string receiptData);

		
		
		/// <summary>
		/// Registering under the descriptor lets AsInterface return this object directly inside the
		/// same process instead of wrapping it in a Proxy.
		/// </summary>
		public IPaymentResultCallbackStub ()
		{
			this.AttachInterface (this, descriptor);
		}
		
		/// <summary>
		/// Returns null for a null binder, the local callback object when QueryLocalInterface finds
		/// one, and otherwise a Proxy that forwards each callback across the binder.
		/// </summary>
		public static global::Com.Nordero.Baxihandler.IPaymentResultCallback AsInterface (global::Android.OS.IBinder obj)
		{
			if ((obj == null)) {
				return null;
			}
			global::Android.OS.IInterface iin = obj.QueryLocalInterface (descriptor);
			if (((iin != null) 
						&& (iin is global::Com.Nordero.Baxihandler.IPaymentResultCallback))) {
				return ((global::Com.Nordero.Baxihandler.IPaymentResultCallback)(iin));
			}
			return new global::Com.Nordero.Baxihandler.IPaymentResultCallbackStub.Proxy (obj);
		}
		
		public  global::Android.OS.IBinder AsBinder ()
		{
			return this;
		}
		
		/// <summary>
		/// The Proxy sends and OnTransact dispatches on these codes, so they must stay identical on
		/// both sides.
		/// </summary>
		internal const int TransactionTransactionStatusUpdate = 1;
		
		internal const int TransactionTransactionResult = 2;
		
		internal const int TransactionPrintOutput = 3;

		/// <summary>
		/// OnTransact answers this code by writing only the descriptor into the reply.
		/// </summary>
		private const int InterfaceTransaction = 1598968902;
		
		/// <summary>
		/// Dispatches by code, checking the interface token before reading any arguments. Handled
		/// codes return true; any other code goes to the base Binder.
		/// </summary>
		protected override bool OnTransact (int code, global::Android.OS.Parcel data, global::Android.OS.Parcel reply, [global::Android.Runtime.GeneratedEnum()] global::Android.OS.TransactionFlags flags)
		{
			switch (code) {
			case InterfaceTransaction:
				{
					reply.WriteString (descriptor);
					return true;
				}
			case TransactionTransactionStatusUpdate:
				{
					data.EnforceInterface (descriptor);
					string arg0;
					arg0 = data.ReadString ();
					int arg1;
					arg1 = data.ReadInt ();
					int arg2;
					arg2 = data.ReadInt ();
					this.TransactionStatusUpdate (arg0, arg1, arg2);
					// The reply's only content is the no-exception marker, which the Proxy's
					// ReadException consumes.
					reply.WriteNoException ();
					data.WriteString (arg0);
					data.WriteInt (arg1);
					data.WriteInt (arg2);
					return true;
				}
			case TransactionTransactionResult:
				{
					data.EnforceInterface (descriptor);
					string arg0;
					// Fourteen values are read in the exact order Proxy.TransactionResult writes
					// them: four strings, the result int, the total amount double, seven strings,
					// and the rejection source int. Inserting or reordering a parameter on one
					// side shifts every later read.
					arg0 = data.ReadString ();
					string arg1;
					arg1 = data.ReadString ();
					string arg2;
					arg2 = data.ReadString ();
					string arg3;
					arg3 = data.ReadString ();
					int arg4;
					arg4 = data.ReadInt ();
					double arg5;
					arg5 = data.ReadDouble ();
					string arg6;
					arg6 = data.ReadString ();
					string arg7;
					arg7 = data.ReadString ();
					string arg8;
					arg8 = data.ReadString ();
					string arg9;
					arg9 = data.ReadString ();
					string arg10;
					arg10 = data.ReadString ();
					string arg11;
					arg11 = data.ReadString ();
					string arg12;
					arg12 = data.ReadString ();
					int arg13;
					arg13 = data.ReadInt ();
					this.TransactionResult (arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13);
					reply.WriteNoException ();
					data.WriteString (arg0);
					data.WriteString (arg1);
					data.WriteString (arg2);
					data.WriteString (arg3);
					data.WriteInt (arg4);
					data.WriteDouble (arg5);
					data.WriteString (arg6);
					data.WriteString (arg7);
					data.WriteString (arg8);
					data.WriteString (arg9);
					data.WriteString (arg10);
					data.WriteString (arg11);
					data.WriteString (arg12);
					data.WriteInt (arg13);
					return true;
				}
			case TransactionPrintOutput:
				{
					data.EnforceInterface (descriptor);
					string arg0;
					// Receipt data arrives as a single string and is passed unchanged to
					// PrintOutput.
					arg0 = data.ReadString ();
					this.PrintOutput (arg0);
					reply.WriteNoException ();
					data.WriteString (arg0);
					return true;
				}
			}
			return base.OnTransact (code, data, reply, flags);
		}
		
		/// <summary>
		/// Forwards each callback to a remote binder as one synchronous transaction.
		/// </summary>
		public class Proxy : Java.Lang.Object, global::Com.Nordero.Baxihandler.IPaymentResultCallback
		{
			
			private global::Android.OS.IBinder remote;
			
			public Proxy (global::Android.OS.IBinder remote)
			{
				this.remote = remote;
			}
			
			public global::Android.OS.IBinder AsBinder ()
			{
				return remote;
			}
			
			public string GetInterfaceDescriptor ()
			{
				return descriptor;
			}
		
			public void TransactionStatusUpdate (string progress, int sourceId, int textId)
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain ();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain ();
				try {
					// The token must come first because the stub's EnforceInterface reads it
					// before any argument.
					_data.WriteInterfaceToken (IPaymentResultCallbackStub.descriptor);
					_data.WriteString (progress);
					_data.WriteInt (sourceId);
					_data.WriteInt (textId);
					// Flags of 0 make this call block until the receiving side's method has
					// returned.
					remote.Transact (IPaymentResultCallbackStub.TransactionTransactionStatusUpdate, _data, _reply, 0);
					// If the callback side reported an exception, ReadException rethrows it here.
					_reply.ReadException ();
				}
				finally {
					_data.Recycle ();
				}
			}
		
			public void TransactionResult (string jobNumber, string terminalId, string merchantId, string reference, int result, double totalAmount, string responseCode, string cardData, string timeStamp, string stanAuth, string TCC, string AID, string sessionNumber, int rejectionSource)
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain ();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain ();
				try {
					_data.WriteInterfaceToken (IPaymentResultCallbackStub.descriptor);
					_data.WriteString (jobNumber);
					_data.WriteString (terminalId);
					_data.WriteString (merchantId);
					_data.WriteString (reference);
					_data.WriteInt (result);
					_data.WriteDouble (totalAmount);
					_data.WriteString (responseCode);
					_data.WriteString (cardData);
					_data.WriteString (timeStamp);
					_data.WriteString (stanAuth);
					_data.WriteString (TCC);
					_data.WriteString (AID);
					_data.WriteString (sessionNumber);
					_data.WriteInt (rejectionSource);
					remote.Transact (IPaymentResultCallbackStub.TransactionTransactionResult, _data, _reply, 0);
					_reply.ReadException ();
				}
				finally {
					_data.Recycle ();
				}
			}
		
			public void PrintOutput (string receiptData)
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain ();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain ();
				try {
					_data.WriteInterfaceToken (IPaymentResultCallbackStub.descriptor);
					_data.WriteString (receiptData);
					remote.Transact (IPaymentResultCallbackStub.TransactionPrintOutput, _data, _reply, 0);
					_reply.ReadException ();
				}
				finally {
					_data.Recycle ();
				}
			}
		}
	}
}
