/*
 * Wraps a Java Message class and its two nested Java enums so managed code can read a message's
 * text, integer and byte-array fields by calling into the Java object over JNI. Each property
 * getter sends a call keyed by name and signature through the shared _members table, then turns
 * the JNI result into a managed string, number, array or enum peer and releases any reference it
 * received. Each getter also has a static n_ callback and a lazily cached delegate, which let Java
 * reach a managed subclass's override of that member. The public constructor creates the Java
 * object first and then attaches it to the new managed peer. The constructor and the two setters
 * pass Type or UsrMsgType peers by handle, sending null as a Java null, and both enum wrappers
 * read their constants from Java static fields on every access and expose valueOf and values.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO.Message
{
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/Message", DoNotGenerateAcw=true)]
	public class Message : global::Java.Lang.Object {
		/// <summary>
		/// Lookup table for this class, keyed by the Java class name. It resolves and caches the
		/// class reference and the method and field IDs named by each __id string, so each member
		/// below pays for the JNI lookup only on its first use. The typeof argument ties the table
		/// to this managed type, and the dispatch checks compare each instance's runtime type
		/// against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/message/Message", typeof (Message));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same table. The new modifier hides the
		/// inherited class_ref, so code inside this type that asks for class_ref gets the Message
		/// class rather than a parent class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object plumbing this type's table, so calls made through the
		/// base resolve against the Message class and not against java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle that the base type compares against when it decides whether an instance is
		/// exactly this Java class or a subclass of it. It must stay in step with _members, or
		/// calls would resolve against the wrong class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass. The fully qualified global::System.Type is
		/// required because inside Message the bare name Type means the nested Java enum wrapper
		/// declared further down.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java Message that already exists, for example one
		/// returned from a Java method. The transfer value says whether this peer takes over the
		/// passed reference or only copies it, and no Java constructor runs.
		/// </summary>
		protected Message (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/constructor[@name='Message' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.message.Message.Type']]"
		[Register (".ctor", "(Leu/nets/cynolia/threadIO/message/Message$Type;)V", "")]
		public unsafe Message (global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type type) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the one-argument Java constructor: one Type object in, void out. It
			// is also the key under which the constructor ID is cached in _members, so it must
			// match the Java declaration exactly.
			const string __id = "(Leu/nets/cynolia/threadIO/message/Message$Type;)V";

			// A nonzero handle means the Java object already exists and the runtime is building
			// this managed peer for it. Creating a second Java object here would leave two Java
			// objects competing for one peer, so the constructor stops.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot allocated on the stack and released when the method returns.
				// The pointer is only valid inside this block and must not be stored.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null type is sent as IntPtr.Zero, which Java receives as a null reference. No
				// null check happens on the managed side, so how a null type is handled is decided
				// by the Java constructor.
				__args [0] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				// Allocates the Java object. Passing GetType() lets the call pick the Java class
				// registered for a managed subclass instead of the plain Message class, so that
				// Java calls on the new object can reach the subclass's overrides.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The create step returns a local reference. The peer turns it into its own
				// long-lived reference and releases the local one, so from this point Handle is
				// valid and owned by this object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor body with the argument, and only after the handle has
				// been set. Any call that Java makes back into managed code during construction
				// can therefore already find this peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the managed type wrapper reachable until the JNI call has returned.
				// Without it the GC could finalize the wrapper and release the handle stored in
				// __args while Java is still using it.
				global::System.GC.KeepAlive (type);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getBarcodeReaderText callback. It stays null
		/// until the runtime first asks for the handler and is then reused for every later request.
		/// </summary>
		static Delegate? cb_getBarcodeReaderText;
#pragma warning disable 0169
		static Delegate GetGetBarcodeReaderTextHandler ()
		{
			if (cb_getBarcodeReaderText == null)
				cb_getBarcodeReaderText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBarcodeReaderText);
			return cb_getBarcodeReaderText;
		}

		/// <summary>
		/// Entry point from Java when a Java caller invokes getBarcodeReaderText on an object whose
		/// class is a managed subclass. jnienv is the calling thread's JNI environment and
		/// native__this is the Java object itself.
		/// </summary>
		static IntPtr n_GetBarcodeReaderText (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller's JNI frame,
			// and the peer found or created here must not delete it. The ! assumes Java never
			// calls in with a null receiver.
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property, so a subclass override runs, and returns a new local
			// string reference to Java. A null result becomes IntPtr.Zero, which Java sees as
			// null.
			return JNIEnv.NewString (__this.BarcodeReaderText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getBarcodeReaderText' and count(parameter)=0]"
		[Register ("getBarcodeReaderText", "()Ljava/lang/String;", "GetGetBarcodeReaderTextHandler")]
		public virtual unsafe string BarcodeReaderText {
			get {
				// Method name plus JNI signature: no arguments and a java.lang.String result. The
				// string is both the lookup key and the ID cache key, so a mismatch with the Java
				// method makes the first call fail.
				const string __id = "getBarcodeReaderText.()Ljava/lang/String;";
				// Calls the Java getter on this object. When the instance is a managed subclass
				// the call is made nonvirtually, so an override that calls base.BarcodeReaderText
				// reaches the Java body instead of looping back through n_GetBarcodeReaderText.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes GetString copy the characters and then delete the local
				// reference, which keeps a loop over many messages from filling the JNI local
				// reference table. The ! only silences the nullable warning; if Java returns null,
				// null still comes back here.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getDisplayText;
#pragma warning disable 0169
		/// <summary>
		/// Follows the same lazy pattern as the barcode handler. Each getter has its own cache
		/// field, so creating this delegate does not create any of the others.
		/// </summary>
		static Delegate GetGetDisplayTextHandler ()
		{
			if (cb_getDisplayText == null)
				cb_getDisplayText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDisplayText);
			return cb_getDisplayText;
		}

		/// <summary>
		/// Java calls this for getDisplayText only on an instance of a managed subclass. A plain
		/// Message answers the call inside Java without entering managed code.
		/// </summary>
		static IntPtr n_GetDisplayText (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DisplayText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getDisplayText' and count(parameter)=0]"
		[Register ("getDisplayText", "()Ljava/lang/String;", "GetGetDisplayTextHandler")]
		public virtual unsafe string DisplayText {
			get {
				const string __id = "getDisplayText.()Ljava/lang/String;";
				// The result wraps a local reference that the next line consumes. It must be read
				// exactly once, because after GetString with TransferLocalRef the reference has
				// been deleted.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getDisplayTextID;
#pragma warning disable 0169
		/// <summary>
		/// The _JniMarshal_PP_I cast is the shape for an int result, unlike the _PP_L shape the
		/// string getters use for an object reference.
		/// </summary>
		static Delegate GetGetDisplayTextIDHandler ()
		{
			if (cb_getDisplayTextID == null)
				cb_getDisplayTextID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDisplayTextID);
			return cb_getDisplayTextID;
		}

		/// <summary>
		/// Returns the managed int unchanged. Primitives cross JNI by value, so no reference is
		/// created or released on this path.
		/// </summary>
		static int n_GetDisplayTextID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DisplayTextID;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getDisplayTextID' and count(parameter)=0]"
		[Register ("getDisplayTextID", "()I", "GetGetDisplayTextIDHandler")]
		public virtual unsafe int DisplayTextID {
			get {
				const string __id = "getDisplayTextID.()I";
				// InvokeVirtualInt32Method returns the Java int directly, so there is no local
				// reference to free and no null case, unlike the string getters.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getDisplayTextSourceID;
#pragma warning disable 0169
		static Delegate GetGetDisplayTextSourceIDHandler ()
		{
			if (cb_getDisplayTextSourceID == null)
				cb_getDisplayTextSourceID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDisplayTextSourceID);
			return cb_getDisplayTextSourceID;
		}

		/// <summary>
		/// Mirror of n_GetDisplayTextID for getDisplayTextSourceID; the override's int goes back to
		/// Java with no conversion.
		/// </summary>
		static int n_GetDisplayTextSourceID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DisplayTextSourceID;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getDisplayTextSourceID' and count(parameter)=0]"
		[Register ("getDisplayTextSourceID", "()I", "GetGetDisplayTextSourceIDHandler")]
		public virtual unsafe int DisplayTextSourceID {
			get {
				const string __id = "getDisplayTextSourceID.()I";
				// Signature ()I: no arguments and a Java int, which maps onto C# int with the same
				// 32-bit range, -2147483648 to 2147483647.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_isFormatOK;
#pragma warning disable 0169
		/// <summary>
		/// The _JniMarshal_PP_Z shape marks a jboolean result, so the callback returns bool rather
		/// than a reference or an int.
		/// </summary>
		static Delegate GetIsFormatOKHandler ()
		{
			if (cb_isFormatOK == null)
				cb_isFormatOK = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFormatOK);
			return cb_isFormatOK;
		}

		/// <summary>
		/// The managed bool goes back to Java as a jboolean, true as 1 and false as 0.
		/// </summary>
		static bool n_IsFormatOK (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsFormatOK;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='isFormatOK' and count(parameter)=0]"
		[Register ("isFormatOK", "()Z", "GetIsFormatOKHandler")]
		public virtual unsafe bool IsFormatOK {
			get {
				const string __id = "isFormatOK.()Z";
				// Like the int getters, this creates no JNI reference, so nothing has to be
				// released after the Java boolean is read.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate? cb_getLMAckUpdate;
#pragma warning disable 0169
		static Delegate GetGetLMAckUpdateHandler ()
		{
			// Creates the delegate only on the first request. Each later request returns the same
			// instance, which stays referenced from this static field.
			if (cb_getLMAckUpdate == null)
				cb_getLMAckUpdate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMAckUpdate);
			return cb_getLMAckUpdate;
		}

		/// <summary>
		/// Each callback resolves __this before reading the property, so every Java-side call pays
		/// for one peer lookup plus the managed getter.
		/// </summary>
		static int n_GetLMAckUpdate (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LMAckUpdate;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMAckUpdate' and count(parameter)=0]"
		[Register ("getLMAckUpdate", "()I", "GetGetLMAckUpdateHandler")]
		public virtual unsafe int LMAckUpdate {
			get {
				const string __id = "getLMAckUpdate.()I";
				// Reads getLMAckUpdate as a Java int; any meaning of particular values is defined
				// on the Java side, and none is interpreted here.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLMIssuer;
#pragma warning disable 0169
		static Delegate GetGetLMIssuerHandler ()
		{
			if (cb_getLMIssuer == null)
				cb_getLMIssuer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMIssuer);
			return cb_getLMIssuer;
		}

		/// <summary>
		/// Same int callback shape as the others. If the managed override throws, the wrapper built
		/// by JNINativeWrapper.CreateDelegate deals with the exception instead of letting it unwind
		/// into Java frames.
		/// </summary>
		static int n_GetLMIssuer (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LMIssuer;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMIssuer' and count(parameter)=0]"
		[Register ("getLMIssuer", "()I", "GetGetLMIssuerHandler")]
		public virtual unsafe int LMIssuer {
			get {
				const string __id = "getLMIssuer.()I";
				// Returns the Java int for getLMIssuer as it is, with no range check or mapping
				// applied on this side.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLMRejectionReason;
#pragma warning disable 0169
		static Delegate GetGetLMRejectionReasonHandler ()
		{
			if (cb_getLMRejectionReason == null)
				cb_getLMRejectionReason = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLMRejectionReason);
			return cb_getLMRejectionReason;
		}

		static IntPtr n_GetLMRejectionReason (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JNIEnv.NewString allocates a fresh Java string on every call. Java owns the returned
			// local reference once the callback returns.
			return JNIEnv.NewString (__this.LMRejectionReason);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMRejectionReason' and count(parameter)=0]"
		[Register ("getLMRejectionReason", "()Ljava/lang/String;", "GetGetLMRejectionReasonHandler")]
		public virtual unsafe string LMRejectionReason {
			get {
				const string __id = "getLMRejectionReason.()Ljava/lang/String;";
				// The rejection reason is returned as text. An empty Java string becomes an empty
				// managed string, while a Java null becomes null despite the non-nullable
				// declaration.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLMRejectionSource;
#pragma warning disable 0169
		static Delegate GetGetLMRejectionSourceHandler ()
		{
			if (cb_getLMRejectionSource == null)
				cb_getLMRejectionSource = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMRejectionSource);
			return cb_getLMRejectionSource;
		}

		static int n_GetLMRejectionSource (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes the override's int straight back to Java.
			return __this.LMRejectionSource;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMRejectionSource' and count(parameter)=0]"
		[Register ("getLMRejectionSource", "()I", "GetGetLMRejectionSourceHandler")]
		public virtual unsafe int LMRejectionSource {
			get {
				const string __id = "getLMRejectionSource.()I";
				// Reads getLMRejectionSource with signature ()I, so the value travels as a 32-bit
				// int and needs no reference cleanup.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLMResult;
#pragma warning disable 0169
		static Delegate GetGetLMResultHandler ()
		{
			if (cb_getLMResult == null)
				cb_getLMResult = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMResult);
			return cb_getLMResult;
		}

		static int n_GetLMResult (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed LMResult to Java unchanged.
			return __this.LMResult;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMResult' and count(parameter)=0]"
		[Register ("getLMResult", "()I", "GetGetLMResultHandler")]
		public virtual unsafe int LMResult {
			get {
				const string __id = "getLMResult.()I";
				// Reads the Java int for getLMResult. Interpreting the code is left to the caller;
				// this getter only transports it.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLMResultData;
#pragma warning disable 0169
		static Delegate GetGetLMResultDataHandler ()
		{
			if (cb_getLMResultData == null)
				cb_getLMResultData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLMResultData);
			return cb_getLMResultData;
		}

		static IntPtr n_GetLMResultData (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the override's result into a new Java string; null stays null on the Java
			// side.
			return JNIEnv.NewString (__this.LMResultData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMResultData' and count(parameter)=0]"
		[Register ("getLMResultData", "()Ljava/lang/String;", "GetGetLMResultDataHandler")]
		public virtual unsafe string LMResultData {
			get {
				const string __id = "getLMResultData.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string into a managed string and frees the local reference in
				// the same step, so the returned value stays valid after the Java object changes
				// or goes away.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLMSequenceNumber;
#pragma warning disable 0169
		static Delegate GetGetLMSequenceNumberHandler ()
		{
			if (cb_getLMSequenceNumber == null)
				cb_getLMSequenceNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLMSequenceNumber);
			return cb_getLMSequenceNumber;
		}

		static IntPtr n_GetLMSequenceNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The sequence number crosses as a string, matching the Java signature, not as a
			// number.
			return JNIEnv.NewString (__this.LMSequenceNumber);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMSequenceNumber' and count(parameter)=0]"
		[Register ("getLMSequenceNumber", "()Ljava/lang/String;", "GetGetLMSequenceNumberHandler")]
		public virtual unsafe string LMSequenceNumber {
			get {
				const string __id = "getLMSequenceNumber.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Returned as a Java String, not an int, so any numeric parsing or comparison is
				// left to the caller, which should allow for null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLMSessionNumber;
#pragma warning disable 0169
		static Delegate GetGetLMSessionNumberHandler ()
		{
			if (cb_getLMSessionNumber == null)
				cb_getLMSessionNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLMSessionNumber);
			return cb_getLMSessionNumber;
		}

		static IntPtr n_GetLMSessionNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same string path as the sequence number: a new Java string from the override's
			// value.
			return JNIEnv.NewString (__this.LMSessionNumber);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMSessionNumber' and count(parameter)=0]"
		[Register ("getLMSessionNumber", "()Ljava/lang/String;", "GetGetLMSessionNumberHandler")]
		public virtual unsafe string LMSessionNumber {
			get {
				const string __id = "getLMSessionNumber.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Also declared as a Java String; reading it twice makes two JNI calls and two
				// managed copies, so callers that need the value repeatedly can keep the first
				// result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLMStanAuth;
#pragma warning disable 0169
		static Delegate GetGetLMStanAuthHandler ()
		{
			if (cb_getLMStanAuth == null)
				cb_getLMStanAuth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLMStanAuth);
			return cb_getLMStanAuth;
		}

		static IntPtr n_GetLMStanAuth (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands the override's LMStanAuth text back to Java as a new local string reference.
			return JNIEnv.NewString (__this.LMStanAuth);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMStanAuth' and count(parameter)=0]"
		[Register ("getLMStanAuth", "()Ljava/lang/String;", "GetGetLMStanAuthHandler")]
		public virtual unsafe string LMStanAuth {
			get {
				const string __id = "getLMStanAuth.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Reads getLMStanAuth through the shared string path: a JNI call, a character
				// copy, then deletion of the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLMSurchargeAmount;
#pragma warning disable 0169
		static Delegate GetGetLMSurchargeAmountHandler ()
		{
			if (cb_getLMSurchargeAmount == null)
				cb_getLMSurchargeAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMSurchargeAmount);
			return cb_getLMSurchargeAmount;
		}

		static int n_GetLMSurchargeAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's amount goes back to Java as a plain int.
			return __this.LMSurchargeAmount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMSurchargeAmount' and count(parameter)=0]"
		[Register ("getLMSurchargeAmount", "()I", "GetGetLMSurchargeAmountHandler")]
		public virtual unsafe int LMSurchargeAmount {
			get {
				const string __id = "getLMSurchargeAmount.()I";
				// Amounts arrive as Java ints with no unit or scale applied here. Any decimal
				// placement is up to the caller, and totals combined in C# arithmetic can overflow
				// int unless the sum is widened to long first.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLMTimeStamp;
#pragma warning disable 0169
		static Delegate GetGetLMTimeStampHandler ()
		{
			if (cb_getLMTimeStamp == null)
				cb_getLMTimeStamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLMTimeStamp);
			return cb_getLMTimeStamp;
		}

		static IntPtr n_GetLMTimeStamp (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The timestamp crosses as text; it is not parsed or validated on either side of this
			// callback.
			return JNIEnv.NewString (__this.LMTimeStamp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMTimeStamp' and count(parameter)=0]"
		[Register ("getLMTimeStamp", "()Ljava/lang/String;", "GetGetLMTimeStampHandler")]
		public virtual unsafe string LMTimeStamp {
			get {
				const string __id = "getLMTimeStamp.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Returns the Java timestamp string unparsed. Converting it to a DateTime needs a
				// format that this code does not define.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLMTipAmount;
#pragma warning disable 0169
		static Delegate GetGetLMTipAmountHandler ()
		{
			if (cb_getLMTipAmount == null)
				cb_getLMTipAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMTipAmount);
			return cb_getLMTipAmount;
		}

		static int n_GetLMTipAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's tip amount as a plain int.
			return __this.LMTipAmount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMTipAmount' and count(parameter)=0]"
		[Register ("getLMTipAmount", "()I", "GetGetLMTipAmountHandler")]
		public virtual unsafe int LMTipAmount {
			get {
				const string __id = "getLMTipAmount.()I";
				// Int result for getLMTipAmount, read the same way as the surcharge and total
				// amounts.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLMTotalAmount;
#pragma warning disable 0169
		static Delegate GetGetLMTotalAmountHandler ()
		{
			if (cb_getLMTotalAmount == null)
				cb_getLMTotalAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMTotalAmount);
			return cb_getLMTotalAmount;
		}

		static int n_GetLMTotalAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's total amount to Java unchanged.
			return __this.LMTotalAmount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMTotalAmount' and count(parameter)=0]"
		[Register ("getLMTotalAmount", "()I", "GetGetLMTotalAmountHandler")]
		public virtual unsafe int LMTotalAmount {
			get {
				const string __id = "getLMTotalAmount.()I";
				// Reads getLMTotalAmount as a Java int, with the same value range as a C# int.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLMTruncatedPan;
#pragma warning disable 0169
		static Delegate GetGetLMTruncatedPanHandler ()
		{
			if (cb_getLMTruncatedPan == null)
				cb_getLMTruncatedPan = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLMTruncatedPan);
			return cb_getLMTruncatedPan;
		}

		static IntPtr n_GetLMTruncatedPan (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The truncated value is returned to Java as a new string with no masking or
			// reformatting on this side.
			return JNIEnv.NewString (__this.LMTruncatedPan);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMTruncatedPan' and count(parameter)=0]"
		[Register ("getLMTruncatedPan", "()Ljava/lang/String;", "GetGetLMTruncatedPanHandler")]
		public virtual unsafe string LMTruncatedPan {
			get {
				const string __id = "getLMTruncatedPan.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Returns whatever text the Java getter produces; this code does not check its
				// length or characters.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLMVerificationMethod;
#pragma warning disable 0169
		static Delegate GetGetLMVerificationMethodHandler ()
		{
			if (cb_getLMVerificationMethod == null)
				cb_getLMVerificationMethod = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLMVerificationMethod);
			return cb_getLMVerificationMethod;
		}

		static int n_GetLMVerificationMethod (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Int callback for getLMVerificationMethod, returned to Java unchanged.
			return __this.LMVerificationMethod;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLMVerificationMethod' and count(parameter)=0]"
		[Register ("getLMVerificationMethod", "()I", "GetGetLMVerificationMethodHandler")]
		public virtual unsafe int LMVerificationMethod {
			get {
				const string __id = "getLMVerificationMethod.()I";
				// The verification method arrives as an int whose values are defined only by the
				// Java side.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getLM_AED;
#pragma warning disable 0169
		static Delegate GetGetLM_AEDHandler ()
		{
			if (cb_getLM_AED == null)
				cb_getLM_AED = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_AED);
			return cb_getLM_AED;
		}

		static IntPtr n_GetLM_AED (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// From here the LM_ getters all return strings; each callback follows the same lookup,
			// read and NewString steps.
			return JNIEnv.NewString (__this.LM_AED);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_AED' and count(parameter)=0]"
		[Register ("getLM_AED", "()Ljava/lang/String;", "GetGetLM_AEDHandler")]
		public virtual unsafe string LM_AED {
			get {
				const string __id = "getLM_AED.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Returns the LM_AED text from Java; a Java null becomes null at runtime even
				// though the property is declared non-nullable.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_AID;
#pragma warning disable 0169
		static Delegate GetGetLM_AIDHandler ()
		{
			if (cb_getLM_AID == null)
				cb_getLM_AID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_AID);
			return cb_getLM_AID;
		}

		static IntPtr n_GetLM_AID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the override's LM_AID value into a Java string for the Java caller.
			return JNIEnv.NewString (__this.LM_AID);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_AID' and count(parameter)=0]"
		[Register ("getLM_AID", "()Ljava/lang/String;", "GetGetLM_AIDHandler")]
		public virtual unsafe string LM_AID {
			get {
				const string __id = "getLM_AID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same string retrieval as the other LM_ getters, with its own cached method ID
				// under this __id.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_ATC;
#pragma warning disable 0169
		static Delegate GetGetLM_ATCHandler ()
		{
			if (cb_getLM_ATC == null)
				cb_getLM_ATC = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_ATC);
			return cb_getLM_ATC;
		}

		static IntPtr n_GetLM_ATC (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// LM_ATC is passed as a string in both directions; nothing here converts it to a
			// number.
			return JNIEnv.NewString (__this.LM_ATC);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_ATC' and count(parameter)=0]"
		[Register ("getLM_ATC", "()Ljava/lang/String;", "GetGetLM_ATCHandler")]
		public virtual unsafe string LM_ATC {
			get {
				const string __id = "getLM_ATC.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Reads getLM_ATC and returns the managed copy of the text.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_AccountType;
#pragma warning disable 0169
		static Delegate GetGetLM_AccountTypeHandler ()
		{
			if (cb_getLM_AccountType == null)
				cb_getLM_AccountType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_AccountType);
			return cb_getLM_AccountType;
		}

		static IntPtr n_GetLM_AccountType (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_AccountType text to Java.
			return JNIEnv.NewString (__this.LM_AccountType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_AccountType' and count(parameter)=0]"
		[Register ("getLM_AccountType", "()Ljava/lang/String;", "GetGetLM_AccountTypeHandler")]
		public virtual unsafe string LM_AccountType {
			get {
				const string __id = "getLM_AccountType.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The account type arrives as free text, not as one of the enum wrappers in this
				// file.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_AcquirerMerchantID;
#pragma warning disable 0169
		static Delegate GetGetLM_AcquirerMerchantIDHandler ()
		{
			if (cb_getLM_AcquirerMerchantID == null)
				cb_getLM_AcquirerMerchantID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_AcquirerMerchantID);
			return cb_getLM_AcquirerMerchantID;
		}

		static IntPtr n_GetLM_AcquirerMerchantID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_AcquirerMerchantID to Java as a new string.
			return JNIEnv.NewString (__this.LM_AcquirerMerchantID);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_AcquirerMerchantID' and count(parameter)=0]"
		[Register ("getLM_AcquirerMerchantID", "()Ljava/lang/String;", "GetGetLM_AcquirerMerchantIDHandler")]
		public virtual unsafe string LM_AcquirerMerchantID {
			get {
				const string __id = "getLM_AcquirerMerchantID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The ID is text, so leading characters are passed through exactly as Java returns
				// them.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_BankAgent;
#pragma warning disable 0169
		static Delegate GetGetLM_BankAgentHandler ()
		{
			if (cb_getLM_BankAgent == null)
				cb_getLM_BankAgent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_BankAgent);
			return cb_getLM_BankAgent;
		}

		static IntPtr n_GetLM_BankAgent (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts LM_BankAgent into a new Java string for the caller.
			return JNIEnv.NewString (__this.LM_BankAgent);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_BankAgent' and count(parameter)=0]"
		[Register ("getLM_BankAgent", "()Ljava/lang/String;", "GetGetLM_BankAgentHandler")]
		public virtual unsafe string LM_BankAgent {
			get {
				const string __id = "getLM_BankAgent.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Reads getLM_BankAgent; each call returns a fresh managed string copy.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_CardIssuerName;
#pragma warning disable 0169
		static Delegate GetGetLM_CardIssuerNameHandler ()
		{
			if (cb_getLM_CardIssuerName == null)
				cb_getLM_CardIssuerName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_CardIssuerName);
			return cb_getLM_CardIssuerName;
		}

		static IntPtr n_GetLM_CardIssuerName (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_CardIssuerName to Java.
			return JNIEnv.NewString (__this.LM_CardIssuerName);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_CardIssuerName' and count(parameter)=0]"
		[Register ("getLM_CardIssuerName", "()Ljava/lang/String;", "GetGetLM_CardIssuerNameHandler")]
		public virtual unsafe string LM_CardIssuerName {
			get {
				const string __id = "getLM_CardIssuerName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The issuer name is copied character for character from the Java string; no
				// trimming or case change happens here.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_EncryptedPAN;
#pragma warning disable 0169
		static Delegate GetGetLM_EncryptedPANHandler ()
		{
			if (cb_getLM_EncryptedPAN == null)
				cb_getLM_EncryptedPAN = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_EncryptedPAN);
			return cb_getLM_EncryptedPAN;
		}

		static IntPtr n_GetLM_EncryptedPAN (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes the override's LM_EncryptedPAN text back to Java unchanged; no decoding
			// happens in this method.
			return JNIEnv.NewString (__this.LM_EncryptedPAN);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_EncryptedPAN' and count(parameter)=0]"
		[Register ("getLM_EncryptedPAN", "()Ljava/lang/String;", "GetGetLM_EncryptedPANHandler")]
		public virtual unsafe string LM_EncryptedPAN {
			get {
				const string __id = "getLM_EncryptedPAN.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Returns the Java text as it is; this getter neither decodes nor validates it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_IAC;
#pragma warning disable 0169
		static Delegate GetGetLM_IACHandler ()
		{
			if (cb_getLM_IAC == null)
				cb_getLM_IAC = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_IAC);
			return cb_getLM_IAC;
		}

		static IntPtr n_GetLM_IAC (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_IAC to Java as a new string.
			return JNIEnv.NewString (__this.LM_IAC);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_IAC' and count(parameter)=0]"
		[Register ("getLM_IAC", "()Ljava/lang/String;", "GetGetLM_IACHandler")]
		public virtual unsafe string LM_IAC {
			get {
				const string __id = "getLM_IAC.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// LM_IAC comes back as text, with no byte conversion applied.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_OptionalData;
#pragma warning disable 0169
		static Delegate GetGetLM_OptionalDataHandler ()
		{
			if (cb_getLM_OptionalData == null)
				cb_getLM_OptionalData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_OptionalData);
			return cb_getLM_OptionalData;
		}

		static IntPtr n_GetLM_OptionalData (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts LM_OptionalData into a Java string; a null override result stays null.
			return JNIEnv.NewString (__this.LM_OptionalData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_OptionalData' and count(parameter)=0]"
		[Register ("getLM_OptionalData", "()Ljava/lang/String;", "GetGetLM_OptionalDataHandler")]
		public virtual unsafe string LM_OptionalData {
			get {
				const string __id = "getLM_OptionalData.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The optional data may be absent on the Java side, so callers should expect null
				// here despite the non-nullable declaration.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_OrganisationNumber;
#pragma warning disable 0169
		static Delegate GetGetLM_OrganisationNumberHandler ()
		{
			if (cb_getLM_OrganisationNumber == null)
				cb_getLM_OrganisationNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_OrganisationNumber);
			return cb_getLM_OrganisationNumber;
		}

		static IntPtr n_GetLM_OrganisationNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_OrganisationNumber to Java.
			return JNIEnv.NewString (__this.LM_OrganisationNumber);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_OrganisationNumber' and count(parameter)=0]"
		[Register ("getLM_OrganisationNumber", "()Ljava/lang/String;", "GetGetLM_OrganisationNumberHandler")]
		public virtual unsafe string LM_OrganisationNumber {
			get {
				const string __id = "getLM_OrganisationNumber.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Text, not a number, so any digits are preserved exactly as Java returns them.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_ResponseCode;
#pragma warning disable 0169
		static Delegate GetGetLM_ResponseCodeHandler ()
		{
			if (cb_getLM_ResponseCode == null)
				cb_getLM_ResponseCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_ResponseCode);
			return cb_getLM_ResponseCode;
		}

		static IntPtr n_GetLM_ResponseCode (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_ResponseCode as a new Java string.
			return JNIEnv.NewString (__this.LM_ResponseCode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_ResponseCode' and count(parameter)=0]"
		[Register ("getLM_ResponseCode", "()Ljava/lang/String;", "GetGetLM_ResponseCodeHandler")]
		public virtual unsafe string LM_ResponseCode {
			get {
				const string __id = "getLM_ResponseCode.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The response code comes back as a string; comparing it with a code means
				// comparing strings, with null allowed for.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_TCC;
#pragma warning disable 0169
		static Delegate GetGetLM_TCCHandler ()
		{
			if (cb_getLM_TCC == null)
				cb_getLM_TCC = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_TCC);
			return cb_getLM_TCC;
		}

		static IntPtr n_GetLM_TCC (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns LM_TCC to Java as text.
			return JNIEnv.NewString (__this.LM_TCC);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_TCC' and count(parameter)=0]"
		[Register ("getLM_TCC", "()Ljava/lang/String;", "GetGetLM_TCCHandler")]
		public virtual unsafe string LM_TCC {
			get {
				const string __id = "getLM_TCC.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Reads getLM_TCC as a Java String and returns the managed copy.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_TSI;
#pragma warning disable 0169
		static Delegate GetGetLM_TSIHandler ()
		{
			if (cb_getLM_TSI == null)
				cb_getLM_TSI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_TSI);
			return cb_getLM_TSI;
		}

		static IntPtr n_GetLM_TSI (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_TSI text to Java.
			return JNIEnv.NewString (__this.LM_TSI);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_TSI' and count(parameter)=0]"
		[Register ("getLM_TSI", "()Ljava/lang/String;", "GetGetLM_TSIHandler")]
		public virtual unsafe string LM_TSI {
			get {
				const string __id = "getLM_TSI.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// LM_TSI is carried as text, so no bit fields are extracted here.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_TVR;
#pragma warning disable 0169
		static Delegate GetGetLM_TVRHandler ()
		{
			if (cb_getLM_TVR == null)
				cb_getLM_TVR = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_TVR);
			return cb_getLM_TVR;
		}

		static IntPtr n_GetLM_TVR (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_TVR to Java as a new string.
			return JNIEnv.NewString (__this.LM_TVR);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_TVR' and count(parameter)=0]"
		[Register ("getLM_TVR", "()Ljava/lang/String;", "GetGetLM_TVRHandler")]
		public virtual unsafe string LM_TVR {
			get {
				const string __id = "getLM_TVR.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Like LM_TSI, LM_TVR arrives as text and is handed to the caller without being
				// parsed.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_TerminalID;
#pragma warning disable 0169
		static Delegate GetGetLM_TerminalIDHandler ()
		{
			if (cb_getLM_TerminalID == null)
				cb_getLM_TerminalID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_TerminalID);
			return cb_getLM_TerminalID;
		}

		static IntPtr n_GetLM_TerminalID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_TerminalID text to Java.
			return JNIEnv.NewString (__this.LM_TerminalID);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_TerminalID' and count(parameter)=0]"
		[Register ("getLM_TerminalID", "()Ljava/lang/String;", "GetGetLM_TerminalIDHandler")]
		public virtual unsafe string LM_TerminalID {
			get {
				const string __id = "getLM_TerminalID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Reads getLM_TerminalID; every call crosses JNI again rather than reusing an
				// earlier result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_TransactionType;
#pragma warning disable 0169
		static Delegate GetGetLM_TransactionTypeHandler ()
		{
			if (cb_getLM_TransactionType == null)
				cb_getLM_TransactionType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_TransactionType);
			return cb_getLM_TransactionType;
		}

		static IntPtr n_GetLM_TransactionType (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_TransactionType as text; it is not mapped to Type or
			// UsrMsgType.
			return JNIEnv.NewString (__this.LM_TransactionType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_TransactionType' and count(parameter)=0]"
		[Register ("getLM_TransactionType", "()Ljava/lang/String;", "GetGetLM_TransactionTypeHandler")]
		public virtual unsafe string LM_TransactionType {
			get {
				const string __id = "getLM_TransactionType.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The transaction type is a free string, separate from the MsgType and
				// UserMessageType enum properties.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLM_XZCounter;
#pragma warning disable 0169
		static Delegate GetGetLM_XZCounterHandler ()
		{
			if (cb_getLM_XZCounter == null)
				cb_getLM_XZCounter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLM_XZCounter);
			return cb_getLM_XZCounter;
		}

		static IntPtr n_GetLM_XZCounter (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's LM_XZCounter to Java as a new string.
			return JNIEnv.NewString (__this.LM_XZCounter);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLM_XZCounter' and count(parameter)=0]"
		[Register ("getLM_XZCounter", "()Ljava/lang/String;", "GetGetLM_XZCounterHandler")]
		public virtual unsafe string LM_XZCounter {
			get {
				const string __id = "getLM_XZCounter.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The counter crosses as text, so arithmetic on it needs parsing first, with null
				// allowed for.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getLogText;
#pragma warning disable 0169
		static Delegate GetGetLogTextHandler ()
		{
			if (cb_getLogText == null)
				cb_getLogText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLogText);
			return cb_getLogText;
		}

		static IntPtr n_GetLogText (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// LogText is declared nullable, so a null override result is expected and becomes a
			// Java null.
			return JNIEnv.NewString (__this.LogText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getLogText' and count(parameter)=0]"
		[Register ("getLogText", "()Ljava/lang/String;", "GetGetLogTextHandler")]
		public virtual unsafe string? LogText {
			get {
				const string __id = "getLogText.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Unlike most string getters this one has no !, so the string? type tells callers
				// that null is a normal result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getMsgType;
#pragma warning disable 0169
		static Delegate GetGetMsgTypeHandler ()
		{
			if (cb_getMsgType == null)
				cb_getMsgType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMsgType);
			return cb_getMsgType;
		}

		static IntPtr n_GetMsgType (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a new local reference to the enum's Java object, or
			// IntPtr.Zero when the managed value is null.
			return JNIEnv.ToLocalJniHandle (__this.MsgType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate cache for the setter callback. A property with both accessors needs two
		/// handlers, one per Java method.
		/// </summary>
		static Delegate? cb_setMsgType_Leu_nets_cynolia_threadIO_message_Message_Type_;
#pragma warning disable 0169
		static Delegate GetSetMsgType_Leu_nets_cynolia_threadIO_message_Message_Type_Handler ()
		{
			if (cb_setMsgType_Leu_nets_cynolia_threadIO_message_Message_Type_ == null)
				cb_setMsgType_Leu_nets_cynolia_threadIO_message_Message_Type_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMsgType_Leu_nets_cynolia_threadIO_message_Message_Type_);
			return cb_setMsgType_Leu_nets_cynolia_threadIO_message_Message_Type_;
		}

		/// <summary>
		/// Called by Java when setMsgType is invoked on an instance of a managed subclass; it
		/// routes the new value through the managed setter, so an override sees it.
		/// </summary>
		static void n_SetMsgType_Leu_nets_cynolia_threadIO_message_Message_Type_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument reference belongs to the Java caller, hence DoNotTransfer. A Java null
			// yields a null Type here, which is why value is declared nullable.
			global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type? value = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (native_value, JniHandleOwnership.DoNotTransfer);
			// Assigning through the virtual property runs a subclass's setter override if there is
			// one.
			__this.MsgType = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getMsgType' and count(parameter)=0]"
		[Register ("getMsgType", "()Leu/nets/cynolia/threadIO/message/Message$Type;", "GetGetMsgTypeHandler")]
		public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type MsgType {
			get {
				const string __id = "getMsgType.()Leu/nets/cynolia/threadIO/message/Message$Type;";
				// Returns a reference to one of the Java enum constants.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject with TransferLocalRef finds or creates the managed Type peer for that
				// constant and frees the local reference. A Java null comes back as null even
				// though the declared type is non-nullable.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				// Setter signature: one Type argument and a void result, cached separately from
				// the getter's ID.
				const string __id = "setMsgType.(Leu/nets/cynolia/threadIO/message/Message$Type;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// null is sent as IntPtr.Zero, so assigning null makes Java receive null;
					// whether Java accepts it is decided on the Java side.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Void call; any Java exception thrown by setMsgType comes out of this line as
					// a managed exception.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the Type peer alive until the Java call has used its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate? cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's Name text to Java as a new string.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getName' and count(parameter)=0]"
		[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
		public virtual unsafe string Name {
			get {
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Name is read from Java on every access, with no managed cache, so it always
				// reflects the Java object's current state.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getPrintText;
#pragma warning disable 0169
		static Delegate GetGetPrintTextHandler ()
		{
			if (cb_getPrintText == null)
				cb_getPrintText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrintText);
			return cb_getPrintText;
		}

		static IntPtr n_GetPrintText (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's PrintText as a new Java string.
			return JNIEnv.NewString (__this.PrintText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getPrintText' and count(parameter)=0]"
		[Register ("getPrintText", "()Ljava/lang/String;", "GetGetPrintTextHandler")]
		public virtual unsafe string PrintText {
			get {
				const string __id = "getPrintText.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The print text is returned as a single string, with any line breaks kept as Java
				// provided them.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getReceivedData;
#pragma warning disable 0169
		static Delegate GetGetReceivedDataHandler ()
		{
			if (cb_getReceivedData == null)
				cb_getReceivedData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReceivedData);
			return cb_getReceivedData;
		}

		static IntPtr n_GetReceivedData (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ReceivedData is nullable, and a null override result becomes a Java null.
			return JNIEnv.NewString (__this.ReceivedData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getReceivedData' and count(parameter)=0]"
		[Register ("getReceivedData", "()Ljava/lang/String;", "GetGetReceivedDataHandler")]
		public virtual unsafe string? ReceivedData {
			get {
				const string __id = "getReceivedData.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// No ! here, so the string? declaration matches what callers can get back: null
				// when Java returns null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getSRROptionalData;
#pragma warning disable 0169
		static Delegate GetGetSRROptionalDataHandler ()
		{
			if (cb_getSRROptionalData == null)
				cb_getSRROptionalData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSRROptionalData);
			return cb_getSRROptionalData;
		}

		static IntPtr n_GetSRROptionalData (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's SRROptionalData, which may be null, to Java.
			return JNIEnv.NewString (__this.SRROptionalData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getSRROptionalData' and count(parameter)=0]"
		[Register ("getSRROptionalData", "()Ljava/lang/String;", "GetGetSRROptionalDataHandler")]
		public virtual unsafe string? SRROptionalData {
			get {
				const string __id = "getSRROptionalData.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Nullable string result; callers must handle null when Java has no value.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getStdRspCodeString;
#pragma warning disable 0169
		static Delegate GetGetStdRspCodeStringHandler ()
		{
			if (cb_getStdRspCodeString == null)
				cb_getStdRspCodeString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStdRspCodeString);
			return cb_getStdRspCodeString;
		}

		static IntPtr n_GetStdRspCodeString (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's StdRspCodeString to Java as a new string.
			return JNIEnv.NewString (__this.StdRspCodeString);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getStdRspCodeString' and count(parameter)=0]"
		[Register ("getStdRspCodeString", "()Ljava/lang/String;", "GetGetStdRspCodeStringHandler")]
		public virtual unsafe string StdRspCodeString {
			get {
				const string __id = "getStdRspCodeString.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Returns the standard response code as text, declared non-nullable, although a
				// Java null still arrives as null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getUserMessageType;
#pragma warning disable 0169
		static Delegate GetGetUserMessageTypeHandler ()
		{
			if (cb_getUserMessageType == null)
				cb_getUserMessageType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUserMessageType);
			return cb_getUserMessageType;
		}

		static IntPtr n_GetUserMessageType (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands Java a new local reference to the UsrMsgType constant returned by the
			// override.
			return JNIEnv.ToLocalJniHandle (__this.UserMessageType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter-side cache for setUserMessageType, kept separate from the getter's handler.
		/// </summary>
		static Delegate? cb_setUserMessageType_Leu_nets_cynolia_threadIO_message_Message_UsrMsgType_;
#pragma warning disable 0169
		static Delegate GetSetUserMessageType_Leu_nets_cynolia_threadIO_message_Message_UsrMsgType_Handler ()
		{
			if (cb_setUserMessageType_Leu_nets_cynolia_threadIO_message_Message_UsrMsgType_ == null)
				cb_setUserMessageType_Leu_nets_cynolia_threadIO_message_Message_UsrMsgType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUserMessageType_Leu_nets_cynolia_threadIO_message_Message_UsrMsgType_);
			return cb_setUserMessageType_Leu_nets_cynolia_threadIO_message_Message_UsrMsgType_;
		}

		/// <summary>
		/// Routes a Java setUserMessageType call into the managed setter, so a subclass override
		/// runs.
		/// </summary>
		static void n_SetUserMessageType_Leu_nets_cynolia_threadIO_message_Message_UsrMsgType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike the MsgType callback, this one uses ! and a non-nullable local, so a Java
			// null is passed on as null without the type system flagging it.
			global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType value = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.UserMessageType = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getUserMessageType' and count(parameter)=0]"
		[Register ("getUserMessageType", "()Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;", "GetGetUserMessageTypeHandler")]
		public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType UserMessageType {
			get {
				const string __id = "getUserMessageType.()Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Finds or creates the UsrMsgType peer for the constant that Java returns and
				// releases the local reference.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "setUserMessageType.(Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The enum peer's handle is passed to Java, or IntPtr.Zero for null.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value alive across the JNI call so its handle stays valid while Java
					// reads it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate? cb_getTLDEntryAsString_arrayB;
#pragma warning disable 0169
		static Delegate GetGetTLDEntryAsString_arrayBHandler ()
		{
			if (cb_getTLDEntryAsString_arrayB == null)
				cb_getTLDEntryAsString_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetTLDEntryAsString_arrayB);
			return cb_getTLDEntryAsString_arrayB;
		}

		/// <summary>
		/// Java calls this when getTLDEntryAsString is invoked on an instance of a managed
		/// subclass. native_tldTag is the caller's byte[], which may be null.
		/// </summary>
		static IntPtr n_GetTLDEntryAsString_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_tldTag)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java array into a new managed byte[]. DoNotTransfer leaves the caller's
			// reference in place, because Java still owns it.
			byte[] tldTag = (byte[]) JNIEnv.GetArray (native_tldTag, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The result string is created before the copy-back below, so it reflects the
			// override's view of tldTag at the moment it returned.
			IntPtr __ret = JNIEnv.NewString (__this.GetTLDEntryAsString (tldTag));
			// Writes the managed array back into the Java array, so changes the override made to
			// tldTag reach the Java caller. A null tag skips this, because there is no Java array
			// to write to.
			if (tldTag != null)
				JNIEnv.CopyArray (tldTag, native_tldTag);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getTLDEntryAsString' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getTLDEntryAsString", "([B)Ljava/lang/String;", "GetGetTLDEntryAsString_arrayBHandler")]
		public virtual unsafe string? GetTLDEntryAsString (byte[]? tldTag)
		{
			// Copies the managed bytes into a new Java byte[] of the same length; for a three-byte
			// tldTag Java sees a three-element array. A null tldTag gives IntPtr.Zero, which Java
			// receives as null.
			IntPtr native_tldTag = JNIEnv.NewArray (tldTag);
			const string __id = "getTLDEntryAsString.([B)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tldTag);
				// Calls the Java method with the array. Java may modify the array, which is why
				// the finally block copies it back.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Frees the result's local reference and returns null when the Java method returns
				// null, as the string? declaration allows.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the caller's array is updated and the
				// local array reference is deleted on every path. For a null tldTag there is
				// neither an array nor a reference to handle.
				if (tldTag != null) {
					// Copies the Java array's contents back into tldTag element by element, so the
					// caller sees any change Java made. The two arrays have the same length
					// because one was created from the other.
					JNIEnv.CopyArray (native_tldTag, tldTag);
					// Releases the local reference created by NewArray. Without this, each call
					// would leave one local reference behind until the enclosing JNI frame ends.
					JNIEnv.DeleteLocalRef (native_tldTag);
				}
				// Keeps tldTag reachable until the copy-back has finished.
				global::System.GC.KeepAlive (tldTag);
			}
		}

		static Delegate? cb_getTerminalDeviceData;
#pragma warning disable 0169
		static Delegate GetGetTerminalDeviceDataHandler ()
		{
			if (cb_getTerminalDeviceData == null)
				cb_getTerminalDeviceData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerminalDeviceData);
			return cb_getTerminalDeviceData;
		}

		static IntPtr n_GetTerminalDeviceData (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.ThreadIO.Message.Message __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray copies the override's bytes into a new Java byte[], and a null result
			// becomes a Java null.
			return JNIEnv.NewArray (__this.GetTerminalDeviceData ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message']/method[@name='getTerminalDeviceData' and count(parameter)=0]"
		[Register ("getTerminalDeviceData", "()[B", "GetGetTerminalDeviceDataHandler")]
		public virtual unsafe byte[]? GetTerminalDeviceData ()
		{
			const string __id = "getTerminalDeviceData.()[B";
			// Returns a reference to a Java byte[], or a null reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies the Java bytes into a new managed byte[] and frees the local
			// reference. A Java null returns null, and changes to the managed copy do not affect
			// the Java array.
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']"
		[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/Message$Type", DoNotGenerateAcw=true)]
		public sealed class Type : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='CLOSE']"
			[Register ("CLOSE")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type Close {
				get {
					const string __id = "CLOSE.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// Reads the Java static field on every access; only the field ID is cached,
					// not the constant's value.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// Wraps the constant's Java object in its managed peer and frees the local
					// reference. Java enum constants are single objects, so two reads of Close
					// refer to the same Java object.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='CONTROL_COMMAND']"
			[Register ("CONTROL_COMMAND")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type ControlCommand {
				get {
					const string __id = "CONTROL_COMMAND.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// Same static-field read as Close, for CONTROL_COMMAND; each access makes one
					// JNI call.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='DATA']"
			[Register ("DATA")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type Data {
				get {
					const string __id = "DATA.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// The field ID for DATA is cached under this __id string after the first read.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='DFS_13_FRAME']"
			[Register ("DFS_13_FRAME")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type Dfs13Frame {
				get {
					const string __id = "DFS_13_FRAME.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// Static field DFS_13_FRAME, read and wrapped the same way as the other
					// constants.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='GUI_COMMAND']"
			[Register ("GUI_COMMAND")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type GuiCommand {
				get {
					const string __id = "GUI_COMMAND.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// GUI_COMMAND constant; the ! assumes Java never returns null for an enum
					// constant field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='GUI_COMMAND_RESP']"
			[Register ("GUI_COMMAND_RESP")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type GuiCommandResp {
				get {
					const string __id = "GUI_COMMAND_RESP.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// GUI_COMMAND_RESP, read from Java on every access.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='LINK_LAYER_CONTROL']"
			[Register ("LINK_LAYER_CONTROL")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type LinkLayerControl {
				get {
					const string __id = "LINK_LAYER_CONTROL.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// LINK_LAYER_CONTROL static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='LINK_LAYER_ERROR']"
			[Register ("LINK_LAYER_ERROR")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type LinkLayerError {
				get {
					const string __id = "LINK_LAYER_ERROR.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// LINK_LAYER_ERROR static field, read and wrapped like the others.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='LOG_COMMAND']"
			[Register ("LOG_COMMAND")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type LogCommand {
				get {
					const string __id = "LOG_COMMAND.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// LOG_COMMAND static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/field[@name='TIMEOUT']"
			[Register ("TIMEOUT")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type Timeout {
				get {
					const string __id = "TIMEOUT.Leu/nets/cynolia/threadIO/message/Message$Type;";
		
					// TIMEOUT static field; as with every constant here, a caller that reads it
					// repeatedly in a hot path pays one JNI call each time.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			/// <summary>
			/// Declared after the properties that use it, but a static readonly initializer always
			/// runs before any static field of Type is first read, so the constants above still
			/// find the table ready.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/message/Message$Type", typeof (Type));

			/// <summary>
			/// The new modifier hides the class_ref inherited from Java.Lang.Enum, so inside Type
			/// it means this enum's Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes base Java.Lang.Enum calls through the enum's own table rather than Message's.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for the enum, used for the same exact-class check as on Message.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with the enum's ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only the runtime creates Type peers, and only by wrapping Java
			/// constants that already exist; managed code cannot add new constants.
			/// </summary>
			internal Type (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/threadIO/message/Message$Type;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type ValueOf (string name)
			{
				// Creates a local Java string for the name. A null name becomes IntPtr.Zero, and
				// Java's valueOf then throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/threadIO/message/Message$Type;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call to Java's valueOf. A name that matches no constant exactly, with
					// case counting, makes Java throw, and that exception comes out of this call.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// Wraps the matching constant and frees the local reference.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Deletes the name's local reference whether or not valueOf threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.Type']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Leu/nets/cynolia/threadIO/message/Message$Type;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type[]? Values ()
			{
				const string __id = "values.()[Leu/nets/cynolia/threadIO/message/Message$Type;";
				// Java returns a new array on every call, so changing it does not affect the enum.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Copies the Java array into a managed Type[] whose elements are peers for each
				// constant, in Java declaration order, and frees the array's local reference.
				return (global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.ThreadIO.Message.Message.Type));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']"
		[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/Message$UsrMsgType", DoNotGenerateAcw=true)]
		public sealed class UsrMsgType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='BARCODE_READER_TEXT']"
			[Register ("BARCODE_READER_TEXT")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType BarcodeReaderText {
				get {
					const string __id = "BARCODE_READER_TEXT.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// Inside UsrMsgType the name BarcodeReaderText is this static constant, not
					// Message's instance property of the same name. The read works like the Type
					// constants.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='CLOSE']"
			[Register ("CLOSE")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType Close {
				get {
					const string __id = "CLOSE.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// CLOSE exists in both enums, but the two are different Java classes, so
					// UsrMsgType.Close and Type.Close are never equal.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='DISPLAY_TEXT']"
			[Register ("DISPLAY_TEXT")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType DisplayText {
				get {
					const string __id = "DISPLAY_TEXT.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// DISPLAY_TEXT constant, read from Java on every access.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='ERROR']"
			[Register ("ERROR")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType Error {
				get {
					const string __id = "ERROR.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// ERROR constant, read and wrapped the same way.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='LAST_FINANCIAL_RESULT']"
			[Register ("LAST_FINANCIAL_RESULT")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType LastFinancialResult {
				get {
					const string __id = "LAST_FINANCIAL_RESULT.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// LAST_FINANCIAL_RESULT constant; the ! assumes the Java field is never null.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='LOCAL_MODE']"
			[Register ("LOCAL_MODE")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType LocalMode {
				get {
					const string __id = "LOCAL_MODE.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// LOCAL_MODE static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='PRINT_TEXT']"
			[Register ("PRINT_TEXT")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType PrintText {
				get {
					const string __id = "PRINT_TEXT.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// PRINT_TEXT constant, separate from Message.PrintText, which is the text
					// property.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='SEND_DATA']"
			[Register ("SEND_DATA")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType SendData {
				get {
					const string __id = "SEND_DATA.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// SEND_DATA static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='SOCKET_CLIENT_CONNECTED']"
			[Register ("SOCKET_CLIENT_CONNECTED")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType SocketClientConnected {
				get {
					const string __id = "SOCKET_CLIENT_CONNECTED.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// SOCKET_CLIENT_CONNECTED static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='SOCKET_CLIENT_DISCONNECTED']"
			[Register ("SOCKET_CLIENT_DISCONNECTED")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType SocketClientDisconnected {
				get {
					const string __id = "SOCKET_CLIENT_DISCONNECTED.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// SOCKET_CLIENT_DISCONNECTED static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='SRR']"
			[Register ("SRR")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType Srr {
				get {
					const string __id = "SRR.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// SRR constant.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='SRR_TLD']"
			[Register ("SRR_TLD")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType SrrTld {
				get {
					const string __id = "SRR_TLD.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// SRR_TLD constant, read like SRR with its own cached field ID.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='STANDARD_RESPONSE']"
			[Register ("STANDARD_RESPONSE")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType StandardResponse {
				get {
					const string __id = "STANDARD_RESPONSE.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// STANDARD_RESPONSE static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='TERMINAL_READY']"
			[Register ("TERMINAL_READY")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType TerminalReady {
				get {
					const string __id = "TERMINAL_READY.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// TERMINAL_READY static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/field[@name='UNKNOWN']"
			[Register ("UNKNOWN")]
			public static global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType Unknown {
				get {
					const string __id = "UNKNOWN.Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
		
					// UNKNOWN is an ordinary constant of the Java enum; nothing here substitutes
					// it for a null or unrecognised value.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			/// <summary>
			/// This enum's own table. As with Type, the static initializer runs before any constant
			/// is read, even though the declaration comes later.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/message/Message$UsrMsgType", typeof (UsrMsgType));

			/// <summary>
			/// Hides the inherited class_ref with the UsrMsgType Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes base enum calls through UsrMsgType's table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for the exact-class check on UsrMsgType.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with UsrMsgType's ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so peers exist only for constants that Java already created.
			/// </summary>
			internal UsrMsgType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType ValueOf (string name)
			{
				// A local Java string for the name; a null name reaches Java as null, and valueOf
				// then throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's valueOf requires an exact, case-sensitive constant name and throws
					// otherwise, and the exception comes out of this call.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// Wraps the constant that was found and releases the result's local reference.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the name's local reference on both the success path and the
					// throwing path.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='Message.UsrMsgType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType[]? Values ()
			{
				const string __id = "values.()[Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;";
				// Gets a new Java array of every UsrMsgType constant.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Copies it into a managed UsrMsgType[] in Java declaration order and frees the
				// local reference; a null result would return null, as the nullable declaration
				// allows.
				return (global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType));
			}

		}
	}
}
