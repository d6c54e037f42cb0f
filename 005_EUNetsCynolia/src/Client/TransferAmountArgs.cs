/*
 * Presents a Java object that carries three integer amounts, three integer types and five strings
 * as a managed object, with each property's get and set calling the matching Java getter or setter
 * through JNI. Every property also has a pair of static callbacks and a lazily built delegate for
 * each callback, so that a call arriving from Java can run the managed property, including any
 * override of it. All class and method lookups go through the single static _members, using the
 * "name.signature" strings in each __id. Integer values pass straight through, while string values
 * are turned into Java string references, and back again, around each call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Client
{
	[Register("eu/nets/cynolia/client/TransferAmountArgs", DoNotGenerateAcw=true)]
	public partial class TransferAmountArgs : global::Java.Lang.Object
	{
		/// <summary>
		/// Raw JNI class handle for eu/nets/cynolia/client/TransferAmountArgs. It is read from
		/// _members, so the class is looked up once and shared by every member here.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and from editor completion because it only serves the interop
		/// layer.
		/// </summary>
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
		/// Wraps a Java object that already exists instead of creating one. The transfer value
		/// tells the base type whether this peer takes over the given JNI reference or leaves it
		/// with the caller.
		/// </summary>
		protected TransferAmountArgs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object through its no-argument constructor, whose JNI signature is
		/// "()V".
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe TransferAmountArgs () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle is already present when the runtime attached this peer to an existing Java
			// object before running this constructor. Returning early then avoids making a second
			// Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes the runtime type of this instance rather than typeof(TransferAmountArgs), so
			// a derived managed type is constructed as itself. The result is a local reference.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef lets the peer take over the local reference from
			// StartCreateInstance, so that reference is not left open in the caller's frame.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the construction begun by StartCreateInstance, using the same __id and no
			// arguments. It comes after SetHandle so this peer already holds its handle at that
			// point.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getAmount1 callback. It stays null until the
		/// handler below is first requested.
		/// </summary>
		static Delegate? cb_getAmount1;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the Amount1 getter. It builds the callback delegate
		/// on first request and returns that same cached instance afterwards.
		/// </summary>
		static Delegate GetGetAmount1Handler ()
		{
			if (cb_getAmount1 == null)
				cb_getAmount1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAmount1);
			return cb_getAmount1;
		}

		/// <summary>
		/// Entry point for Java calls to getAmount1. It finds the managed peer for native__this and
		/// reads the virtual Amount1, so an override of the property is the code that runs.
		/// </summary>
		static int n_GetAmount1 (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the JNI caller, so looking up
			// the peer must not release it.
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Amount1;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setAmount1 callback, built on first request like cb_getAmount1.
		/// </summary>
		static Delegate? cb_setAmount1_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the Amount1 setter, and it caches in the same way as
		/// GetGetAmount1Handler.
		/// </summary>
		static Delegate GetSetAmount1_IHandler ()
		{
			if (cb_setAmount1_I == null)
				cb_setAmount1_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAmount1_I);
			return cb_setAmount1_I;
		}

		/// <summary>
		/// Entry point for Java calls to setAmount1. It finds the peer and assigns through the
		/// virtual Amount1 setter, passing the Java int value unchanged.
		/// </summary>
		static void n_SetAmount1_I (IntPtr jnienv, IntPtr native__this, int amount1)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Amount1 = amount1;
		}
#pragma warning restore 0169

		/// <summary>
		/// Amount1 holds no managed value. Each get and set is a round trip to the Java object, so
		/// a read always returns the value currently held on the Java side.
		/// </summary>
		public virtual unsafe int Amount1 {
			[Register ("getAmount1", "()I", "GetGetAmount1Handler")]
			get {
				const string __id = "getAmount1.()I";
				// The method ID for "getAmount1.()I" is looked up through _members. The call is
				// virtual, so a Java subclass's getAmount1 would run.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setAmount1", "(I)V", "GetSetAmount1_IHandler")]
			set {
				const string __id = "setAmount1.(I)V";
				// Reserves a single argument slot on the stack. It is only valid until this setter
				// returns, which is enough because the call is synchronous.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Calls Java setAmount1 virtually with the one int argument. Nothing is returned
				// or cached on the managed side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the getAmount2 callback.
		/// </summary>
		static Delegate? cb_getAmount2;
#pragma warning disable 0169
		static Delegate GetGetAmount2Handler ()
		{
			if (cb_getAmount2 == null)
				cb_getAmount2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAmount2);
			return cb_getAmount2;
		}

		/// <summary>
		/// Java-side entry for getAmount2, which reads the virtual Amount2 on the resolved peer.
		/// </summary>
		static int n_GetAmount2 (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Amount2;
		}
#pragma warning restore 0169

		static Delegate? cb_setAmount2_I;
#pragma warning disable 0169
		static Delegate GetSetAmount2_IHandler ()
		{
			if (cb_setAmount2_I == null)
				cb_setAmount2_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAmount2_I);
			return cb_setAmount2_I;
		}

		/// <summary>
		/// Java-side entry for setAmount2, which forwards the int to the virtual Amount2 setter.
		/// </summary>
		static void n_SetAmount2_I (IntPtr jnienv, IntPtr native__this, int amount2)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Amount2 = amount2;
		}
#pragma warning restore 0169

		/// <summary>
		/// Second integer amount. It follows exactly the same forwarding as Amount1 but uses the
		/// getAmount2 and setAmount2 method IDs.
		/// </summary>
		public virtual unsafe int Amount2 {
			[Register ("getAmount2", "()I", "GetGetAmount2Handler")]
			get {
				const string __id = "getAmount2.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setAmount2", "(I)V", "GetSetAmount2_IHandler")]
			set {
				const string __id = "setAmount2.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int goes into the argument slot as is; no range is checked on this side.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the getAmount3 callback.
		/// </summary>
		static Delegate? cb_getAmount3;
#pragma warning disable 0169
		static Delegate GetGetAmount3Handler ()
		{
			if (cb_getAmount3 == null)
				cb_getAmount3 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAmount3);
			return cb_getAmount3;
		}

		/// <summary>
		/// Java-side entry for getAmount3.
		/// </summary>
		static int n_GetAmount3 (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Amount3;
		}
#pragma warning restore 0169

		static Delegate? cb_setAmount3_I;
#pragma warning disable 0169
		static Delegate GetSetAmount3_IHandler ()
		{
			if (cb_setAmount3_I == null)
				cb_setAmount3_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAmount3_I);
			return cb_setAmount3_I;
		}

		/// <summary>
		/// Java-side entry for setAmount3.
		/// </summary>
		static void n_SetAmount3_I (IntPtr jnienv, IntPtr native__this, int amount3)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Amount3 = amount3;
		}
#pragma warning restore 0169

		/// <summary>
		/// Third integer amount, forwarded to getAmount3 and setAmount3 on the Java object.
		/// </summary>
		public virtual unsafe int Amount3 {
			[Register ("getAmount3", "()I", "GetGetAmount3Handler")]
			get {
				const string __id = "getAmount3.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setAmount3", "(I)V", "GetSetAmount3_IHandler")]
			set {
				const string __id = "setAmount3.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the getArticleDetails callback, which returns an object reference
		/// rather than an int.
		/// </summary>
		static Delegate? cb_getArticleDetails;
#pragma warning disable 0169
		static Delegate GetGetArticleDetailsHandler ()
		{
			if (cb_getArticleDetails == null)
				cb_getArticleDetails = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetArticleDetails);
			return cb_getArticleDetails;
		}

		/// <summary>
		/// Java-side entry for getArticleDetails. It reads the managed string and turns it into a
		/// new Java string reference that is handed back to the caller.
		/// </summary>
		static IntPtr n_GetArticleDetails (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a fresh reference for each call, so the Java side receives its own
			// string object rather than a shared one.
			return JNIEnv.NewString (__this.ArticleDetails);
		}
#pragma warning restore 0169

		static Delegate? cb_setArticleDetails_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetArticleDetails_Ljava_lang_String_Handler ()
		{
			if (cb_setArticleDetails_Ljava_lang_String_ == null)
				cb_setArticleDetails_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetArticleDetails_Ljava_lang_String_);
			return cb_setArticleDetails_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for setArticleDetails. It converts the incoming Java string to a managed
		/// string before assigning the virtual property.
		/// </summary>
		static void n_SetArticleDetails_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_articleDetails)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer keeps the argument reference owned by the JNI caller, so it is read
			// but not deleted here.
			string? articleDetails = JNIEnv.GetString (native_articleDetails, JniHandleOwnership.DoNotTransfer);
			__this.ArticleDetails = articleDetails;
		}
#pragma warning restore 0169

		/// <summary>
		/// String property with the JNI signature "()Ljava/lang/String;" for the getter and
		/// "(Ljava/lang/String;)V" for the setter. It is nullable because the Java field may hold
		/// null.
		/// </summary>
		public virtual unsafe string? ArticleDetails {
			[Register ("getArticleDetails", "()Ljava/lang/String;", "GetGetArticleDetailsHandler")]
			get {
				const string __id = "getArticleDetails.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString consume the local reference returned by the
				// call, so repeated reads do not pile up local references.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setArticleDetails", "(Ljava/lang/String;)V", "GetSetArticleDetails_Ljava_lang_String_Handler")]
			set {
				const string __id = "setArticleDetails.(Ljava/lang/String;)V";
				// Creates a Java string that this setter owns for the length of the call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting in finally releases the local reference even when the Java setter
					// throws. Without this, each assignment would leave one local reference alive
					// until control goes back to Java.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getAuthCode callback.
		/// </summary>
		static Delegate? cb_getAuthCode;
#pragma warning disable 0169
		static Delegate GetGetAuthCodeHandler ()
		{
			if (cb_getAuthCode == null)
				cb_getAuthCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuthCode);
			return cb_getAuthCode;
		}

		static IntPtr n_GetAuthCode (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new Java string built from the managed AuthCode, in the same way as
			// ArticleDetails.
			return JNIEnv.NewString (__this.AuthCode);
		}
#pragma warning restore 0169

		static Delegate? cb_setAuthCode_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAuthCode_Ljava_lang_String_Handler ()
		{
			if (cb_setAuthCode_Ljava_lang_String_ == null)
				cb_setAuthCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAuthCode_Ljava_lang_String_);
			return cb_setAuthCode_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for setAuthCode. The incoming string reference stays owned by the
		/// caller.
		/// </summary>
		static void n_SetAuthCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_authCode)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? authCode = JNIEnv.GetString (native_authCode, JniHandleOwnership.DoNotTransfer);
			__this.AuthCode = authCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// String property that forwards to getAuthCode and setAuthCode, using the same conversion
		/// and cleanup rules as ArticleDetails.
		/// </summary>
		public virtual unsafe string? AuthCode {
			[Register ("getAuthCode", "()Ljava/lang/String;", "GetGetAuthCodeHandler")]
			get {
				const string __id = "getAuthCode.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference is consumed by GetString.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setAuthCode", "(Ljava/lang/String;)V", "GetSetAuthCode_Ljava_lang_String_Handler")]
			set {
				const string __id = "setAuthCode.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Releases the temporary Java string whether the call succeeds or fails.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getHostData callback.
		/// </summary>
		static Delegate? cb_getHostData;
#pragma warning disable 0169
		static Delegate GetGetHostDataHandler ()
		{
			if (cb_getHostData == null)
				cb_getHostData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHostData);
			return cb_getHostData;
		}

		/// <summary>
		/// Java-side entry for getHostData.
		/// </summary>
		static IntPtr n_GetHostData (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.HostData);
		}
#pragma warning restore 0169

		static Delegate? cb_setHostData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetHostData_Ljava_lang_String_Handler ()
		{
			if (cb_setHostData_Ljava_lang_String_ == null)
				cb_setHostData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetHostData_Ljava_lang_String_);
			return cb_setHostData_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for setHostData, which converts the string before assigning it.
		/// </summary>
		static void n_SetHostData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hostData)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? hostData = JNIEnv.GetString (native_hostData, JniHandleOwnership.DoNotTransfer);
			__this.HostData = hostData;
		}
#pragma warning restore 0169

		/// <summary>
		/// String property backed by Java getHostData and setHostData.
		/// </summary>
		public virtual unsafe string? HostData {
			[Register ("getHostData", "()Ljava/lang/String;", "GetGetHostDataHandler")]
			get {
				const string __id = "getHostData.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setHostData", "(Ljava/lang/String;)V", "GetSetHostData_Ljava_lang_String_Handler")]
			set {
				const string __id = "setHostData.(Ljava/lang/String;)V";
				// The setter's temporary Java string is created here and freed in the finally
				// below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getOperID callback.
		/// </summary>
		static Delegate? cb_getOperID;
#pragma warning disable 0169
		static Delegate GetGetOperIDHandler ()
		{
			if (cb_getOperID == null)
				cb_getOperID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOperID);
			return cb_getOperID;
		}

		/// <summary>
		/// Java-side entry for getOperID.
		/// </summary>
		static IntPtr n_GetOperID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.OperID);
		}
#pragma warning restore 0169

		static Delegate? cb_setOperID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetOperID_Ljava_lang_String_Handler ()
		{
			if (cb_setOperID_Ljava_lang_String_ == null)
				cb_setOperID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOperID_Ljava_lang_String_);
			return cb_setOperID_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for setOperID.
		/// </summary>
		static void n_SetOperID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_operID)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? operID = JNIEnv.GetString (native_operID, JniHandleOwnership.DoNotTransfer);
			__this.OperID = operID;
		}
#pragma warning restore 0169

		/// <summary>
		/// String property backed by Java getOperID and setOperID. The exact capitalization in
		/// "getOperID" and "setOperID" must match the Java method names for the lookup to succeed.
		/// </summary>
		public virtual unsafe string? OperID {
			[Register ("getOperID", "()Ljava/lang/String;", "GetGetOperIDHandler")]
			get {
				const string __id = "getOperID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setOperID", "(Ljava/lang/String;)V", "GetSetOperID_Ljava_lang_String_Handler")]
			set {
				const string __id = "setOperID.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the local reference created for the argument.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getOptionalData callback.
		/// </summary>
		static Delegate? cb_getOptionalData;
#pragma warning disable 0169
		static Delegate GetGetOptionalDataHandler ()
		{
			if (cb_getOptionalData == null)
				cb_getOptionalData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOptionalData);
			return cb_getOptionalData;
		}

		/// <summary>
		/// Java-side entry for getOptionalData.
		/// </summary>
		static IntPtr n_GetOptionalData (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.OptionalData);
		}
#pragma warning restore 0169

		static Delegate? cb_setOptionalData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetOptionalData_Ljava_lang_String_Handler ()
		{
			if (cb_setOptionalData_Ljava_lang_String_ == null)
				cb_setOptionalData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOptionalData_Ljava_lang_String_);
			return cb_setOptionalData_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for setOptionalData.
		/// </summary>
		static void n_SetOptionalData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_optionalData)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? optionalData = JNIEnv.GetString (native_optionalData, JniHandleOwnership.DoNotTransfer);
			__this.OptionalData = optionalData;
		}
#pragma warning restore 0169

		/// <summary>
		/// String property backed by Java getOptionalData and setOptionalData.
		/// </summary>
		public virtual unsafe string? OptionalData {
			[Register ("getOptionalData", "()Ljava/lang/String;", "GetGetOptionalDataHandler")]
			get {
				const string __id = "getOptionalData.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setOptionalData", "(Ljava/lang/String;)V", "GetSetOptionalData_Ljava_lang_String_Handler")]
			set {
				const string __id = "setOptionalData.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the temporary argument reference after the call.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getPaymentConditionCode callback.
		/// </summary>
		static Delegate? cb_getPaymentConditionCode;
#pragma warning disable 0169
		static Delegate GetGetPaymentConditionCodeHandler ()
		{
			if (cb_getPaymentConditionCode == null)
				cb_getPaymentConditionCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPaymentConditionCode);
			return cb_getPaymentConditionCode;
		}

		/// <summary>
		/// Java-side entry for getPaymentConditionCode.
		/// </summary>
		static IntPtr n_GetPaymentConditionCode (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PaymentConditionCode);
		}
#pragma warning restore 0169

		static Delegate? cb_setPaymentConditionCode_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPaymentConditionCode_Ljava_lang_String_Handler ()
		{
			if (cb_setPaymentConditionCode_Ljava_lang_String_ == null)
				cb_setPaymentConditionCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPaymentConditionCode_Ljava_lang_String_);
			return cb_setPaymentConditionCode_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for setPaymentConditionCode.
		/// </summary>
		static void n_SetPaymentConditionCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paymentConditionCode)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? paymentConditionCode = JNIEnv.GetString (native_paymentConditionCode, JniHandleOwnership.DoNotTransfer);
			__this.PaymentConditionCode = paymentConditionCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// String property backed by Java getPaymentConditionCode and setPaymentConditionCode.
		/// </summary>
		public virtual unsafe string? PaymentConditionCode {
			[Register ("getPaymentConditionCode", "()Ljava/lang/String;", "GetGetPaymentConditionCodeHandler")]
			get {
				const string __id = "getPaymentConditionCode.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPaymentConditionCode", "(Ljava/lang/String;)V", "GetSetPaymentConditionCode_Ljava_lang_String_Handler")]
			set {
				const string __id = "setPaymentConditionCode.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the temporary argument reference after the call.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getType1 callback, using the same int-returning shape as the
		/// Amount callbacks.
		/// </summary>
		static Delegate? cb_getType1;
#pragma warning disable 0169
		static Delegate GetGetType1Handler ()
		{
			if (cb_getType1 == null)
				cb_getType1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType1);
			return cb_getType1;
		}

		/// <summary>
		/// Java-side entry for getType1.
		/// </summary>
		static int n_GetType1 (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Type1;
		}
#pragma warning restore 0169

		static Delegate? cb_setType1_I;
#pragma warning disable 0169
		static Delegate GetSetType1_IHandler ()
		{
			if (cb_setType1_I == null)
				cb_setType1_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetType1_I);
			return cb_setType1_I;
		}

		/// <summary>
		/// Java-side entry for setType1.
		/// </summary>
		static void n_SetType1_I (IntPtr jnienv, IntPtr native__this, int type1)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Type1 = type1;
		}
#pragma warning restore 0169

		/// <summary>
		/// Integer property forwarded to Java getType1 and setType1; no values are checked or
		/// mapped here.
		/// </summary>
		public virtual unsafe int Type1 {
			[Register ("getType1", "()I", "GetGetType1Handler")]
			get {
				const string __id = "getType1.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setType1", "(I)V", "GetSetType1_IHandler")]
			set {
				const string __id = "setType1.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the getType2 callback.
		/// </summary>
		static Delegate? cb_getType2;
#pragma warning disable 0169
		static Delegate GetGetType2Handler ()
		{
			if (cb_getType2 == null)
				cb_getType2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType2);
			return cb_getType2;
		}

		/// <summary>
		/// Java-side entry for getType2.
		/// </summary>
		static int n_GetType2 (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Type2;
		}
#pragma warning restore 0169

		static Delegate? cb_setType2_I;
#pragma warning disable 0169
		static Delegate GetSetType2_IHandler ()
		{
			if (cb_setType2_I == null)
				cb_setType2_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetType2_I);
			return cb_setType2_I;
		}

		/// <summary>
		/// Java-side entry for setType2.
		/// </summary>
		static void n_SetType2_I (IntPtr jnienv, IntPtr native__this, int type2)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Type2 = type2;
		}
#pragma warning restore 0169

		/// <summary>
		/// Integer property forwarded to Java getType2 and setType2.
		/// </summary>
		public virtual unsafe int Type2 {
			[Register ("getType2", "()I", "GetGetType2Handler")]
			get {
				const string __id = "getType2.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setType2", "(I)V", "GetSetType2_IHandler")]
			set {
				const string __id = "setType2.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the getType3 callback.
		/// </summary>
		static Delegate? cb_getType3;
#pragma warning disable 0169
		static Delegate GetGetType3Handler ()
		{
			if (cb_getType3 == null)
				cb_getType3 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType3);
			return cb_getType3;
		}

		/// <summary>
		/// Java-side entry for getType3.
		/// </summary>
		static int n_GetType3 (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Type3;
		}
#pragma warning restore 0169

		static Delegate? cb_setType3_I;
#pragma warning disable 0169
		static Delegate GetSetType3_IHandler ()
		{
			if (cb_setType3_I == null)
				cb_setType3_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetType3_I);
			return cb_setType3_I;
		}

		/// <summary>
		/// Java-side entry for setType3.
		/// </summary>
		static void n_SetType3_I (IntPtr jnienv, IntPtr native__this, int type3)
		{
			global::EU.Nets.Cynolia.Client.TransferAmountArgs? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Type3 = type3;
		}
#pragma warning restore 0169

		/// <summary>
		/// Integer property forwarded to Java getType3 and setType3.
		/// </summary>
		public virtual unsafe int Type3 {
			[Register ("getType3", "()I", "GetGetType3Handler")]
			get {
				const string __id = "getType3.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setType3", "(I)V", "GetSetType3_IHandler")]
			set {
				const string __id = "setType3.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The one lookup table shared by every member above. It is built from the Java class path
		/// and the managed type. Although it is declared last, it is the only static field with an
		/// initializer, so it is set when the type initializes, before any member reads it.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/TransferAmountArgs", typeof (TransferAmountArgs));
	}
}
