/*
 * Wraps a Java charge-request class and its nested builder, result, error and enum classes so that
 * managed code can set up a charge through JNI. A caller constructs a Builder with an amount and
 * currency, chains optional setters, each of which crosses into Java and returns the builder Java
 * hands back, and then calls Build to get the Java-backed ChargeRequest. Success and Error expose
 * Java instance fields as read-only properties that read the Java object on every access, while
 * TenderType and ErrorCode wrap Java enum values. Each class keeps one static member table, keyed
 * by its JNI class name, and every call it makes finds its Java method or field through that table
 * by name and signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Squareup.Sdk.Pos {

	/// <summary>
	///   <para>A charge for Point of Sale to take; built with ChargeRequest.Builder.</para>
	/// </summary>
	[Register ("com/squareup/sdk/pos/ChargeRequest", DoNotGenerateAcw=true)]
	public sealed partial class ChargeRequest : global::Java.Lang.Object {
		/// <summary>
		/// The member table for the outer class; the JNI name must match the Java class exactly, or
		/// class lookup fails the first time any member is used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest", typeof (ChargeRequest));

		/// <summary>
		/// The JNI class handle, taken from the member table; 'new' hides the base class's own
		/// class_ref so that lookups of this type resolve against this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The overrides below hand the runtime this class's member table and peer type, so that
		/// method and field lookups run against this Java class and not the base Object class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold class and type mark where managed type ends and Java type begins for this
		/// peer; both come from the same member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is the managed type that was registered with the member table, which is
		/// ChargeRequest here.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Instances are only made from a Java handle that already exists; the transfer argument
		/// says whether this wrapper takes over that reference or leaves it to the caller.
		/// </summary>
		internal ChargeRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		///   <para>Builds a ChargeRequest: amount and currency first, then the optional settings.</para>
		/// </summary>
		[Register ("com/squareup/sdk/pos/ChargeRequest$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// The builder's own member table, keyed by the nested class's JNI name with '$' as the
			/// separator, as JNI requires for inner classes.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$Builder", typeof (Builder));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a builder handle that Java returned; the setters below come back through this
			/// path when Java returns a builder the runtime has no managed wrapper for.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/constructor[@name='ChargeRequest.Builder' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.squareup.sdk.pos.CurrencyCode']]"
			[Register (".ctor", "(ILcom/squareup/sdk/pos/CurrencyCode;)V", "")]
			public unsafe Builder (int amount, global::Com.Squareup.Sdk.Pos.CurrencyCode? currencyCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The JNI signature takes an int and a CurrencyCode object and returns void, as
				// constructors do; it must match the Java constructor exactly, or the lookup fails
				// at run time.
				const string __id = "(ILcom/squareup/sdk/pos/CurrencyCode;)V";

				// A non-zero handle means a Java object is already bound, so no second one is created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The try/finally makes sure currencyCode is kept alive even when creating the
				// Java object throws.
				try {
					// The amount is in the currency's smallest unit (cents), as the Java builder expects.
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// The int is passed as a JNI int without conversion, so any value of the
					// managed int, negative ones included, reaches Java unchanged.
					__args [0] = new JniArgumentValue (amount);
					// A null currencyCode is passed to Java as a null reference; what Java does
					// with it is up to the Java constructor.
					__args [1] = new JniArgumentValue ((currencyCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currencyCode).Handle);
					// Creating the instance takes two calls: this one allocates the Java object
					// for this managed type and returns its local reference.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// The handle is bound before FinishCreateInstance runs, so the managed wrapper
					// is already tied to its Java object when the Java constructor executes;
					// TransferLocalRef passes the local reference into this wrapper's keeping.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// This call runs the Java constructor on the object that was just bound, using
					// the same signature and arguments.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the currencyCode wrapper reachable until the JNI calls are done, so
					// that its Java handle cannot be released while Java is still using it.
					global::System.GC.KeepAlive (currencyCode);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/method[@name='note' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("note", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder? Note (string? note)
			{
				// The id joins the Java method name and its JNI signature with a dot; the member
				// table uses it to find and cache the method.
				const string __id = "note.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;";
				// The managed string is copied into a new Java string as a local reference; a null
				// note turns into a null Java reference.
				IntPtr native_note = JNIEnv.NewString (note);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_note);
					// The call is dispatched on this builder's Java object and returns a local
					// reference to the builder Java returns.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// The returned handle is wrapped as a Builder, which lets calls be chained; a
					// null Java result comes back as null, and the local reference passes into the
					// wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The Java string is released in the finally, so it is freed even when the
					// Java call throws; without this the local reference table would fill up over
					// many calls.
					JNIEnv.DeleteLocalRef (native_note);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/method[@name='requestMetadata' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("requestMetadata", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder? RequestMetadata (string? metadata)
			{
				const string __id = "requestMetadata.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;";
				// Follows the same path as Note: the string is turned into a Java local reference,
				// passed, and freed in the finally.
				IntPtr native_metadata = JNIEnv.NewString (metadata);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_metadata);
					// Java returns the builder, which is wrapped just as in Note, so chained calls
					// keep working.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_metadata);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/method[@name='customerId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("customerId", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder? CustomerId (string? customerId)
			{
				const string __id = "customerId.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;";
				// Follows the same string-in, builder-out path as Note; a null customerId is
				// passed to Java as null.
				IntPtr native_customerId = JNIEnv.NewString (customerId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_customerId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_customerId);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/method[@name='enforceBusinessLocation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("enforceBusinessLocation", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder? EnforceBusinessLocation (string? locationId)
			{
				const string __id = "enforceBusinessLocation.(Ljava/lang/String;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;";
				// Follows the same string-in, builder-out path as Note; the location id is passed
				// through to Java unchecked.
				IntPtr native_locationId = JNIEnv.NewString (locationId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_locationId);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_locationId);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/method[@name='autoReturn' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.util.concurrent.TimeUnit']]"
			[Register ("autoReturn", "(JLjava/util/concurrent/TimeUnit;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder? AutoReturn (long timeout, global::Java.Util.Concurrent.TimeUnit? unit)
			{
				// The 'J' in the signature is a Java long, matching the managed long timeout, and
				// the second argument is a TimeUnit object.
				const string __id = "autoReturn.(JLjava/util/concurrent/TimeUnit;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// The timeout is passed as a JNI long with no range check here; zero and
					// negative values reach Java as they are.
					__args [0] = new JniArgumentValue (timeout);
					// A null unit is sent as a null Java reference; unlike the strings, the
					// TimeUnit already has a Java handle, so nothing has to be created or
					// released.
					__args [1] = new JniArgumentValue ((unit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the unit wrapper alive until the call returns, so that its handle
					// stays valid throughout the JNI call.
					global::System.GC.KeepAlive (unit);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/method[@name='restrictTendersTo' and count(parameter)=1 and parameter[1][@type='com.squareup.sdk.pos.ChargeRequest.TenderType...']]"
			[Register ("restrictTendersTo", "([Lcom/squareup/sdk/pos/ChargeRequest$TenderType;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder? RestrictTendersTo (params global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType[]? tenderTypes)
			{
				const string __id = "restrictTendersTo.([Lcom/squareup/sdk/pos/ChargeRequest$TenderType;)Lcom/squareup/sdk/pos/ChargeRequest$Builder;";
				// The managed array is copied into a new Java array of TenderType references; for
				// example, RestrictTendersTo(TenderType.Card) produces a one-element Java array,
				// and calling it with no arguments produces an empty one rather than null.
				IntPtr native_tenderTypes = JNIEnv.NewArray (tenderTypes);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The Java array reference is passed as one argument, matching the array type
					// in the signature.
					__args [0] = new JniArgumentValue (native_tenderTypes);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Java may have changed the array, so it is copied back before the reference is released.
					if (tenderTypes != null) {
						// Both the copy back and the release are guarded by the null check,
						// because a null managed array never had a Java array made for it.
						JNIEnv.CopyArray (native_tenderTypes, tenderTypes);
						JNIEnv.DeleteLocalRef (native_tenderTypes);
					}
					// Keeps the managed array, and with it the element wrappers, alive until the
					// Java call and the copy back are done.
					global::System.GC.KeepAlive (tenderTypes);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/squareup/sdk/pos/ChargeRequest;", "")]
			public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest? Build ()
			{
				const string __id = "build.()Lcom/squareup/sdk/pos/ChargeRequest;";
				try {
					// build takes no parameters, so no argument buffer is allocated and null is
					// passed in its place.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The Java ChargeRequest is wrapped through the runtime's handle lookup; a
					// null Java result becomes null.
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		///   <para>The result of a charge that Point of Sale did not complete.</para>
		/// </summary>
		[Register ("com/squareup/sdk/pos/ChargeRequest$Error", DoNotGenerateAcw=true)]
		public sealed partial class Error : global::Java.Lang.Object {
			/// <summary>
			/// The member table for the Error result class, which the three field getters below
			/// use.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$Error", typeof (Error));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Error']/field[@name='code']"
			[Register ("code")]
			public global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode? Code {
				get {
					// The field id is the Java field name and its JNI type, here the ErrorCode
					// enum class.
					const string __id = "code.Lcom/squareup/sdk/pos/ChargeRequest$ErrorCode;";

					// Each access reads the Java field again, so nothing is cached on the managed
					// side and every read makes a JNI call.
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// The field value is wrapped as an ErrorCode; a null field gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Error']/field[@name='debugDescription']"
			[Register ("debugDescription")]
			public string? DebugDescription {
				get {
					// Reads the Java String field by name and type; every access makes a new
					// managed string.
					const string __id = "debugDescription.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// A null Java string comes back as null.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Error']/field[@name='requestMetadata']"
			[Register ("requestMetadata")]
			public string? RequestMetadata {
				get {
					// This field shares its name with the Success field, but it is looked up
					// through Error's own member table, so the two never mix.
					const string __id = "requestMetadata.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// A null Java string comes back as null.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		///   <para>Why a charge did not complete.</para>
		/// </summary>
		[Register ("com/squareup/sdk/pos/ChargeRequest$ErrorCode", DoNotGenerateAcw=true)]
		public sealed partial class ErrorCode : global::Java.Lang.Enum {
			/// <summary>
			/// The member table for the ErrorCode enum wrapper, which derives from Java.Lang.Enum
			/// and not from Object.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$ErrorCode", typeof (ErrorCode));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// ErrorCode values only come from Java, for example through Error.Code; there is no
			/// public constructor.
			/// </summary>
			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		///   <para>The result of a charge that Point of Sale completed.</para>
		/// </summary>
		[Register ("com/squareup/sdk/pos/ChargeRequest$Success", DoNotGenerateAcw=true)]
		public sealed partial class Success : global::Java.Lang.Object {
			/// <summary>
			/// The member table for the Success result class, which the three field getters below
			/// use.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$Success", typeof (Success));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Success (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Success']/field[@name='clientTransactionId']"
			[Register ("clientTransactionId")]
			public string? ClientTransactionId {
				get {
					// Each access reads the Java field again, so a value changed on the Java side
					// shows up on the next read.
					const string __id = "clientTransactionId.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// A null Java string comes back as null.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Success']/field[@name='serverTransactionId']"
			[Register ("serverTransactionId")]
			public string? ServerTransactionId {
				get {
					// The same field read as ClientTransactionId, using its own name and String
					// type.
					const string __id = "serverTransactionId.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// A null Java string comes back as null.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.Success']/field[@name='requestMetadata']"
			[Register ("requestMetadata")]
			public string? RequestMetadata {
				get {
					// Looked up through Success's own member table, so it reads the Success
					// object's requestMetadata field and not the Error one.
					const string __id = "requestMetadata.Ljava/lang/String;";

					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// A null Java string comes back as null.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		///   <para>A kind of tender a charge may be restricted to.</para>
		/// </summary>
		[Register ("com/squareup/sdk/pos/ChargeRequest$TenderType", DoNotGenerateAcw=true)]
		public sealed partial class TenderType : global::Java.Lang.Enum {
			/// <summary>
			/// The member table for the TenderType enum wrapper; RestrictTendersTo passes its
			/// values to Java.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/ChargeRequest$TenderType", typeof (TenderType));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// TenderType instances are only made from Java handles, for example through the Card
			/// property.
			/// </summary>
			internal TenderType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='ChargeRequest.TenderType']/field[@name='CARD']"
			[Register ("CARD")]
			public static global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType? Card {
				get {
					// The id names the static Java field CARD and gives its type as the enclosing
					// enum class.
					const string __id = "CARD.Lcom/squareup/sdk/pos/ChargeRequest$TenderType;";

					// The static field is read without any instance, through the class's member
					// table, on every access.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// The Java enum constant is wrapped as a TenderType, ready to pass to
					// RestrictTendersTo; the local reference passes into the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.TenderType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
