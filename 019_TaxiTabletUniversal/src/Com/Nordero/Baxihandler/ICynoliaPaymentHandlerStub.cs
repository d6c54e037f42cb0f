/*
 * Implements both ends of an Android Binder interface for a payment handler: an abstract
 * service-side stub and a client-side Proxy. A caller turns an IBinder into the interface with
 * AsInterface, which returns the stub itself when it lives in the same process and otherwise wraps
 * the binder in a Proxy. Each Proxy method writes the descriptor and its arguments into a Parcel,
 * sends it under a numeric transaction code, and reads back an exception status and the result. On
 * the service side OnTransact switches on that code, checks the descriptor, reads the arguments in
 * the same order, calls the abstract method a subclass implements, and writes the result into the
 * reply. Both sides must agree on codes, descriptor and argument order.
 */
using System;
using Android.OS;
using System.Runtime.CompilerServices;
using Java.Interop;

namespace Com.Nordero.Baxihandler
{
	public abstract class ICynoliaPaymentHandlerStub : Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Nordero.Baxihandler.ICynoliaPaymentHandler
	{
		
		
		/// <summary>
		/// Every Proxy call writes this string as its interface token, and EnforceInterface in
		/// OnTransact checks it. The constructor also registers the stub under it, so
		/// QueryLocalInterface in AsInterface finds a local stub only when the strings match
		/// exactly.
		/// </summary>
		const string descriptor = "com.nordero.baxihandler.ICynoliaPaymentHandler";
		
		/// <summary>
		/// Service-side operations that a subclass implements. OnTransact calls them after
		/// unpacking a Parcel, and a bool result travels back as an int: 1 for true, 0 for false.
		/// </summary>
		public abstract bool StartConnection (string vendorAbbreviation, string driverAppVersion, string assetId, string hostIpAddress, int hostPort, global::Com.Nordero.Baxihandler.IPaymentResultCallback callback);

		public abstract string GetCynoliaHandlerVersion ();

		public abstract string GetTerminalSerialNumber ();

		public abstract bool Ping ();

		public abstract string GetLastDisplayText ();

		public abstract bool StartTransaction (double amount, string jobNumber, global::Com.Nordero.Baxihandler.IPaymentResultCallback callback);

		public abstract bool CancelTransaction (global::Com.Nordero.Baxihandler.IPaymentResultCallback callback);

		public abstract bool StartEndOfShiftReconciliation (global::Com.Nordero.Baxihandler.IPaymentResultCallback callback);

		public abstract  bool PrintReceipt (string jsondata);



		/// <summary>
		/// Attaching this object under the descriptor lets QueryLocalInterface hand it straight to
		/// callers in the same process, so their calls skip the Parcel round trip.
		/// </summary>
		public ICynoliaPaymentHandlerStub () {
			this.AttachInterface (this, descriptor);
		}

		/// <summary>
		/// There are three outcomes: a null binder gives null; a binder whose local interface is
		/// this type gives that object itself; anything else gives a new Proxy that forwards every
		/// call across the binder. Callers use the returned interface the same way in all three
		/// cases.
		/// </summary>
		public static global::Com.Nordero.Baxihandler.ICynoliaPaymentHandler AsInterface(global::Android.OS.IBinder obj)
		{
			if ((obj == null)) {
				return null;
			}

			global::Android.OS.IInterface iin = obj.QueryLocalInterface(descriptor);
			if (((iin != null) 
						&& (iin is global::Com.Nordero.Baxihandler.ICynoliaPaymentHandler))) {
				return ((global::Com.Nordero.Baxihandler.ICynoliaPaymentHandler)iin);
			}
			return new global::Com.Nordero.Baxihandler.ICynoliaPaymentHandlerStub.Proxy(obj);
		}

		/// <summary>
		/// The stub is itself the Binder, so it returns itself; a Proxy instead returns the remote
		/// binder it wraps.
		/// </summary>
		public global::Android.OS.IBinder AsBinder()
		{
			return this;
		}
		
		/// <summary>
		/// OnTransact and every Proxy method use these codes, and each must be the same number on
		/// both sides. Renumbering one side alone sends calls to the wrong case, and a code with no
		/// case falls through to the base Binder handling.
		/// </summary>
		internal const int TransactionStartConnection = 1;
		
		internal const int TransactionGetCynoliaHandlerVersion = 2;
		
		internal const int TransactionGetTerminalSerialNumber = 3;
		
		internal const int TransactionPing = 4;
		
		internal const int TransactionGetLastDisplayText = 5;
		
		internal const int TransactionStartTransaction = 6;
		
		internal const int TransactionCancelTransaction = 7;
		
		internal const int TransactionStartEndOfShiftReconciliation = 8;
		
		internal const int TransactionPrintReceipt = 9;

		/// <summary>
		/// OnTransact answers this code by writing the descriptor into the reply without reading
		/// any data, so a peer can ask which interface this binder serves.
		/// </summary>
		private const int InterfaceTransaction = 1598968902;

		/// <summary>
		/// Dispatches an incoming call by its code and returns true for each handled one.
		/// EnforceInterface runs first in each method case, so the token the Proxy wrote is
		/// consumed and checked before any argument is read.
		/// </summary>
		protected override bool OnTransact(int code, global::Android.OS.Parcel data, global::Android.OS.Parcel reply, [global::Android.Runtime.GeneratedEnum()] global::Android.OS.TransactionFlags flags)
		{
			switch (code)
			{
				case InterfaceTransaction:
					{
						reply.WriteString(descriptor);
						return true;
					}
				case TransactionStartConnection:
					{
						data.EnforceInterface(descriptor);
						string arg0;
						// Arguments are read in exactly the order Proxy.StartConnection writes
						// them: four strings, the port as an int, then the callback binder.
						arg0 = data.ReadString();
						string arg1;
						arg1 = data.ReadString();
						string arg2;
						arg2 = data.ReadString();
						string arg3;
						arg3 = data.ReadString();
						int arg4;
						arg4 = data.ReadInt();
						global::Com.Nordero.Baxihandler.IPaymentResultCallback arg5;
						// The callback binder goes through the callback stub's own AsInterface. A
						// callback from another process becomes a Proxy the service can call
						// later, and a null binder yields a null callback.
						arg5 = unchecked((global::Com.Nordero.Baxihandler.IPaymentResultCallback)(global::Com.Nordero.Baxihandler.IPaymentResultCallbackStub.AsInterface(data.ReadStrongBinder())));
						bool result = this.StartConnection(arg0, arg1, arg2, arg3, arg4, arg5);
						// WriteNoException must come before the result because the Proxy calls
						// ReadException before it reads the value.
						reply.WriteNoException();
						reply.WriteInt(((bool)(result) ? 1 : 0));
						data.WriteString(arg0);
						data.WriteString(arg1);
						data.WriteString(arg2);
						data.WriteString(arg3);
						data.WriteInt(arg4);
						data.WriteStrongBinder((((global::Android.OS.IInterface)(arg5)) != null) ? ((global::Android.OS.IInterface)(arg5)).AsBinder() : null);

						return true;
					}
				case TransactionGetCynoliaHandlerVersion:
					{
						data.EnforceInterface(descriptor);
						
						// The getter cases read no arguments. After the descriptor check they only
						// write the returned string, which may be null, into the reply.
						var result = this.GetCynoliaHandlerVersion();
						reply.WriteNoException();
						reply.WriteString(result);
						return true;
					}
				case TransactionGetTerminalSerialNumber:
					{
						data.EnforceInterface(descriptor);
						string result = this.GetTerminalSerialNumber();
						reply.WriteNoException();
						reply.WriteString(result);
						return true;
					}
				case TransactionPing:
					{
						data.EnforceInterface(descriptor);
						bool result = this.Ping();
						reply.WriteNoException();
						reply.WriteInt(((bool)(result) ? 1 : 0));
						return true;
					}
				case TransactionGetLastDisplayText:
					{
						data.EnforceInterface(descriptor);
						string result = this.GetLastDisplayText();
						reply.WriteNoException();
						reply.WriteString(result);
						return true;
					}
				case TransactionStartTransaction:
					{
						data.EnforceInterface(descriptor);
						double arg0;
						// The order must match Proxy.StartTransaction: the amount as a double,
						// then the job number string, then the callback binder.
						arg0 = data.ReadDouble();
						string arg1;
						arg1 = data.ReadString();
						global::Com.Nordero.Baxihandler.IPaymentResultCallback arg2;
						arg2 = unchecked((global::Com.Nordero.Baxihandler.IPaymentResultCallback)(global::Com.Nordero.Baxihandler.IPaymentResultCallbackStub.AsInterface(data.ReadStrongBinder())));
						bool result = this.StartTransaction(arg0, arg1, arg2);
						reply.WriteNoException();
						reply.WriteInt(((bool)(result) ? 1 : 0));
						data.WriteDouble(arg0);
						data.WriteString(arg1);
						data.WriteStrongBinder((((global::Android.OS.IInterface)(arg2)) != null) ? ((global::Android.OS.IInterface)(arg2)).AsBinder() : null);

						return true;
					}
				case TransactionCancelTransaction:
					{
						data.EnforceInterface(descriptor);
						global::Com.Nordero.Baxihandler.IPaymentResultCallback arg0;
						// Cancel and end-of-shift reconciliation each read only the callback
						// binder.
						arg0 = unchecked((global::Com.Nordero.Baxihandler.IPaymentResultCallback)(global::Com.Nordero.Baxihandler.IPaymentResultCallbackStub.AsInterface(data.ReadStrongBinder())));
						bool result = this.CancelTransaction(arg0);
						reply.WriteNoException();
						reply.WriteInt(((bool)(result) ? 1 : 0));
						data.WriteStrongBinder((((global::Android.OS.IInterface)(arg0)) != null) ? ((global::Android.OS.IInterface)(arg0)).AsBinder() : null);
						return true;
					}
				case TransactionStartEndOfShiftReconciliation:
					{
						data.EnforceInterface(descriptor);
						global::Com.Nordero.Baxihandler.IPaymentResultCallback arg0;
						arg0 = unchecked((global::Com.Nordero.Baxihandler.IPaymentResultCallback)(global::Com.Nordero.Baxihandler.IPaymentResultCallbackStub.AsInterface(data.ReadStrongBinder())));
						bool result = this.StartEndOfShiftReconciliation(arg0);
						reply.WriteNoException();
						reply.WriteInt(((bool)(result) ? 1 : 0));
						data.WriteStrongBinder((((global::Android.OS.IInterface)(arg0)) != null) ? ((global::Android.OS.IInterface)(arg0)).AsBinder() : null);
						return true;
					}
				case TransactionPrintReceipt:
					{
						data.EnforceInterface(descriptor);
						string arg0;
						// The receipt text arrives as one string and is handed to PrintReceipt
						// unchanged.
						arg0 = data.ReadString();
						bool result = this.PrintReceipt(arg0);
						reply.WriteNoException();
						reply.WriteInt(((bool)(result) ? 1 : 0));
						data.WriteString(arg0);
						return true;
					}
			}
			// Codes not handled above, including ones this interface never defines, go to Binder's
			// default handling.
			return base.OnTransact(code, data, reply, flags);
		}

		/// <summary>
		/// Client side of the interface. It holds the remote binder and turns each method call into
		/// one synchronous Binder transaction.
		/// </summary>
		public class Proxy : Java.Lang.Object, global::Com.Nordero.Baxihandler.ICynoliaPaymentHandler
		{
			private global::Android.OS.IBinder remote;
			public Proxy(global::Android.OS.IBinder remote) 
			{
				this.remote = remote;
			}

			public global::Android.OS.IBinder AsBinder()
			{
				return remote;
			}

			/// <summary>
			/// Returns the same descriptor string the stub enforces.
			/// </summary>
			public string GetInterfaceDescriptor()
			{
				return ICynoliaPaymentHandlerStub.descriptor;
			}

			public bool StartConnection (string vendorAbbreviation, string driverAppVersion, string assetId, string hostIpAddress, int hostPort, global::Com.Nordero.Baxihandler.IPaymentResultCallback callback)
			{
				// Both parcels come from Android's parcel pool. The finally block returns them
				// with Recycle even when Transact or ReadException throws.
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				bool _result = false;
				try {
					// The interface token must be written before the arguments because the stub's
					// EnforceInterface reads it first.
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					_data.WriteString(vendorAbbreviation);
					_data.WriteString(driverAppVersion);
					_data.WriteString(assetId);
					_data.WriteString(hostIpAddress);
					_data.WriteInt(hostPort);
					// A null callback is sent as a null binder. Otherwise the callback's AsBinder
					// is sent, which for a local callback stub is the stub object itself.
					_data.WriteStrongBinder((((global::Android.OS.IInterface)(callback)) != null) ? ((global::Android.OS.IInterface)(callback)).AsBinder() : null);
					// Flags of 0 make this a two-way call: it blocks until the service's
					// OnTransact has filled the reply.
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionStartConnection, _data, _reply, 0);
					// If the service side reported an exception, ReadException rethrows it here.
					// On success it consumes the no-exception marker so that ReadInt reads the
					// result.
					_reply.ReadException();
					// Any nonzero int counts as true.
					_result = (_reply.ReadInt() != 0);
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public string GetCynoliaHandlerVersion ()
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				string _result = null;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionGetCynoliaHandlerVersion, _data, _reply, 0);
					_reply.ReadException();
					// The returned string may be null if the service wrote null.
					_result = _reply.ReadString();
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public string GetTerminalSerialNumber ()
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				string _result = null;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionGetTerminalSerialNumber, _data, _reply, 0);
					_reply.ReadException();
					_result = _reply.ReadString();
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public bool Ping ()
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				bool _result = false;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionPing, _data, _reply, 0);
					_reply.ReadException();
					_result = (_reply.ReadInt() != 0);
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public string GetLastDisplayText ()
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				string _result = null;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionGetLastDisplayText, _data, _reply, 0);
					_reply.ReadException();
					_result = _reply.ReadString();
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public bool StartTransaction (double amount, string jobNumber, global::Com.Nordero.Baxihandler.IPaymentResultCallback callback)
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				bool _result = false;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					// The amount travels as a double, so a value such as 125.5 arrives bit for bit
					// as sent.
					_data.WriteDouble(amount);
					_data.WriteString(jobNumber);
					_data.WriteStrongBinder((((global::Android.OS.IInterface)(callback)) != null) ? ((global::Android.OS.IInterface)(callback)).AsBinder() : null);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionStartTransaction, _data, _reply, 0);
					_reply.ReadException();
					_result = (_reply.ReadInt() != 0);
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public bool CancelTransaction (global::Com.Nordero.Baxihandler.IPaymentResultCallback callback)
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				bool _result = false;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					_data.WriteStrongBinder((((global::Android.OS.IInterface)(callback)) != null) ? ((global::Android.OS.IInterface)(callback)).AsBinder() : null);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionCancelTransaction, _data, _reply, 0);
					_reply.ReadException();
					_result = (_reply.ReadInt() != 0);
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public bool StartEndOfShiftReconciliation (global::Com.Nordero.Baxihandler.IPaymentResultCallback callback)
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				bool _result = false;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					_data.WriteStrongBinder((((global::Android.OS.IInterface)(callback)) != null) ? ((global::Android.OS.IInterface)(callback)).AsBinder() : null);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionStartEndOfShiftReconciliation, _data, _reply, 0);
					_reply.ReadException();
					_result = (_reply.ReadInt() != 0);
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}

			public bool PrintReceipt (string jsondata)
			{
				global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
				global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
				bool _result = false;
				try {
					_data.WriteInterfaceToken(ICynoliaPaymentHandlerStub.descriptor);
					_data.WriteString(jsondata);
					remote.Transact(ICynoliaPaymentHandlerStub.TransactionPrintReceipt, _data, _reply, 0);
					_reply.ReadException();
					_result = (_reply.ReadInt() != 0);
				} finally {
					_reply.Recycle();
					_data.Recycle();
				}
				return _result;
			}
		
		}
	}
}
