/*
 * Exposes a Java object to managed code through JNI, with its int, byte, string and command fields
 * read and written through Java getters and setters. Each property call sends a "name.signature"
 * key to the static _members table, which finds the Java method and caches its ID. Values always
 * stay in the Java object and nothing is cached on the managed side. The cb_ delegates and n_
 * methods run the other way: when a managed subclass overrides a property, Java calls back into
 * the n_ method, which finds the managed instance and runs the virtual property. String and enum
 * arguments cross as JNI references that are created, handed over or released around each call.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Android.OS;
using Java.Interop;
namespace EU.Nets.Cynolia.ThreadIO
{
	// This class is generated from the Java class "eu.nets.cynolia.threadIO.GuiCommand"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/GuiCommand", DoNotGenerateAcw=true)]
	public class GuiCommand : global::EU.Nets.Cynolia.ThreadIO.Message.Message
	{
		/// <summary>
		/// Hands out the same JNI class handle that ThresholdClass returns, for code in this
		/// assembly that needs the raw Java class of this type.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// One member table serves the whole type. It resolves the Java class by its
		/// slash-separated JNI name and caches each method ID the first time its key is used, so
		/// later calls skip the lookup. Pairing the name with typeof(GuiCommand) records the
		/// declaring managed type, which is how a managed subclass is told apart from this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/GuiCommand", typeof (GuiCommand));

		/// <summary>
		/// Overriding JniPeerMembers makes the inherited Java.Lang.Object machinery use this type's
		/// member table instead of the base class's. Calls routed through the base class then
		/// resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report which Java class and managed type this wrapper
		/// binds. The base class compares them with an instance's actual type, which separates this
		/// binding from a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed half of the pair in _members. An instance whose GetType() differs from this
		/// is a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The runtime uses it
		/// when a Java instance surfaces in managed code, and transfer says whether this wrapper
		/// takes over the given reference or leaves it with the caller.
		/// </summary>
		protected GuiCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand']/constructor[@name='GuiCommand' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GuiCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so a handle here means one was already attached
			// during base construction, for example when Java created the object and activated
			// this managed peer. Creating a second Java object would leave the first one without
			// its peer.
			if (Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI descriptor of a constructor that takes no parameters and returns
			// nothing. It is the key for finding that constructor.
			const string __id = "()V";
		

			// StartCreateInstance picks the Java class from GetType(), so a managed subclass gets
			// an instance of its own Java counterpart rather than a plain GuiCommand. Null means
			// the constructor gets no arguments.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// TransferLocalRef gives the creation's local reference to this wrapper, which keeps a
			// long-lived reference of its own. A bare local reference would stop being valid once
			// the current native frame returns.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// FinishCreateInstance must come after SetHandle and use the same descriptor as the
			// start call, so that construction completes on the object this wrapper now holds.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand']/constructor[@name='GuiCommand' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.GuiCommand.enCommand']]"
		[global::Android.Runtime.Register (".ctor", "(Leu/nets/cynolia/threadIO/GuiCommand$enCommand;)V", "")]
		public unsafe GuiCommand (global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand enCmd) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the parameterless constructor. When a handle is already
			// attached, no Java object is created and enCmd is never passed to Java.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// stackalloc keeps the single argument on the stack for the duration of the call,
				// so nothing has to be freed afterwards. The array length must equal the parameter
				// count in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null enCmd goes to Java as a null reference (IntPtr.Zero). Otherwise the
				// handle of its wrapper is passed, so Java receives the enum constant object that
				// the wrapper refers to.
				__args [0] = new JniArgumentValue ((enCmd == null) ? IntPtr.Zero : ((global::Java.Lang.Object) enCmd).Handle);
				// The descriptor must match the Java constructor exactly, with '$' for the nested
				// enum. "(Leu/nets/cynolia/threadIO/GuiCommand$enCommand;)V" means one enCommand
				// argument and no return value. A mismatch fails at run time, not at compile time.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/threadIO/GuiCommand$enCommand;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Start and finish get the same descriptor and the same argument block. If they
				// disagree, construction targets a different constructor or fails at run time.
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/threadIO/GuiCommand$enCommand;)V", this, __args);
			} finally {
				// Only the raw handle of enCmd went into __args, and the garbage collector does
				// not see that handle. KeepAlive holds the wrapper, and the Java reference it
				// owns, until the Java constructor has returned.
				global::System.GC.KeepAlive (enCmd);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed direction of getAdminCode. Keeping it in a
		/// static field stops it from being collected while Java can still call through it.
		/// </summary>
		static Delegate cb_getAdminCode;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the getter's Register attribute, so the runtime can find
		/// it by name when a managed subclass overrides AdminCode. It builds the delegate on first
		/// request and returns the cached one afterwards. CreateDelegate wraps n_GetAdminCode so
		/// that a managed exception is reported to Java instead of unwinding through native frames.
		/// </summary>
		static Delegate GetGetAdminCodeHandler ()
		{
			if (cb_getAdminCode == null)
				cb_getAdminCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAdminCode);
			return cb_getAdminCode;
		}

		/// <summary>
		/// Java reaches this through the registered delegate. native__this is the Java object, and
		/// GetObject maps it back to its managed instance. DoNotTransfer is used because the JNI
		/// call owns that reference. Reading AdminCode runs the virtual property, so an override
		/// supplies the value.
		/// </summary>
		static int n_GetAdminCode (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AdminCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter counterpart of cb_getAdminCode, kept in a static field for the same reason.
		/// </summary>
		static Delegate cb_setAdminCode_I;
#pragma warning disable 0169
		static Delegate GetSetAdminCode_IHandler ()
		{
			if (cb_setAdminCode_I == null)
				cb_setAdminCode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAdminCode_I);
			return cb_setAdminCode_I;
		}

		/// <summary>
		/// The int arrives unchanged: Java int and C# int are both signed 32-bit, so there is no
		/// conversion or range check. For example, -1 from Java is stored as -1.
		/// </summary>
		static void n_SetAdminCode_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AdminCode = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Neither accessor keeps a managed copy: every read and write is a JNI call into the Java
		/// object, so a change made on the Java side shows on the next read. The property is
		/// virtual so that a subclass override is what Java reaches through n_GetAdminCode and
		/// n_SetAdminCode_I.
		/// </summary>
		public virtual unsafe int AdminCode {
			// The Java method name, its JNI descriptor and the handler method name must all match.
			// A mismatch surfaces at run time when the method or handler is looked up, not at
			// compile time.
			[Register ("getAdminCode", "()I", "GetGetAdminCodeHandler")]
			get {
				// The key has the form name, dot, descriptor. Here "()I" means no arguments and an
				// int result, and _members uses the whole string to find and cache the method ID.
				const string __id = "getAdminCode.()I";

				try {
					// For an instance of GuiCommand itself this is a normal virtual Java call. For
					// a managed subclass the Java method is called non-virtually, so an override
					// that reads base.AdminCode reaches Java instead of looping back into itself.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setAdminCode", "(I)V", "GetSetAdminCode_IHandler")]
			set {
				// "(I)V" means a single int argument and a void result, which is why one
				// JniArgumentValue is allocated below.
				const string __id = "setAdminCode.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The int is stored as a JNI int in the argument slot; nothing needs freeing
					// because no reference is involved.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getAmount1;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, static caching as the AdminCode handlers; each Java accessor has its own
		/// field and its own handler.
		/// </summary>
		static Delegate GetGetAmount1Handler ()
		{
			if (cb_getAmount1 == null)
				cb_getAmount1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAmount1);
			return cb_getAmount1;
		}

		static int n_GetAmount1 (IntPtr jnienv, IntPtr native__this)
		{
			// Reads the property through the managed instance, so a subclass's Amount1 override
			// answers Java's getAmount1 call.
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount1;
		}
#pragma warning restore 0169

		static Delegate cb_setAmount1_I;
#pragma warning disable 0169
		static Delegate GetSetAmount1_IHandler ()
		{
			if (cb_setAmount1_I == null)
				cb_setAmount1_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAmount1_I);
			return cb_setAmount1_I;
		}

		/// <summary>
		/// Java passes arguments by position, so amount1 is just a local name for the single int
		/// described by "(I)V".
		/// </summary>
		static void n_SetAmount1_I (IntPtr jnienv, IntPtr native__this, int amount1)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount1 = amount1;
		}
#pragma warning restore 0169

		/// <summary>
		/// Amount1, Amount2 and Amount3 are three separate int values, each with its own Java
		/// getter and setter, so writing one leaves the other two untouched.
		/// </summary>
		public virtual unsafe int Amount1 {
			[Register ("getAmount1", "()I", "GetGetAmount1Handler")]
			get {
				const string __id = "getAmount1.()I";

				try {
					// Every read is a new JNI call. Code that uses the value several times can
					// keep it in a local instead of crossing into Java each time.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setAmount1", "(I)V", "GetSetAmount1_IHandler")]
			set {
				const string __id = "setAmount1.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The setter passes the value through without clamping or checking it. For
					// example, -500 reaches Java's setAmount1 as -500.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getAmount2;
#pragma warning disable 0169
		static Delegate GetGetAmount2Handler ()
		{
			if (cb_getAmount2 == null)
				cb_getAmount2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAmount2);
			return cb_getAmount2;
		}

		static int n_GetAmount2 (IntPtr jnienv, IntPtr native__this)
		{
			// GetObject returns the managed peer registered for this Java object, which is the
			// wrapper itself when the object was created from managed code.
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount2;
		}
#pragma warning restore 0169

		static Delegate cb_setAmount2_I;
#pragma warning disable 0169
		static Delegate GetSetAmount2_IHandler ()
		{
			if (cb_setAmount2_I == null)
				cb_setAmount2_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAmount2_I);
			return cb_setAmount2_I;
		}

		static void n_SetAmount2_I (IntPtr jnienv, IntPtr native__this, int amount2)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount2 = amount2;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same int round trip as Amount1, keyed by getAmount2 and setAmount2.
		/// </summary>
		public virtual unsafe int Amount2 {
			[Register ("getAmount2", "()I", "GetGetAmount2Handler")]
			get {
				const string __id = "getAmount2.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setAmount2", "(I)V", "GetSetAmount2_IHandler")]
			set {
				const string __id = "setAmount2.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getAmount3;
#pragma warning disable 0169
		static Delegate GetGetAmount3Handler ()
		{
			if (cb_getAmount3 == null)
				cb_getAmount3 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAmount3);
			return cb_getAmount3;
		}

		static int n_GetAmount3 (IntPtr jnienv, IntPtr native__this)
		{
			// Same callback shape as n_GetAmount1, but it reads Amount3, so each Java accessor
			// lands on its own managed property.
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount3;
		}
#pragma warning restore 0169

		static Delegate cb_setAmount3_I;
#pragma warning disable 0169
		static Delegate GetSetAmount3_IHandler ()
		{
			if (cb_setAmount3_I == null)
				cb_setAmount3_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAmount3_I);
			return cb_setAmount3_I;
		}

		static void n_SetAmount3_I (IntPtr jnienv, IntPtr native__this, int amount3)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount3 = amount3;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same int round trip as Amount1, keyed by getAmount3 and setAmount3.
		/// </summary>
		public virtual unsafe int Amount3 {
			[Register ("getAmount3", "()I", "GetGetAmount3Handler")]
			get {
				const string __id = "getAmount3.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setAmount3", "(I)V", "GetSetAmount3_IHandler")]
			set {
				const string __id = "setAmount3.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getArticleDetails;
#pragma warning disable 0169
		static Delegate GetGetArticleDetailsHandler ()
		{
			if (cb_getArticleDetails == null)
				cb_getArticleDetails = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetArticleDetails);
			return cb_getArticleDetails;
		}

		static IntPtr n_GetArticleDetails (IntPtr jnienv, IntPtr native__this)
		{
			// A managed string goes back to Java as a new java.lang.String local reference made by
			// NewString. It is not deleted here because Java receives it as the return value.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ArticleDetails);
		}
#pragma warning restore 0169

		static Delegate cb_setArticleDetails_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetArticleDetails_Ljava_lang_String_Handler ()
		{
			if (cb_setArticleDetails_Ljava_lang_String_ == null)
				cb_setArticleDetails_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetArticleDetails_Ljava_lang_String_);
			return cb_setArticleDetails_Ljava_lang_String_;
		}

		/// <summary>
		/// native_articleDetails is a reference Java passed in. GetString with DoNotTransfer reads
		/// it into a managed string without deleting it, because the JNI caller owns it.
		/// </summary>
		static void n_SetArticleDetails_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_articleDetails)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string articleDetails = JNIEnv.GetString (native_articleDetails, JniHandleOwnership.DoNotTransfer);
			__this.ArticleDetails = articleDetails;
		}
#pragma warning restore 0169

		/// <summary>
		/// String properties copy text in each direction: the getter builds a new managed string
		/// from the Java String, and the setter builds a new Java String from the managed one.
		/// </summary>
		public virtual unsafe string ArticleDetails {
			[Register ("getArticleDetails", "()Ljava/lang/String;", "GetGetArticleDetailsHandler")]
			get {
				const string __id = "getArticleDetails.()Ljava/lang/String;";

				try {
					// InvokeVirtualObjectMethod returns a local reference. GetString with
					// TransferLocalRef converts it and deletes it, so repeated reads do not fill
					// the JNI local reference table.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setArticleDetails", "(Ljava/lang/String;)V", "GetSetArticleDetails_Ljava_lang_String_Handler")]
			set {
				const string __id = "setArticleDetails.(Ljava/lang/String;)V";

				// The Java string is created before the try block, so the finally clause only
				// deletes a reference that actually exists.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Local references are a limited per-thread resource. Freeing this one even
					// when the Java setter throws stops a long run of assignments from exhausting
					// the table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getAuthCode;
#pragma warning disable 0169
		static Delegate GetGetAuthCodeHandler ()
		{
			if (cb_getAuthCode == null)
				cb_getAuthCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuthCode);
			return cb_getAuthCode;
		}

		static IntPtr n_GetAuthCode (IntPtr jnienv, IntPtr native__this)
		{
			// Same string return path as n_GetArticleDetails: a new local Java String for the
			// caller.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AuthCode);
		}
#pragma warning restore 0169

		static Delegate cb_setAuthCode_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAuthCode_Ljava_lang_String_Handler ()
		{
			if (cb_setAuthCode_Ljava_lang_String_ == null)
				cb_setAuthCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAuthCode_Ljava_lang_String_);
			return cb_setAuthCode_Ljava_lang_String_;
		}

		static void n_SetAuthCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_authCode)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string authCode = JNIEnv.GetString (native_authCode, JniHandleOwnership.DoNotTransfer);
			__this.AuthCode = authCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// The key ends in "()Ljava/lang/String;", meaning no arguments and a Java String result.
		/// The object descriptor is wrapped in L and ;.
		/// </summary>
		public virtual unsafe string AuthCode {
			[Register ("getAuthCode", "()Ljava/lang/String;", "GetGetAuthCodeHandler")]
			get {
				const string __id = "getAuthCode.()Ljava/lang/String;";

				try {
					// The local reference from the call is consumed by GetString, so there is
					// nothing to release afterwards.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setAuthCode", "(Ljava/lang/String;)V", "GetSetAuthCode_Ljava_lang_String_Handler")]
			set {
				const string __id = "setAuthCode.(Ljava/lang/String;)V";

				// NewString is called once per assignment, so each set sends Java a fresh String
				// object.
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

		static Delegate cb_getBibAmount;
#pragma warning disable 0169
		static Delegate GetGetBibAmountHandler ()
		{
			if (cb_getBibAmount == null)
				cb_getBibAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetBibAmount);
			return cb_getBibAmount;
		}

		static int n_GetBibAmount (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BibAmount;
		}
#pragma warning restore 0169

		static Delegate cb_setBibAmount_I;
#pragma warning disable 0169
		static Delegate GetSetBibAmount_IHandler ()
		{
			if (cb_setBibAmount_I == null)
				cb_setBibAmount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetBibAmount_I);
			return cb_setBibAmount_I;
		}

		static void n_SetBibAmount_I (IntPtr jnienv, IntPtr native__this, int bibAmount)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BibAmount = bibAmount;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int value like the Amount properties; the Java object holds it and every access is a
		/// JNI call.
		/// </summary>
		public virtual unsafe int BibAmount {
			[Register ("getBibAmount", "()I", "GetGetBibAmountHandler")]
			get {
				const string __id = "getBibAmount.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setBibAmount", "(I)V", "GetSetBibAmount_IHandler")]
			set {
				const string __id = "setBibAmount.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getBibData;
#pragma warning disable 0169
		static Delegate GetGetBibDataHandler ()
		{
			if (cb_getBibData == null)
				cb_getBibData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBibData);
			return cb_getBibData;
		}

		static IntPtr n_GetBibData (IntPtr jnienv, IntPtr native__this)
		{
			// Wraps the managed BibData in a new Java String, so Java never holds a reference to
			// managed memory.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BibData);
		}
#pragma warning restore 0169

		static Delegate cb_setBibData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetBibData_Ljava_lang_String_Handler ()
		{
			if (cb_setBibData_Ljava_lang_String_ == null)
				cb_setBibData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBibData_Ljava_lang_String_);
			return cb_setBibData_Ljava_lang_String_;
		}

		static void n_SetBibData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bibData)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string bibData = JNIEnv.GetString (native_bibData, JniHandleOwnership.DoNotTransfer);
			__this.BibData = bibData;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same string handling as ArticleDetails, keyed by getBibData and setBibData.
		/// </summary>
		public virtual unsafe string BibData {
			[Register ("getBibData", "()Ljava/lang/String;", "GetGetBibDataHandler")]
			get {
				const string __id = "getBibData.()Ljava/lang/String;";

				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setBibData", "(Ljava/lang/String;)V", "GetSetBibData_Ljava_lang_String_Handler")]
			set {
				const string __id = "setBibData.(Ljava/lang/String;)V";

				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Released in finally so the local reference is freed even if setBibData
					// throws on the Java side.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getCmd;
#pragma warning disable 0169
		static Delegate GetGetCmdHandler ()
		{
			if (cb_getCmd == null)
				cb_getCmd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCmd);
			return cb_getCmd;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a new local reference to the enum wrapper's Java object,
		/// which stays valid for the caller even if the managed wrapper is later collected.
		/// </summary>
		static IntPtr n_GetCmd (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Cmd);
		}
#pragma warning restore 0169

		static Delegate cb_setCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_;
#pragma warning disable 0169
		static Delegate GetSetCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_Handler ()
		{
			if (cb_setCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_ == null)
				cb_setCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_);
			return cb_setCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_;
		}

		static void n_SetCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cmd)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The enum argument is wrapped as a managed EnCommand with DoNotTransfer, so ownership
			// of native_cmd stays with the JNI caller while the property setter runs.
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand cmd = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (native_cmd, JniHandleOwnership.DoNotTransfer);
			__this.Cmd = cmd;
		}
#pragma warning restore 0169

		/// <summary>
		/// Unlike the string properties, Cmd passes object references instead of copying text.
		/// Getting and setting work on the Java enum constant itself through its EnCommand wrapper.
		/// </summary>
		public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand Cmd {
			[Register ("getCmd", "()Leu/nets/cynolia/threadIO/GuiCommand$enCommand;", "GetGetCmdHandler")]
			get {
				// The descriptor names the nested enum with '$' between outer and inner class, as
				// Java's binary class names do.
				const string __id = "getCmd.()Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";

				try {
					// GetObject with TransferLocalRef takes over the local reference returned by
					// getCmd and yields the managed EnCommand wrapper for it.
					return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setCmd", "(Leu/nets/cynolia/threadIO/GuiCommand$enCommand;)V", "GetSetCmd_Leu_nets_cynolia_threadIO_GuiCommand_enCommand_Handler")]
			set {
				const string __id = "setCmd.(Leu/nets/cynolia/threadIO/GuiCommand$enCommand;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value goes to Java as a null reference; otherwise the wrapper's
					// handle is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// As in the enum constructor, only the raw handle went into __args, so
					// KeepAlive keeps value's wrapper alive until setCmd has returned.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate cb_getData;
#pragma warning disable 0169
		static Delegate GetGetDataHandler ()
		{
			if (cb_getData == null)
				cb_getData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetData);
			return cb_getData;
		}

		static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Data);
		}
#pragma warning restore 0169

		static Delegate cb_setData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetData_Ljava_lang_String_Handler ()
		{
			if (cb_setData_Ljava_lang_String_ == null)
				cb_setData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetData_Ljava_lang_String_);
			return cb_setData_Ljava_lang_String_;
		}

		static void n_SetData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			__this.Data = data;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same string round trip, keyed by getData and setData. Reads copy from Java each time and
		/// writes send a new Java String.
		/// </summary>
		public virtual unsafe string Data {
			[Register ("getData", "()Ljava/lang/String;", "GetGetDataHandler")]
			get {
				const string __id = "getData.()Ljava/lang/String;";

				try {
					// Each read returns a separate managed string; compare values with string
					// equality rather than by reference.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setData", "(Ljava/lang/String;)V", "GetSetData_Ljava_lang_String_Handler")]
			set {
				const string __id = "setData.(Ljava/lang/String;)V";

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

		static Delegate cb_getOperID;
#pragma warning disable 0169
		static Delegate GetGetOperIDHandler ()
		{
			if (cb_getOperID == null)
				cb_getOperID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOperID);
			return cb_getOperID;
		}

		static IntPtr n_GetOperID (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OperID);
		}
#pragma warning restore 0169

		static Delegate cb_setOperID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetOperID_Ljava_lang_String_Handler ()
		{
			if (cb_setOperID_Ljava_lang_String_ == null)
				cb_setOperID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOperID_Ljava_lang_String_);
			return cb_setOperID_Ljava_lang_String_;
		}

		static void n_SetOperID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_operID)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string operID = JNIEnv.GetString (native_operID, JniHandleOwnership.DoNotTransfer);
			__this.OperID = operID;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same string round trip, keyed by getOperID and setOperID.
		/// </summary>
		public virtual unsafe string OperID {
			[Register ("getOperID", "()Ljava/lang/String;", "GetGetOperIDHandler")]
			get {
				const string __id = "getOperID.()Ljava/lang/String;";

				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setOperID", "(Ljava/lang/String;)V", "GetSetOperID_Ljava_lang_String_Handler")]
			set {
				const string __id = "setOperID.(Ljava/lang/String;)V";

				// The local reference made here exists only for this one call and is deleted in
				// the finally clause below.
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

		static Delegate cb_getOptionalData;
#pragma warning disable 0169
		static Delegate GetGetOptionalDataHandler ()
		{
			if (cb_getOptionalData == null)
				cb_getOptionalData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOptionalData);
			return cb_getOptionalData;
		}

		static IntPtr n_GetOptionalData (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OptionalData);
		}
#pragma warning restore 0169

		static Delegate cb_setOptionalData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetOptionalData_Ljava_lang_String_Handler ()
		{
			if (cb_setOptionalData_Ljava_lang_String_ == null)
				cb_setOptionalData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOptionalData_Ljava_lang_String_);
			return cb_setOptionalData_Ljava_lang_String_;
		}

		/// <summary>
		/// The parameter is named native_value here, but this static callback is separate from the
		/// OptionalData setter and its own native_value local.
		/// </summary>
		static void n_SetOptionalData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.OptionalData = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same string round trip, keyed by getOptionalData and setOptionalData.
		/// </summary>
		public virtual unsafe string OptionalData {
			[Register ("getOptionalData", "()Ljava/lang/String;", "GetGetOptionalDataHandler")]
			get {
				const string __id = "getOptionalData.()Ljava/lang/String;";

				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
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
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getPaymentConditionCode;
#pragma warning disable 0169
		static Delegate GetGetPaymentConditionCodeHandler ()
		{
			if (cb_getPaymentConditionCode == null)
				cb_getPaymentConditionCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPaymentConditionCode);
			return cb_getPaymentConditionCode;
		}

		static IntPtr n_GetPaymentConditionCode (IntPtr jnienv, IntPtr native__this)
		{
			// Same callback path: map the Java object to its managed instance, read the property,
			// and return a new Java String.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PaymentConditionCode);
		}
#pragma warning restore 0169

		static Delegate cb_setPaymentConditionCode_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPaymentConditionCode_Ljava_lang_String_Handler ()
		{
			if (cb_setPaymentConditionCode_Ljava_lang_String_ == null)
				cb_setPaymentConditionCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPaymentConditionCode_Ljava_lang_String_);
			return cb_setPaymentConditionCode_Ljava_lang_String_;
		}

		static void n_SetPaymentConditionCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paymentConditionCode)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string paymentConditionCode = JNIEnv.GetString (native_paymentConditionCode, JniHandleOwnership.DoNotTransfer);
			__this.PaymentConditionCode = paymentConditionCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same string round trip, keyed by getPaymentConditionCode and setPaymentConditionCode.
		/// </summary>
		public virtual unsafe string PaymentConditionCode {
			[Register ("getPaymentConditionCode", "()Ljava/lang/String;", "GetGetPaymentConditionCodeHandler")]
			get {
				const string __id = "getPaymentConditionCode.()Ljava/lang/String;";

				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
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
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getTrackData;
#pragma warning disable 0169
		static Delegate GetGetTrackDataHandler ()
		{
			if (cb_getTrackData == null)
				cb_getTrackData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTrackData);
			return cb_getTrackData;
		}

		static IntPtr n_GetTrackData (IntPtr jnienv, IntPtr native__this)
		{
			// Wraps the managed TrackData in a new Java String for the caller.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).TrackData);
		}
#pragma warning restore 0169

		static Delegate cb_setTrackData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTrackData_Ljava_lang_String_Handler ()
		{
			if (cb_setTrackData_Ljava_lang_String_ == null)
				cb_setTrackData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTrackData_Ljava_lang_String_);
			return cb_setTrackData_Ljava_lang_String_;
		}

		static void n_SetTrackData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_trackData)
		{
			global::EU.Nets.Cynolia.ThreadIO.GuiCommand __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string trackData = JNIEnv.GetString (native_trackData, JniHandleOwnership.DoNotTransfer);
			__this.TrackData = trackData;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same string round trip, keyed by getTrackData and setTrackData.
		/// </summary>
		public virtual unsafe string TrackData {
			[Register ("getTrackData", "()Ljava/lang/String;", "GetGetTrackDataHandler")]
			get {
				const string __id = "getTrackData.()Ljava/lang/String;";

				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setTrackData", "(Ljava/lang/String;)V", "GetSetTrackData_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTrackData.(Ljava/lang/String;)V";

				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleted on every path, including when setTrackData throws, so the local
					// reference table does not grow.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getTrackType;
#pragma warning disable 0169
		static Delegate GetGetTrackTypeHandler ()
		{
			if (cb_getTrackType == null)
				cb_getTrackType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_B) n_GetTrackType);
			return cb_getTrackType;
		}

		/// <summary>
		/// Java byte is signed 8-bit, so it maps to sbyte with a range of -128 to 127; no
		/// conversion is done in either direction.
		/// </summary>
		static sbyte n_GetTrackType (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).TrackType;
		}
#pragma warning restore 0169

		static Delegate cb_setTrackType_B;
#pragma warning disable 0169
		static Delegate GetSetTrackType_BHandler ()
		{
			if (cb_setTrackType_B == null)
				cb_setTrackType_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_V) n_SetTrackType_B);
			return cb_setTrackType_B;
		}

		static void n_SetTrackType_B (IntPtr jnienv, IntPtr native__this, sbyte trackType)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).TrackType = trackType;
		}
#pragma warning restore 0169

		/// <summary>
		/// A value held as an unsigned byte must be cast before assignment. For example, a byte
		/// variable holding 200 becomes (sbyte)-56 under the default unchecked conversion, and Java
		/// stores -56.
		/// </summary>
		public virtual unsafe sbyte TrackType {
			[Register ("getTrackType", "()B", "GetGetTrackTypeHandler")]
			get {
				const string __id = "getTrackType.()B";

				try {
					// The "B" in the descriptor selects the byte-returning JNI call, so the method
					// used here must match it.
					return _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
				} finally {
				}
			}
			[Register ("setTrackType", "(B)V", "GetSetTrackType_BHandler")]
			set {
				const string __id = "setTrackType.(B)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The JniArgumentValue overload for sbyte stores the value as a JNI byte,
					// matching the "(B)V" descriptor.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getType1;
#pragma warning disable 0169
		static Delegate GetGetType1Handler ()
		{
			if (cb_getType1 == null)
				cb_getType1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType1);
			return cb_getType1;
		}

		static int n_GetType1 (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Type1;
		}
#pragma warning restore 0169

		static Delegate cb_setType1_I;
#pragma warning disable 0169
		static Delegate GetSetType1_IHandler ()
		{
			if (cb_setType1_I == null)
				cb_setType1_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetType1_I);
			return cb_setType1_I;
		}

		static void n_SetType1_I (IntPtr jnienv, IntPtr native__this, int type1)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Type1 = type1;
		}
#pragma warning restore 0169

		/// <summary>
		/// Type1, Type2 and Type3 are independent int values in the Java object, each reached
		/// through its own getter and setter.
		/// </summary>
		public virtual unsafe int Type1 {
			[Register ("getType1", "()I", "GetGetType1Handler")]
			get {
				const string __id = "getType1.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setType1", "(I)V", "GetSetType1_IHandler")]
			set {
				const string __id = "setType1.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getType2;
#pragma warning disable 0169
		static Delegate GetGetType2Handler ()
		{
			if (cb_getType2 == null)
				cb_getType2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType2);
			return cb_getType2;
		}

		static int n_GetType2 (IntPtr jnienv, IntPtr native__this)
		{
			// Reads Type2 through the managed instance, so a subclass override answers Java's
			// getType2 call.
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Type2;
		}
#pragma warning restore 0169

		static Delegate cb_setType2_I;
#pragma warning disable 0169
		static Delegate GetSetType2_IHandler ()
		{
			if (cb_setType2_I == null)
				cb_setType2_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetType2_I);
			return cb_setType2_I;
		}

		static void n_SetType2_I (IntPtr jnienv, IntPtr native__this, int type2)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Type2 = type2;
		}
#pragma warning restore 0169

		public virtual unsafe int Type2 {
			[Register ("getType2", "()I", "GetGetType2Handler")]
			get {
				const string __id = "getType2.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setType2", "(I)V", "GetSetType2_IHandler")]
			set {
				const string __id = "setType2.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getType3;
#pragma warning disable 0169
		static Delegate GetGetType3Handler ()
		{
			if (cb_getType3 == null)
				cb_getType3 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType3);
			return cb_getType3;
		}

		static int n_GetType3 (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Type3;
		}
#pragma warning restore 0169

		static Delegate cb_setType3_I;
#pragma warning disable 0169
		static Delegate GetSetType3_IHandler ()
		{
			if (cb_setType3_I == null)
				cb_setType3_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetType3_I);
			return cb_setType3_I;
		}

		static void n_SetType3_I (IntPtr jnienv, IntPtr native__this, int type3)
		{
			global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.GuiCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Type3 = type3;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same int round trip as Type1, keyed by getType3 and setType3.
		/// </summary>
		public virtual unsafe int Type3 {
			[Register ("getType3", "()I", "GetGetType3Handler")]
			get {
				const string __id = "getType3.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setType3", "(I)V", "GetSetType3_IHandler")]
			set {
				const string __id = "setType3.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}
		
		// This class is generated from the Java class "eu.nets.cynolia.threadIO.GuiCommand.enCommand"
		[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/GuiCommand$enCommand", DoNotGenerateAcw=true)]
		public sealed class EnCommand : global::Java.Lang.Enum
		{
			/// <summary>
			/// Returns the enum's JNI class handle from its own member table, which is separate
			/// from the outer class's table.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The nested Java type is written with '$':
			/// "eu/nets/cynolia/threadIO/GuiCommand$enCommand". Writing it with '.' would fail the
			/// class lookup.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/GuiCommand$enCommand", typeof (EnCommand));

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_ADMINISTRATION']"
			[Register ("GUICMD_ADMINISTRATION")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdAdministration {
				// Each read fetches the static field from Java again instead of caching it. The
				// key gives the Java constant name and the field's descriptor type.
				get {
					const string __id = "GUICMD_ADMINISTRATION.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					// GetObjectValue returns a local reference to the constant. Handing it over
					// with TransferLocalRef lets GetObject take ownership of it.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_BIB_ADMINISTRATION']"
			[Register ("GUICMD_BIB_ADMINISTRATION")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdBibAdministration {
				get {
					const string __id = "GUICMD_BIB_ADMINISTRATION.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_BIB_TRANSACTION']"
			[Register ("GUICMD_BIB_TRANSACTION")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdBibTransaction {
				get {
					const string __id = "GUICMD_BIB_TRANSACTION.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_CLOSE']"
			[Register ("GUICMD_CLOSE")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdClose {
				get {
					// The keys use the Java constant names in upper case with underscores, not the
					// C# property names, so "GUICMD_CLOSE" here corresponds to GuicmdClose.
					const string __id = "GUICMD_CLOSE.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_INJECTED_ADMIN_CANCEL']"
			[Register ("GUICMD_INJECTED_ADMIN_CANCEL")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdInjectedAdminCancel {
				get {
					const string __id = "GUICMD_INJECTED_ADMIN_CANCEL.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_INTERNAL_RESEND']"
			[Register ("GUICMD_INTERNAL_RESEND")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdInternalResend {
				get {
					const string __id = "GUICMD_INTERNAL_RESEND.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_INVALID']"
			[Register ("GUICMD_INVALID")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdInvalid {
				get {
					// Same static-field read as the other constants.
					const string __id = "GUICMD_INVALID.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_OPEN']"
			[Register ("GUICMD_OPEN")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdOpen {
				get {
					const string __id = "GUICMD_OPEN.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_OPEN_REQUEST']"
			[Register ("GUICMD_OPEN_REQUEST")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdOpenRequest {
				get {
					const string __id = "GUICMD_OPEN_REQUEST.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_SENDDATA']"
			[Register ("GUICMD_SENDDATA")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdSenddata {
				get {
					const string __id = "GUICMD_SENDDATA.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_TRANSACTION']"
			[Register ("GUICMD_TRANSACTION")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdTransaction {
				get {
					const string __id = "GUICMD_TRANSACTION.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/field[@name='GUICMD_TRANSFER_CARDDATA']"
			[Register ("GUICMD_TRANSFER_CARDDATA")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand GuicmdTransferCarddata {
				get {
					// This is the last constant property. Constants added to the Java enum are not
					// exposed here but are still returned by Values.
					const string __id = "GUICMD_TRANSFER_CARDDATA.Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// These three overrides mirror the outer class's but point at the enum's own member
			/// table, so base-class calls resolve against the enum class. The class is sealed and
			/// has no handler delegates, because no managed subclass can override anything for Java
			/// to call back into.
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
			/// There is no public constructor: EnCommand instances are only obtained from the
			/// constant properties, ValueOf, Values or Cmd. This one wraps a reference the runtime
			/// hands over.
			/// </summary>
			internal EnCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/threadIO/GuiCommand$enCommand;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand ValueOf (string name)
			{
				// The name is matched exactly against the Java constant names. For example,
				// "GUICMD_OPEN" finds a constant but "GuicmdOpen" does not, and under Java's enum
				// contract an unknown name throws IllegalArgumentException.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call keyed by name and descriptor. The descriptor takes a String and
					// returns the nested enum type.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Leu/nets/cynolia/threadIO/GuiCommand$enCommand;", __args);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Released in finally so the name's Java String is freed whether valueOf
					// returns or throws.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommand.enCommand']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Leu/nets/cynolia/threadIO/GuiCommand$enCommand;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand[] Values ()
			{
				// Java's values() returns a new array of all constants in declaration order on
				// each call, so the managed result can be changed without affecting later calls.
				const string __id = "values.()[Leu/nets/cynolia/threadIO/GuiCommand$enCommand;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray turns each element into an EnCommand wrapper, and TransferLocalRef
				// releases the Java array's local reference once the managed array is built.
				return (global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.ThreadIO.GuiCommand.EnCommand));
			}
		}
	}
}
