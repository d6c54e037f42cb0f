/*
 * Wraps a Java CynoliaCtrl object so managed code can read and change its settings, run its
 * operations and reach some of its fields, and so Java can reach managed overrides in subclasses.
 * Each managed call fills a small JNI argument buffer, finds the Java method or field through the
 * static _members cache by a "name.signature" key, and converts the result: ints and bools pass by
 * value, strings and byte arrays are copied across, and objects come back as peer wrappers. Calls
 * from Java go the other way, through the GetXHandler methods named in the Register attributes,
 * which create and cache a delegate for a static n_ method; that method finds the managed peer and
 * calls the virtual member. The public constructor must run first, because it creates the Java
 * object and sets the Handle every other member uses. The field-backed properties at the end
 * bypass Java methods and read or write Java fields directly.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 0108
#nullable enable

namespace EU.Nets.Cynolia.Client {
	/// <summary>
	/// The Java class eu/nets/cynolia/client/CynoliaCtrl already exists, so no extra Java wrapper class
	/// is emitted for this type. A managed subclass still gets its own Java class, and through it
	/// Java calls reach the managed overrides.
	/// </summary>
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/CynoliaCtrl", DoNotGenerateAcw=true)]
	public class CynoliaCtrl : global::Java.Lang.Object {
		/// <summary>
		/// Keyed by the Java class name, this cache turns the "name.signature" strings in the __id
		/// constants into JNI method and field IDs on first use and keeps them. Because it is
		/// static, every instance shares one set of lookups, and each key must match the Java
		/// declaration exactly or the lookup fails when the member is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/CynoliaCtrl", typeof (CynoliaCtrl));

		/// <summary>
		/// This is the JNI class reference for eu/nets/cynolia/client/CynoliaCtrl. It is declared new
		/// because Java.Lang.Object has its own class_ref, and code that needs this class's
		/// reference must get this one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle is read from _members, the same cache every other member uses;
				// _members owns that reference, so a caller must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Java.Interop base code reads this property to find the type's method and field cache.
		/// Returning the shared static _members makes every instance reuse the same resolved IDs.
		/// The attributes only hide the member from debugger and editor listings.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tells Java.Lang.Object which Java class this binding level stands for. Base-class logic
		/// compares it with the runtime type to tell a plain CynoliaCtrl from a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed half of the same threshold pair: the type that owns _members. For a managed
		/// subclass the runtime type differs from it, and that difference is how a subclass
		/// instance is recognised.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java CynoliaCtrl that already exists. The
		/// transfer argument says whether this peer takes over the given reference or must make its
		/// own.
		/// </summary>
		protected CynoliaCtrl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java CynoliaCtrl tied to the given Android context; the descriptor
		/// "(Landroid/content/Context;)V" selects the Java constructor that takes one Context and
		/// returns nothing. The base call passes IntPtr.Zero, so the peer starts without a handle
		/// and the body below sets one.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe CynoliaCtrl (global::Android.Content.Context? applicationContext)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The same key is used for both steps below, so allocation and the constructor call
			// name the same Java constructor.
			const string __id = "(Landroid/content/Context;)V";

			// A nonzero Handle means the runtime bound this peer to a Java object before the
			// constructor body ran, which happens when Java code creates an instance of a managed
			// subclass. Returning early keeps that object rather than allocating a second one that
			// would have no managed partner.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The try exists so the finally can keep the context wrapper alive until the Java
			// constructor has returned, even if either step throws.
			try {
				// stackalloc puts the one-slot argument buffer on the stack, so nothing needs
				// freeing; the buffer only lives for this call, so both Java calls must happen
				// inside this method.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as IntPtr.Zero. A non-null context must derive from
				// Java.Lang.Object, because the cast reads its Handle; only that handle crosses to
				// Java, not a copy of the object.
				__args [0] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				// The runtime type is used here, not typeof(CynoliaCtrl). A managed subclass
				// therefore gets an instance of its own Java class, so Java-side virtual calls can
				// reach its overrides. StartCreateInstance only allocates the Java object; the
				// Java constructor has not run yet.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// SetHandle must run before FinishCreateInstance, which needs this peer's handle
				// to run the Java constructor on the new object. TransferLocalRef hands the local
				// reference from StartCreateInstance to the peer, which keeps its own reference
				// and releases the local one.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same argument buffer; if Java throws, the
				// exception reaches the caller after the finally block has run.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Without this, the context wrapper could be collected right after its handle was
				// read, and its finalizer could release the reference while the Java constructor
				// was still using it.
				global::System.GC.KeepAlive (applicationContext);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Holds the delegate Java uses to call getAlwaysUseTotalAmountInExtendedLM on a managed
		/// subclass. It stays null until the runtime first asks the handler below for it.
		/// </summary>
		static Delegate? cb_getAlwaysUseTotalAmountInExtendedLM;
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name in the getter's Register attribute when it
		/// registers native methods for a managed subclass's Java class.
		/// JNINativeWrapper.CreateDelegate wraps n_GetAlwaysUseTotalAmountInExtendedLM with the
		/// runtime's exception handling, so a managed exception thrown during a call from Java is
		/// reported back to Java instead of crossing the native frame.
		/// </summary>
		static Delegate GetGetAlwaysUseTotalAmountInExtendedLMHandler ()
		{
			// Two threads can both see null and each build a delegate. That does no harm, because
			// both delegates wrap the same static method and the last assignment wins.
			if (cb_getAlwaysUseTotalAmountInExtendedLM is null)
				cb_getAlwaysUseTotalAmountInExtendedLM = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAlwaysUseTotalAmountInExtendedLM);
			return cb_getAlwaysUseTotalAmountInExtendedLM;
		}

		/// <summary>
		/// The _JniMarshal_PP_I shape means two pointers in (the JNIEnv and the Java this) and an
		/// int out. Reading the virtual property here, not calling Java, is what lets a managed
		/// override supply the value Java sees.
		/// </summary>
		static int n_GetAlwaysUseTotalAmountInExtendedLM (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the this reference belongs to the current JNI call and Java
			// releases it. The ! only tells the nullability checker that a live peer is expected;
			// it adds no check at run time.
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AlwaysUseTotalAmountInExtendedLM;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the setter direction, filled the same way. The _I suffix keeps it
		/// apart from other overloads with the same Java name.
		/// </summary>
		static Delegate? cb_setAlwaysUseTotalAmountInExtendedLM_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetAlwaysUseTotalAmountInExtendedLM_IHandler ()
		{
			if (cb_setAlwaysUseTotalAmountInExtendedLM_I is null)
				cb_setAlwaysUseTotalAmountInExtendedLM_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAlwaysUseTotalAmountInExtendedLM_I);
			return cb_setAlwaysUseTotalAmountInExtendedLM_I;
		}

		/// <summary>
		/// Java's int arrives unchanged, since jint and int are both 32 bits, and goes straight to
		/// the virtual setter so that a managed override sees it.
		/// </summary>
		static void n_SetAlwaysUseTotalAmountInExtendedLM_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.AlwaysUseTotalAmountInExtendedLM = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Nothing is stored in managed memory: each get or set is one JNI call, so two reads can
		/// differ if Java changes the value in between.
		/// </summary>
		public virtual unsafe int AlwaysUseTotalAmountInExtendedLM {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getAlwaysUseTotalAmountInExtendedLM' and count(parameter)=0]"
			[Register ("getAlwaysUseTotalAmountInExtendedLM", "()I", "GetGetAlwaysUseTotalAmountInExtendedLMHandler")]
			get {
				// _members turns this key into a method ID on the first call and reuses that ID
				// for every later call on any instance.
				const string __id = "getAlwaysUseTotalAmountInExtendedLM.()I";
		
				// InvokeVirtual makes a true virtual Java call only when the runtime type is
				// exactly CynoliaCtrl. For a managed subclass it calls the CynoliaCtrl Java
				// implementation non-virtually. Because of that, a managed override that calls
				// base reaches the Java code instead of looping back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setAlwaysUseTotalAmountInExtendedLM' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setAlwaysUseTotalAmountInExtendedLM", "(I)V", "GetSetAlwaysUseTotalAmountInExtendedLM_IHandler")]
			set {
				// "(I)V" means one int argument and no result, which is why the setter uses
				// InvokeVirtualVoidMethod with a one-slot buffer.
				const string __id = "setAlwaysUseTotalAmountInExtendedLM.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is copied into the slot by value, so unlike the string setters further
				// down there is no reference to release afterwards.
				__args [0] = new JniArgumentValue (value);
		
				// The same virtual-or-nonvirtual rule as the getter applies, so a subclass setter
				// that calls base ends up in the Java implementation.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The same lazy delegate cache, for Java calls to getAutoGetCustomerInfo on a managed
		/// subclass.
		/// </summary>
		static Delegate? cb_getAutoGetCustomerInfo;
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate and creates it on the first request. The getter's Register
		/// attribute names this method, so renaming it would break registration for subclasses.
		/// </summary>
		static Delegate GetGetAutoGetCustomerInfoHandler ()
		{
			if (cb_getAutoGetCustomerInfo is null)
				cb_getAutoGetCustomerInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAutoGetCustomerInfo);
			return cb_getAutoGetCustomerInfo;
		}

		/// <summary>
		/// Called from Java with the raw JNIEnv and this. It returns the managed property value, so
		/// a subclass override decides what Java gets.
		/// </summary>
		static int n_GetAutoGetCustomerInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AutoGetCustomerInfo;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setAutoGetCustomerInfo(int); it starts null like the getter's.
		/// </summary>
		static Delegate? cb_setAutoGetCustomerInfo_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetAutoGetCustomerInfo_IHandler ()
		{
			if (cb_setAutoGetCustomerInfo_I is null)
				cb_setAutoGetCustomerInfo_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAutoGetCustomerInfo_I);
			return cb_setAutoGetCustomerInfo_I;
		}

		/// <summary>
		/// Passes Java's int to the virtual setter. If a subclass override calls base, the base
		/// setter forwards to the Java implementation rather than back into the override.
		/// </summary>
		static void n_SetAutoGetCustomerInfo_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.AutoGetCustomerInfo = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Another int setting backed by a Java getter and setter. The managed side checks nothing
		/// and caches nothing.
		/// </summary>
		public virtual unsafe int AutoGetCustomerInfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getAutoGetCustomerInfo' and count(parameter)=0]"
			[Register ("getAutoGetCustomerInfo", "()I", "GetGetAutoGetCustomerInfoHandler")]
			get {
				const string __id = "getAutoGetCustomerInfo.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setAutoGetCustomerInfo' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setAutoGetCustomerInfo", "(I)V", "GetSetAutoGetCustomerInfo_IHandler")]
			set {
				const string __id = "setAutoGetCustomerInfo.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int in one stack slot; no reference is created, so no finally block is
				// needed.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java-side calls to getBaudRate on a managed subclass; it stays null
		/// until the handler below runs.
		/// </summary>
		static Delegate? cb_getBaudRate;
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request and then keeps returning the same one from the
		/// static field for the rest of the process.
		/// </summary>
		static Delegate GetGetBaudRateHandler ()
		{
			if (cb_getBaudRate is null)
				cb_getBaudRate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetBaudRate);
			return cb_getBaudRate;
		}

		/// <summary>
		/// Turns the Java this into its managed peer and returns BaudRate through virtual dispatch.
		/// </summary>
		static int n_GetBaudRate (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.BaudRate;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the delegate behind setBaudRate(int).
		/// </summary>
		static Delegate? cb_setBaudRate_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetBaudRate_IHandler ()
		{
			if (cb_setBaudRate_I is null)
				cb_setBaudRate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetBaudRate_I);
			return cb_setBaudRate_I;
		}

		/// <summary>
		/// Forwards the int from Java into the virtual BaudRate setter unchanged.
		/// </summary>
		static void n_SetBaudRate_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BaudRate = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// BaudRate is passed as a plain int in both directions; the managed side checks no range,
		/// so any int, 0 or negative included, reaches Java exactly as given.
		/// </summary>
		public virtual unsafe int BaudRate {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getBaudRate' and count(parameter)=0]"
			[Register ("getBaudRate", "()I", "GetGetBaudRateHandler")]
			get {
				const string __id = "getBaudRate.()I";
		
				// The jint result comes back directly, so no reference is created or released on
				// this path.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setBaudRate' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setBaudRate", "(I)V", "GetSetBaudRate_IHandler")]
			set {
				const string __id = "setBaudRate.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// No range check is made before the call; validation, if any, happens in Java.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getCynoliaCtrlMsgListener. The _JniMarshal_PP_L shape
		/// returns an object reference instead of a value.
		/// </summary>
		static Delegate? cb_getCynoliaCtrlMsgListener;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetCynoliaCtrlMsgListenerHandler ()
		{
			if (cb_getCynoliaCtrlMsgListener is null)
				cb_getCynoliaCtrlMsgListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCynoliaCtrlMsgListener);
			return cb_getCynoliaCtrlMsgListener;
		}

		/// <summary>
		/// Returns an IntPtr rather than an object, because Java needs a JNI reference.
		/// </summary>
		static IntPtr n_GetCynoliaCtrlMsgListener (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle makes a new local reference to the listener's Java object; Java
			// takes it over when this native method returns, so it must not be deleted here.
			return JNIEnv.ToLocalJniHandle (__this.CynoliaCtrlMsgListener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache; the long suffix spells out the Java parameter type so that it
		/// stays distinct from any overload with the same name.
		/// </summary>
		static Delegate? cb_setCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_Handler ()
		{
			if (cb_setCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_ is null)
				cb_setCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_);
			return cb_setCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_;
		}

		/// <summary>
		/// Both the this reference and the listener reference belong to the JNI call, so neither is
		/// taken over.
		/// </summary>
		static void n_SetCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The listener variable is declared nullable, and the setter receives whatever this
			// lookup yields. The lookup returns the registered managed peer if one exists, or a
			// new wrapper otherwise.
			global::EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener? listener = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.CynoliaCtrlMsgListener = listener;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, so outside code cannot replace the Java listener through this wrapper; only
		/// this type and its subclasses can.
		/// </summary>
		protected virtual unsafe global::EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener? CynoliaCtrlMsgListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getCynoliaCtrlMsgListener' and count(parameter)=0]"
			[Register ("getCynoliaCtrlMsgListener", "()Leu/nets/cynolia/client/CynoliaCtrlMsgListener;", "GetGetCynoliaCtrlMsgListenerHandler")]
			get {
				const string __id = "getCynoliaCtrlMsgListener.()Leu/nets/cynolia/client/CynoliaCtrlMsgListener;";
		
				// InvokeVirtualObjectMethod returns a local reference that belongs to this call.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetObject take over that local reference, so it is
				// released here instead of staying in the thread's limited local reference table.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setCynoliaCtrlMsgListener' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.CynoliaCtrlMsgListener']]"
			[Register ("setCynoliaCtrlMsgListener", "(Leu/nets/cynolia/client/CynoliaCtrlMsgListener;)V", "GetSetCynoliaCtrlMsgListener_Leu_nets_cynolia_client_CynoliaCtrlMsgListener_Handler")]
			set {
				const string __id = "setCynoliaCtrlMsgListener.(Leu/nets/cynolia/client/CynoliaCtrlMsgListener;)V";
				// The try/finally is only there for KeepAlive. No local reference needs deleting,
				// because the argument uses the wrapper's own reference.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// JniArgumentValue reads the listener's peer reference; no new reference is
					// created for the call.
					__args [0] = new JniArgumentValue (value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the listener wrapper reachable until Java has returned, so its
					// finalizer cannot release the reference while Java is still using it.
					GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getCardInfoAll; the Z in _JniMarshal_PP_Z marks a
		/// boolean result.
		/// </summary>
		static Delegate? cb_getCardInfoAll;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetCardInfoAllHandler ()
		{
			if (cb_getCardInfoAll is null)
				cb_getCardInfoAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetCardInfoAll);
			return cb_getCardInfoAll;
		}

		/// <summary>
		/// Returns a managed bool, which the marshal delegate type turns into a jboolean for Java.
		/// </summary>
		static bool n_GetCardInfoAll (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CardInfoAll;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The _Z suffix keeps this boolean setter's cache apart from cb_setCardInfoAll_I further
		/// down, which serves the int overload with the same Java name.
		/// </summary>
		static Delegate? cb_setCardInfoAll_Z;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetCardInfoAll_ZHandler ()
		{
			if (cb_setCardInfoAll_Z is null)
				cb_setCardInfoAll_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCardInfoAll_Z);
			return cb_setCardInfoAll_Z;
		}

		/// <summary>
		/// The boolean arrives already converted from jboolean by the _JniMarshal_PPZ_V delegate
		/// type.
		/// </summary>
		static void n_SetCardInfoAll_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CardInfoAll = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// This setter calls setCardInfoAll(boolean). Java also has setCardInfoAll(int), bound as
		/// the separate SetCardInfoAll method, and CardInfoAllAsInt reads through its own int
		/// getter. The signatures "(Z)V" and "(I)V" keep the two setters apart.
		/// </summary>
		public virtual unsafe bool CardInfoAll {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getCardInfoAll' and count(parameter)=0]"
			[Register ("getCardInfoAll", "()Z", "GetGetCardInfoAllHandler")]
			get {
				const string __id = "getCardInfoAll.()Z";
		
				// InvokeVirtualBooleanMethod converts the jboolean result to a managed bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setCardInfoAll' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setCardInfoAll", "(Z)V", "GetSetCardInfoAll_ZHandler")]
			set {
				const string __id = "setCardInfoAll.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes into the slot as a jboolean value; no reference is involved.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for getCardInfoAllAsInt. There is no matching setter cache, because this
		/// member is read-only.
		/// </summary>
		static Delegate? cb_getCardInfoAllAsInt;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetCardInfoAllAsIntHandler ()
		{
			if (cb_getCardInfoAllAsInt is null)
				cb_getCardInfoAllAsInt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCardInfoAllAsInt);
			return cb_getCardInfoAllAsInt;
		}

		/// <summary>
		/// Returns the managed property, so a subclass override answers Java's call.
		/// </summary>
		static int n_GetCardInfoAllAsInt (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CardInfoAllAsInt;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only: no setter is bound to this Java getter, so the property has only a get
		/// accessor.
		/// </summary>
		public virtual unsafe int CardInfoAllAsInt {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getCardInfoAllAsInt' and count(parameter)=0]"
			[Register ("getCardInfoAllAsInt", "()I", "GetGetCardInfoAllAsIntHandler")]
			get {
				const string __id = "getCardInfoAllAsInt.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy cache of the delegate for Java calls to getComPort.
		/// </summary>
		static Delegate? cb_getComPort;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetComPortHandler ()
		{
			if (cb_getComPort is null)
				cb_getComPort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetComPort);
			return cb_getComPort;
		}

		/// <summary>
		/// Java-side entry for getComPort; it returns the value of the managed property, which a
		/// subclass may override.
		/// </summary>
		static int n_GetComPort (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ComPort;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setComPort(int).
		/// </summary>
		static Delegate? cb_setComPort_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetComPort_IHandler ()
		{
			if (cb_setComPort_I is null)
				cb_setComPort_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetComPort_I);
			return cb_setComPort_I;
		}

		/// <summary>
		/// Hands Java's int to ComPort's virtual setter.
		/// </summary>
		static void n_SetComPort_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ComPort = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int passed through unchecked in both directions; the managed side does not validate
		/// the port number.
		/// </summary>
		public virtual unsafe int ComPort {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getComPort' and count(parameter)=0]"
			[Register ("getComPort", "()I", "GetGetComPortHandler")]
			get {
				const string __id = "getComPort.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setComPort' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setComPort", "(I)V", "GetSetComPort_IHandler")]
			set {
				const string __id = "setComPort.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The value is copied into the stack slot, so the call keeps no link to the
				// caller's variable.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getCutterSupport on a managed subclass.
		/// </summary>
		static Delegate? cb_getCutterSupport;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetCutterSupportHandler ()
		{
			if (cb_getCutterSupport is null)
				cb_getCutterSupport = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCutterSupport);
			return cb_getCutterSupport;
		}

		/// <summary>
		/// Returns CutterSupport through virtual dispatch, so an override's value is what Java
		/// receives.
		/// </summary>
		static int n_GetCutterSupport (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CutterSupport;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setCutterSupport(int).
		/// </summary>
		static Delegate? cb_setCutterSupport_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetCutterSupport_IHandler ()
		{
			if (cb_setCutterSupport_I is null)
				cb_setCutterSupport_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCutterSupport_I);
			return cb_setCutterSupport_I;
		}

		/// <summary>
		/// Gives Java's int to the virtual CutterSupport setter.
		/// </summary>
		static void n_SetCutterSupport_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CutterSupport = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Declared as an int, not a bool, because the Java getter returns int. Any int is accepted
		/// and passed on unchanged.
		/// </summary>
		public virtual unsafe int CutterSupport {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getCutterSupport' and count(parameter)=0]"
			[Register ("getCutterSupport", "()I", "GetGetCutterSupportHandler")]
			get {
				const string __id = "getCutterSupport.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setCutterSupport' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setCutterSupport", "(I)V", "GetSetCutterSupport_IHandler")]
			set {
				const string __id = "setCutterSupport.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same one-slot int pattern as the other setters; the call has no result.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getDeviceString; the _JniMarshal_PP_L shape returns a
		/// reference, here to a Java string.
		/// </summary>
		static Delegate? cb_getDeviceString;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetDeviceStringHandler ()
		{
			if (cb_getDeviceString is null)
				cb_getDeviceString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceString);
			return cb_getDeviceString;
		}

		/// <summary>
		/// Returns a reference because Java expects a jstring.
		/// </summary>
		static IntPtr n_GetDeviceString (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JNIEnv.NewString copies the managed string into a new Java string as a local
			// reference, which Java takes over as the native method's return value.
			return JNIEnv.NewString (__this.DeviceString);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the string setter's delegate; the suffix names the Java parameter type
		/// java.lang.String.
		/// </summary>
		static Delegate? cb_setDeviceString_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetDeviceString_Ljava_lang_String_Handler ()
		{
			if (cb_setDeviceString_Ljava_lang_String_ is null)
				cb_setDeviceString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDeviceString_Ljava_lang_String_);
			return cb_setDeviceString_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string reference belongs to Java, so it is read without being taken over.
		/// </summary>
		static void n_SetDeviceString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString copies the Java characters into a new managed string. The ! only satisfies
			// the nullability checker and adds no check at run time.
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.DeviceString = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Strings are copied on every access in both directions, so the managed string never
		/// shares storage with the Java string.
		/// </summary>
		public virtual unsafe string? DeviceString {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getDeviceString' and count(parameter)=0]"
			[Register ("getDeviceString", "()Ljava/lang/String;", "GetGetDeviceStringHandler")]
			get {
				const string __id = "getDeviceString.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the characters, then TransferLocalRef deletes the local
				// reference Java returned.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setDeviceString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setDeviceString", "(Ljava/lang/String;)V", "GetSetDeviceString_Ljava_lang_String_Handler")]
			set {
				const string __id = "setDeviceString.(Ljava/lang/String;)V";
				// NewString creates a Java string and a local reference to it before the call;
				// that reference belongs to this method.
				IntPtr native_value = JNIEnv.NewString (value);
				// The try/finally deletes the local reference even if Java throws, so repeated
				// sets do not fill the thread's local reference table.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting the local reference does not free the string if Java kept it,
					// because a Java field holds its own reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getDisplayWidth on a managed subclass.
		/// </summary>
		static Delegate? cb_getDisplayWidth;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetDisplayWidthHandler ()
		{
			if (cb_getDisplayWidth is null)
				cb_getDisplayWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDisplayWidth);
			return cb_getDisplayWidth;
		}

		/// <summary>
		/// Returns DisplayWidth through virtual dispatch.
		/// </summary>
		static int n_GetDisplayWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DisplayWidth;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setDisplayWidth(int).
		/// </summary>
		static Delegate? cb_setDisplayWidth_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetDisplayWidth_IHandler ()
		{
			if (cb_setDisplayWidth_I is null)
				cb_setDisplayWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetDisplayWidth_I);
			return cb_setDisplayWidth_I;
		}

		/// <summary>
		/// Passes Java's int to the virtual DisplayWidth setter.
		/// </summary>
		static void n_SetDisplayWidth_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DisplayWidth = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// A plain int with no managed-side limits; for example, a width of 0 is sent to Java as 0.
		/// </summary>
		public virtual unsafe int DisplayWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getDisplayWidth' and count(parameter)=0]"
			[Register ("getDisplayWidth", "()I", "GetGetDisplayWidthHandler")]
			get {
				const string __id = "getDisplayWidth.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setDisplayWidth' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setDisplayWidth", "(I)V", "GetSetDisplayWidth_IHandler")]
			set {
				const string __id = "setDisplayWidth.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The width is placed in the single argument slot by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getHostIpAddress, which return a Java string reference.
		/// </summary>
		static Delegate? cb_getHostIpAddress;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetHostIpAddressHandler ()
		{
			if (cb_getHostIpAddress is null)
				cb_getHostIpAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHostIpAddress);
			return cb_getHostIpAddress;
		}

		/// <summary>
		/// NewString builds a fresh Java string from the managed value; Java takes over the
		/// returned local reference.
		/// </summary>
		static IntPtr n_GetHostIpAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.HostIpAddress);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the delegate behind setHostIpAddress(String).
		/// </summary>
		static Delegate? cb_setHostIpAddress_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetHostIpAddress_Ljava_lang_String_Handler ()
		{
			if (cb_setHostIpAddress_Ljava_lang_String_ is null)
				cb_setHostIpAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetHostIpAddress_Ljava_lang_String_);
			return cb_setHostIpAddress_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads Java's string argument without taking over the reference, which stays owned by the
		/// JNI call.
		/// </summary>
		static void n_SetHostIpAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The text is copied as is; nothing checks it for address syntax.
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.HostIpAddress = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Text in, text out: the managed side neither parses nor validates the address, so any
		/// string, empty included, is handed to Java.
		/// </summary>
		public virtual unsafe string? HostIpAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getHostIpAddress' and count(parameter)=0]"
			[Register ("getHostIpAddress", "()Ljava/lang/String;", "GetGetHostIpAddressHandler")]
			get {
				const string __id = "getHostIpAddress.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters, then releases the local reference Java returned.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setHostIpAddress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setHostIpAddress", "(Ljava/lang/String;)V", "GetSetHostIpAddress_Ljava_lang_String_Handler")]
			set {
				const string __id = "setHostIpAddress.(Ljava/lang/String;)V";
				// This local reference belongs to the setter and is deleted in the finally block
				// below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs even if Java throws, so no local reference is left behind.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getHostPort.
		/// </summary>
		static Delegate? cb_getHostPort;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetHostPortHandler ()
		{
			if (cb_getHostPort is null)
				cb_getHostPort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHostPort);
			return cb_getHostPort;
		}

		/// <summary>
		/// Returns HostPort through virtual dispatch, so a subclass can answer for Java.
		/// </summary>
		static int n_GetHostPort (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.HostPort;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setHostPort(int).
		/// </summary>
		static Delegate? cb_setHostPort_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetHostPort_IHandler ()
		{
			if (cb_setHostPort_I is null)
				cb_setHostPort_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetHostPort_I);
			return cb_setHostPort_I;
		}

		/// <summary>
		/// Sends Java's int to the virtual HostPort setter.
		/// </summary>
		static void n_SetHostPort_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HostPort = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int with no managed range check, so values outside 0 to 65535 are not rejected here.
		/// </summary>
		public virtual unsafe int HostPort {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getHostPort' and count(parameter)=0]"
			[Register ("getHostPort", "()I", "GetGetHostPortHandler")]
			get {
				const string __id = "getHostPort.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setHostPort' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setHostPort", "(I)V", "GetSetHostPort_IHandler")]
			set {
				const string __id = "setHostPort.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The port value is copied into the single argument slot.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getIndicateEotTransaction on a managed subclass.
		/// </summary>
		static Delegate? cb_getIndicateEotTransaction;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetIndicateEotTransactionHandler ()
		{
			if (cb_getIndicateEotTransaction is null)
				cb_getIndicateEotTransaction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetIndicateEotTransaction);
			return cb_getIndicateEotTransaction;
		}

		/// <summary>
		/// Returns the managed property value to Java.
		/// </summary>
		static int n_GetIndicateEotTransaction (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IndicateEotTransaction;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setIndicateEotTransaction(int).
		/// </summary>
		static Delegate? cb_setIndicateEotTransaction_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetIndicateEotTransaction_IHandler ()
		{
			if (cb_setIndicateEotTransaction_I is null)
				cb_setIndicateEotTransaction_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetIndicateEotTransaction_I);
			return cb_setIndicateEotTransaction_I;
		}

		/// <summary>
		/// Forwards Java's int into the virtual setter.
		/// </summary>
		static void n_SetIndicateEotTransaction_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.IndicateEotTransaction = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int setting read and written straight through to Java on every access.
		/// </summary>
		public virtual unsafe int IndicateEotTransaction {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getIndicateEotTransaction' and count(parameter)=0]"
			[Register ("getIndicateEotTransaction", "()I", "GetGetIndicateEotTransactionHandler")]
			get {
				const string __id = "getIndicateEotTransaction.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setIndicateEotTransaction' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setIndicateEotTransaction", "(I)V", "GetSetIndicateEotTransaction_IHandler")]
			set {
				const string __id = "setIndicateEotTransaction.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value; no cleanup needed.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to isOpen; the Z marks a boolean result.
		/// </summary>
		static Delegate? cb_isOpen;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetIsOpenHandler ()
		{
			if (cb_isOpen is null)
				cb_isOpen = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsOpen);
			return cb_isOpen;
		}

		/// <summary>
		/// Returns IsOpen through virtual dispatch, so a subclass override answers Java's call.
		/// </summary>
		static bool n_IsOpen (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsOpen;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only and stored nowhere in managed memory, so every read asks Java again; a value
		/// read before Open or Close was called can be out of date afterwards.
		/// </summary>
		public virtual unsafe bool IsOpen {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='isOpen' and count(parameter)=0]"
			[Register ("isOpen", "()Z", "GetIsOpenHandler")]
			get {
				const string __id = "isOpen.()Z";
		
				// The jboolean from Java comes back as a managed bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getLinkControlTimeout.
		/// </summary>
		static Delegate? cb_getLinkControlTimeout;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetLinkControlTimeoutHandler ()
		{
			if (cb_getLinkControlTimeout is null)
				cb_getLinkControlTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLinkControlTimeout);
			return cb_getLinkControlTimeout;
		}

		/// <summary>
		/// Returns LinkControlTimeout to Java through virtual dispatch.
		/// </summary>
		static int n_GetLinkControlTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LinkControlTimeout;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setLinkControlTimeout(int).
		/// </summary>
		static Delegate? cb_setLinkControlTimeout_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetLinkControlTimeout_IHandler ()
		{
			if (cb_setLinkControlTimeout_I is null)
				cb_setLinkControlTimeout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetLinkControlTimeout_I);
			return cb_setLinkControlTimeout_I;
		}

		/// <summary>
		/// The parameter carries the Java parameter name, unlike the generic value used by most
		/// setters; behaviour is the same, and the int goes to the virtual setter.
		/// </summary>
		static void n_SetLinkControlTimeout_I (IntPtr jnienv, IntPtr native__this, int linkControlTimeout)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LinkControlTimeout = linkControlTimeout;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int passed unchanged; the unit is whatever the Java side uses, and nothing here
		/// converts it.
		/// </summary>
		public virtual unsafe int LinkControlTimeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getLinkControlTimeout' and count(parameter)=0]"
			[Register ("getLinkControlTimeout", "()I", "GetGetLinkControlTimeoutHandler")]
			get {
				const string __id = "getLinkControlTimeout.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setLinkControlTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setLinkControlTimeout", "(I)V", "GetSetLinkControlTimeout_IHandler")]
			set {
				const string __id = "setLinkControlTimeout.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getLogAutoDeleteDays.
		/// </summary>
		static Delegate? cb_getLogAutoDeleteDays;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetLogAutoDeleteDaysHandler ()
		{
			if (cb_getLogAutoDeleteDays is null)
				cb_getLogAutoDeleteDays = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLogAutoDeleteDays);
			return cb_getLogAutoDeleteDays;
		}

		/// <summary>
		/// Returns LogAutoDeleteDays through virtual dispatch.
		/// </summary>
		static int n_GetLogAutoDeleteDays (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LogAutoDeleteDays;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setLogAutoDeleteDays(int).
		/// </summary>
		static Delegate? cb_setLogAutoDeleteDays_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetLogAutoDeleteDays_IHandler ()
		{
			if (cb_setLogAutoDeleteDays_I is null)
				cb_setLogAutoDeleteDays_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetLogAutoDeleteDays_I);
			return cb_setLogAutoDeleteDays_I;
		}

		/// <summary>
		/// Hands Java's int to the virtual setter.
		/// </summary>
		static void n_SetLogAutoDeleteDays_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LogAutoDeleteDays = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int passed as given; zero or negative values are not filtered on the managed side.
		/// </summary>
		public virtual unsafe int LogAutoDeleteDays {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getLogAutoDeleteDays' and count(parameter)=0]"
			[Register ("getLogAutoDeleteDays", "()I", "GetGetLogAutoDeleteDaysHandler")]
			get {
				const string __id = "getLogAutoDeleteDays.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setLogAutoDeleteDays' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setLogAutoDeleteDays", "(I)V", "GetSetLogAutoDeleteDays_IHandler")]
			set {
				const string __id = "setLogAutoDeleteDays.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The day count is copied into the single argument slot.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getLogFilePrefix, which return a string reference.
		/// </summary>
		static Delegate? cb_getLogFilePrefix;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetLogFilePrefixHandler ()
		{
			if (cb_getLogFilePrefix is null)
				cb_getLogFilePrefix = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLogFilePrefix);
			return cb_getLogFilePrefix;
		}

		/// <summary>
		/// Copies the managed prefix into a new Java string; Java takes over that local reference
		/// as the return value.
		/// </summary>
		static IntPtr n_GetLogFilePrefix (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.LogFilePrefix);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the delegate behind setLogFilePrefix(String).
		/// </summary>
		static Delegate? cb_setLogFilePrefix_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetLogFilePrefix_Ljava_lang_String_Handler ()
		{
			if (cb_setLogFilePrefix_Ljava_lang_String_ is null)
				cb_setLogFilePrefix_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLogFilePrefix_Ljava_lang_String_);
			return cb_setLogFilePrefix_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string reference stays owned by the JNI call.
		/// </summary>
		static void n_SetLogFilePrefix_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Declared nullable here and marked with ! at the assignment below; the effect is the
			// same as the other string setters.
			string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			// The ! affects only compile-time nullability; the value is passed through as it is.
			__this.LogFilePrefix = value!;
		}
#pragma warning restore 0169

		/// <summary>
		/// The prefix is copied to and from Java on every access; the managed side adds no path or
		/// character checks.
		/// </summary>
		public virtual unsafe string? LogFilePrefix {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getLogFilePrefix' and count(parameter)=0]"
			[Register ("getLogFilePrefix", "()Ljava/lang/String;", "GetGetLogFilePrefixHandler")]
			get {
				const string __id = "getLogFilePrefix.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and releases the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setLogFilePrefix' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setLogFilePrefix", "(Ljava/lang/String;)V", "GetSetLogFilePrefix_Ljava_lang_String_Handler")]
			set {
				const string __id = "setLogFilePrefix.(Ljava/lang/String;)V";
				// The local reference created here is owned by the setter.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleted in finally so a Java exception cannot leave it in the local
					// reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getMPosReceipt.
		/// </summary>
		static Delegate? cb_getMPosReceipt;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetMPosReceiptHandler ()
		{
			if (cb_getMPosReceipt is null)
				cb_getMPosReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMPosReceipt);
			return cb_getMPosReceipt;
		}

		/// <summary>
		/// Returns MPosReceipt through virtual dispatch.
		/// </summary>
		static int n_GetMPosReceipt (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.MPosReceipt;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; the property has no setter. SetMPosReceipts further down is a separate method
		/// bound to the Java name setMPosReceipts.
		/// </summary>
		public virtual unsafe int MPosReceipt {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getMPosReceipt' and count(parameter)=0]"
			[Register ("getMPosReceipt", "()I", "GetGetMPosReceiptHandler")]
			get {
				const string __id = "getMPosReceipt.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getMethodRejectCode.
		/// </summary>
		static Delegate? cb_getMethodRejectCode;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetMethodRejectCodeHandler ()
		{
			if (cb_getMethodRejectCode is null)
				cb_getMethodRejectCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMethodRejectCode);
			return cb_getMethodRejectCode;
		}

		/// <summary>
		/// Returns MethodRejectCode to Java through virtual dispatch.
		/// </summary>
		static int n_GetMethodRejectCode (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.MethodRejectCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only int; no setter is bound, and the ctrlRejectMethodCall method further down is a
		/// separate Java call.
		/// </summary>
		public virtual unsafe int MethodRejectCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getMethodRejectCode' and count(parameter)=0]"
			[Register ("getMethodRejectCode", "()I", "GetGetMethodRejectCodeHandler")]
			get {
				const string __id = "getMethodRejectCode.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getMethodRejectInfo, which return a string reference.
		/// </summary>
		static Delegate? cb_getMethodRejectInfo;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetMethodRejectInfoHandler ()
		{
			if (cb_getMethodRejectInfo is null)
				cb_getMethodRejectInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMethodRejectInfo);
			return cb_getMethodRejectInfo;
		}

		/// <summary>
		/// NewString turns the managed text into a Java string that Java takes over.
		/// </summary>
		static IntPtr n_GetMethodRejectInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.MethodRejectInfo);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only string copied from Java on each read; the managed side keeps no copy between
		/// reads.
		/// </summary>
		public virtual unsafe string? MethodRejectInfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getMethodRejectInfo' and count(parameter)=0]"
			[Register ("getMethodRejectInfo", "()Ljava/lang/String;", "GetGetMethodRejectInfoHandler")]
			get {
				const string __id = "getMethodRejectInfo.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and deletes the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getPinByPass.
		/// </summary>
		static Delegate? cb_getPinByPass;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetPinByPassHandler ()
		{
			if (cb_getPinByPass is null)
				cb_getPinByPass = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPinByPass);
			return cb_getPinByPass;
		}

		/// <summary>
		/// Returns PinByPass through virtual dispatch.
		/// </summary>
		static int n_GetPinByPass (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PinByPass;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setPinByPass(int).
		/// </summary>
		static Delegate? cb_setPinByPass_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPinByPass_IHandler ()
		{
			if (cb_setPinByPass_I is null)
				cb_setPinByPass_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPinByPass_I);
			return cb_setPinByPass_I;
		}

		/// <summary>
		/// Forwards Java's int to the virtual PinByPass setter.
		/// </summary>
		static void n_SetPinByPass_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PinByPass = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int rather than a bool, because Java uses int; any int is passed on unchanged.
		/// </summary>
		public virtual unsafe int PinByPass {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getPinByPass' and count(parameter)=0]"
			[Register ("getPinByPass", "()I", "GetGetPinByPassHandler")]
			get {
				const string __id = "getPinByPass.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setPinByPass' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPinByPass", "(I)V", "GetSetPinByPass_IHandler")]
			set {
				const string __id = "setPinByPass.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getPowerCycleCheck.
		/// </summary>
		static Delegate? cb_getPowerCycleCheck;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetPowerCycleCheckHandler ()
		{
			if (cb_getPowerCycleCheck is null)
				cb_getPowerCycleCheck = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPowerCycleCheck);
			return cb_getPowerCycleCheck;
		}

		/// <summary>
		/// Returns PowerCycleCheck to Java through virtual dispatch.
		/// </summary>
		static int n_GetPowerCycleCheck (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PowerCycleCheck;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setPowerCycleCheck(int).
		/// </summary>
		static Delegate? cb_setPowerCycleCheck_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPowerCycleCheck_IHandler ()
		{
			if (cb_setPowerCycleCheck_I is null)
				cb_setPowerCycleCheck_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPowerCycleCheck_I);
			return cb_setPowerCycleCheck_I;
		}

		/// <summary>
		/// Hands Java's int to the virtual setter.
		/// </summary>
		static void n_SetPowerCycleCheck_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PowerCycleCheck = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int setting with no managed validation; each access is a single JNI call.
		/// </summary>
		public virtual unsafe int PowerCycleCheck {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getPowerCycleCheck' and count(parameter)=0]"
			[Register ("getPowerCycleCheck", "()I", "GetGetPowerCycleCheckHandler")]
			get {
				const string __id = "getPowerCycleCheck.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setPowerCycleCheck' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPowerCycleCheck", "(I)V", "GetSetPowerCycleCheck_IHandler")]
			set {
				const string __id = "setPowerCycleCheck.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The value is copied into the argument slot.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getPreventLoyaltyFromPurchase.
		/// </summary>
		static Delegate? cb_getPreventLoyaltyFromPurchase;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetPreventLoyaltyFromPurchaseHandler ()
		{
			if (cb_getPreventLoyaltyFromPurchase is null)
				cb_getPreventLoyaltyFromPurchase = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPreventLoyaltyFromPurchase);
			return cb_getPreventLoyaltyFromPurchase;
		}

		/// <summary>
		/// Returns the managed property value so an override answers Java.
		/// </summary>
		static int n_GetPreventLoyaltyFromPurchase (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PreventLoyaltyFromPurchase;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setPreventLoyaltyFromPurchase(int).
		/// </summary>
		static Delegate? cb_setPreventLoyaltyFromPurchase_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPreventLoyaltyFromPurchase_IHandler ()
		{
			if (cb_setPreventLoyaltyFromPurchase_I is null)
				cb_setPreventLoyaltyFromPurchase_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPreventLoyaltyFromPurchase_I);
			return cb_setPreventLoyaltyFromPurchase_I;
		}

		/// <summary>
		/// Passes Java's int to the virtual setter.
		/// </summary>
		static void n_SetPreventLoyaltyFromPurchase_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PreventLoyaltyFromPurchase = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int rather than a bool, matching the Java signature; every value is passed as given.
		/// </summary>
		public virtual unsafe int PreventLoyaltyFromPurchase {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getPreventLoyaltyFromPurchase' and count(parameter)=0]"
			[Register ("getPreventLoyaltyFromPurchase", "()I", "GetGetPreventLoyaltyFromPurchaseHandler")]
			get {
				const string __id = "getPreventLoyaltyFromPurchase.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setPreventLoyaltyFromPurchase' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPreventLoyaltyFromPurchase", "(I)V", "GetSetPreventLoyaltyFromPurchase_IHandler")]
			set {
				const string __id = "setPreventLoyaltyFromPurchase.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value; no reference cleanup.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getPrinterWidth.
		/// </summary>
		static Delegate? cb_getPrinterWidth;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetPrinterWidthHandler ()
		{
			if (cb_getPrinterWidth is null)
				cb_getPrinterWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPrinterWidth);
			return cb_getPrinterWidth;
		}

		/// <summary>
		/// Returns PrinterWidth through virtual dispatch.
		/// </summary>
		static int n_GetPrinterWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PrinterWidth;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setPrinterWidth(int).
		/// </summary>
		static Delegate? cb_setPrinterWidth_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPrinterWidth_IHandler ()
		{
			if (cb_setPrinterWidth_I is null)
				cb_setPrinterWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPrinterWidth_I);
			return cb_setPrinterWidth_I;
		}

		/// <summary>
		/// Forwards Java's int to the virtual PrinterWidth setter.
		/// </summary>
		static void n_SetPrinterWidth_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PrinterWidth = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate from DisplayWidth, though both follow the same pattern; neither is checked on
		/// the managed side.
		/// </summary>
		public virtual unsafe int PrinterWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getPrinterWidth' and count(parameter)=0]"
			[Register ("getPrinterWidth", "()I", "GetGetPrinterWidthHandler")]
			get {
				const string __id = "getPrinterWidth.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setPrinterWidth' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPrinterWidth", "(I)V", "GetSetPrinterWidth_IHandler")]
			set {
				const string __id = "setPrinterWidth.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The width is placed in the single slot by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getSerialDriver, which return a string reference.
		/// </summary>
		static Delegate? cb_getSerialDriver;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetSerialDriverHandler ()
		{
			if (cb_getSerialDriver is null)
				cb_getSerialDriver = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialDriver);
			return cb_getSerialDriver;
		}

		/// <summary>
		/// Creates a Java string from the managed value; Java takes over the returned local
		/// reference.
		/// </summary>
		static IntPtr n_GetSerialDriver (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SerialDriver);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the delegate behind setSerialDriver(String).
		/// </summary>
		static Delegate? cb_setSerialDriver_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetSerialDriver_Ljava_lang_String_Handler ()
		{
			if (cb_setSerialDriver_Ljava_lang_String_ is null)
				cb_setSerialDriver_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSerialDriver_Ljava_lang_String_);
			return cb_setSerialDriver_Ljava_lang_String_;
		}

		/// <summary>
		/// The string reference belongs to the JNI call and is only read.
		/// </summary>
		static void n_SetSerialDriver_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java characters are copied into a managed string before the virtual setter runs.
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.SerialDriver = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// A string copied across in both directions; the managed side does not check it against
		/// any list of drivers.
		/// </summary>
		public virtual unsafe string? SerialDriver {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getSerialDriver' and count(parameter)=0]"
			[Register ("getSerialDriver", "()Ljava/lang/String;", "GetGetSerialDriverHandler")]
			get {
				const string __id = "getSerialDriver.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and releases the local reference Java returned.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setSerialDriver' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setSerialDriver", "(Ljava/lang/String;)V", "GetSetSerialDriver_Ljava_lang_String_Handler")]
			set {
				const string __id = "setSerialDriver.(Ljava/lang/String;)V";
				// Local reference owned by this setter until the finally block deletes it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs even on a Java exception, keeping the local reference table from
					// growing.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getSiteID.
		/// </summary>
		static Delegate? cb_getSiteID;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetSiteIDHandler ()
		{
			if (cb_getSiteID is null)
				cb_getSiteID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSiteID);
			return cb_getSiteID;
		}

		/// <summary>
		/// Copies the managed SiteID into a new Java string for the caller.
		/// </summary>
		static IntPtr n_GetSiteID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SiteID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only from outside: the protected SetSiteID method further down is the only bound
		/// writer, so only this type and its subclasses can change it.
		/// </summary>
		public virtual unsafe string? SiteID {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getSiteID' and count(parameter)=0]"
			[Register ("getSiteID", "()Ljava/lang/String;", "GetGetSiteIDHandler")]
			get {
				const string __id = "getSiteID.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and deletes the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getSocketListenerPort.
		/// </summary>
		static Delegate? cb_getSocketListenerPort;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetSocketListenerPortHandler ()
		{
			if (cb_getSocketListenerPort is null)
				cb_getSocketListenerPort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSocketListenerPort);
			return cb_getSocketListenerPort;
		}

		/// <summary>
		/// Returns SocketListenerPort through virtual dispatch.
		/// </summary>
		static int n_GetSocketListenerPort (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SocketListenerPort;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setSocketListenerPort(int).
		/// </summary>
		static Delegate? cb_setSocketListenerPort_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetSocketListenerPort_IHandler ()
		{
			if (cb_setSocketListenerPort_I is null)
				cb_setSocketListenerPort_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSocketListenerPort_I);
			return cb_setSocketListenerPort_I;
		}

		/// <summary>
		/// Hands Java's int to the virtual setter.
		/// </summary>
		static void n_SetSocketListenerPort_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SocketListenerPort = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept apart from HostPort by its own Java getter and setter; neither is range-checked
		/// here.
		/// </summary>
		public virtual unsafe int SocketListenerPort {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getSocketListenerPort' and count(parameter)=0]"
			[Register ("getSocketListenerPort", "()I", "GetGetSocketListenerPortHandler")]
			get {
				const string __id = "getSocketListenerPort.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setSocketListenerPort' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSocketListenerPort", "(I)V", "GetSetSocketListenerPort_IHandler")]
			set {
				const string __id = "setSocketListenerPort.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getTermType.
		/// </summary>
		static Delegate? cb_getTermType;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTermTypeHandler ()
		{
			if (cb_getTermType is null)
				cb_getTermType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTermType);
			return cb_getTermType;
		}

		/// <summary>
		/// NewString produces the Java string Java receives as the return value.
		/// </summary>
		static IntPtr n_GetTermType (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.TermType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only through getTermType. It is distinct from the protected TerminalType field
		/// property at the end and from the SetTerminalType method, which use other Java members.
		/// </summary>
		public virtual unsafe string? TermType {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTermType' and count(parameter)=0]"
			[Register ("getTermType", "()Ljava/lang/String;", "GetGetTermTypeHandler")]
			get {
				const string __id = "getTermType.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and releases the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getTerminalID.
		/// </summary>
		static Delegate? cb_getTerminalID;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTerminalIDHandler ()
		{
			if (cb_getTerminalID is null)
				cb_getTerminalID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerminalID);
			return cb_getTerminalID;
		}

		/// <summary>
		/// Creates a new Java string from the managed TerminalID; Java takes over the local
		/// reference.
		/// </summary>
		static IntPtr n_GetTerminalID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.TerminalID);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the delegate behind setTerminalID(String).
		/// </summary>
		static Delegate? cb_setTerminalID_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTerminalID_Ljava_lang_String_Handler ()
		{
			if (cb_setTerminalID_Ljava_lang_String_ is null)
				cb_setTerminalID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTerminalID_Ljava_lang_String_);
			return cb_setTerminalID_Ljava_lang_String_;
		}

		/// <summary>
		/// The parameter carries the Java parameter name; the reference stays owned by the JNI
		/// call.
		/// </summary>
		static void n_SetTerminalID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_terminalID)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The characters are copied into a managed string before the virtual setter runs.
			string terminalID = JNIEnv.GetString (native_terminalID, JniHandleOwnership.DoNotTransfer)!;
			__this.TerminalID = terminalID;
		}
#pragma warning restore 0169

		/// <summary>
		/// Copied across in both directions with no managed-side format check.
		/// </summary>
		public virtual unsafe string? TerminalID {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTerminalID' and count(parameter)=0]"
			[Register ("getTerminalID", "()Ljava/lang/String;", "GetGetTerminalIDHandler")]
			get {
				const string __id = "getTerminalID.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and deletes the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTerminalID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setTerminalID", "(Ljava/lang/String;)V", "GetSetTerminalID_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTerminalID.(Ljava/lang/String;)V";
				// Local reference created for the call and owned by this setter.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleted in finally whatever Java does.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getTerminalReady.
		/// </summary>
		static Delegate? cb_getTerminalReady;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTerminalReadyHandler ()
		{
			if (cb_getTerminalReady is null)
				cb_getTerminalReady = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTerminalReady);
			return cb_getTerminalReady;
		}

		/// <summary>
		/// Returns TerminalReady through virtual dispatch.
		/// </summary>
		static int n_GetTerminalReady (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TerminalReady;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setTerminalReady(int).
		/// </summary>
		static Delegate? cb_setTerminalReady_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTerminalReady_IHandler ()
		{
			if (cb_setTerminalReady_I is null)
				cb_setTerminalReady_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTerminalReady_I);
			return cb_setTerminalReady_I;
		}

		/// <summary>
		/// Forwards Java's int to the virtual setter.
		/// </summary>
		static void n_SetTerminalReady_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TerminalReady = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int with a public setter, so managed callers can write it as freely as they read it;
		/// no value is filtered here.
		/// </summary>
		public virtual unsafe int TerminalReady {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTerminalReady' and count(parameter)=0]"
			[Register ("getTerminalReady", "()I", "GetGetTerminalReadyHandler")]
			get {
				const string __id = "getTerminalReady.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTerminalReady' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTerminalReady", "(I)V", "GetSetTerminalReady_IHandler")]
			set {
				const string __id = "setTerminalReady.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getTerminalSerialNumber.
		/// </summary>
		static Delegate? cb_getTerminalSerialNumber;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTerminalSerialNumberHandler ()
		{
			if (cb_getTerminalSerialNumber is null)
				cb_getTerminalSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerminalSerialNumber);
			return cb_getTerminalSerialNumber;
		}

		/// <summary>
		/// Creates a Java string from the managed value for Java to take over.
		/// </summary>
		static IntPtr n_GetTerminalSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.TerminalSerialNumber);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the delegate behind setTerminalSerialNumber(String).
		/// </summary>
		static Delegate? cb_setTerminalSerialNumber_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTerminalSerialNumber_Ljava_lang_String_Handler ()
		{
			if (cb_setTerminalSerialNumber_Ljava_lang_String_ is null)
				cb_setTerminalSerialNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTerminalSerialNumber_Ljava_lang_String_);
			return cb_setTerminalSerialNumber_Ljava_lang_String_;
		}

		/// <summary>
		/// The capitalised parameter name comes from the Java parameter; it is only a name, and the
		/// reference stays owned by the JNI call.
		/// </summary>
		static void n_SetTerminalSerialNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_TerminalSerialNumber)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The local variable shadows the property name but refers to the copied string; the
			// assignment below targets the property through __this.
			string TerminalSerialNumber = JNIEnv.GetString (native_TerminalSerialNumber, JniHandleOwnership.DoNotTransfer)!;
			__this.TerminalSerialNumber = TerminalSerialNumber;
		}
#pragma warning restore 0169

		/// <summary>
		/// The serial number is copied as text in both directions and never parsed here.
		/// </summary>
		public virtual unsafe string? TerminalSerialNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTerminalSerialNumber' and count(parameter)=0]"
			[Register ("getTerminalSerialNumber", "()Ljava/lang/String;", "GetGetTerminalSerialNumberHandler")]
			get {
				const string __id = "getTerminalSerialNumber.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and releases the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTerminalSerialNumber' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setTerminalSerialNumber", "(Ljava/lang/String;)V", "GetSetTerminalSerialNumber_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTerminalSerialNumber.(Ljava/lang/String;)V";
				// Owned by the setter until the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleted even if Java throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getTerminalSwcVersion.
		/// </summary>
		static Delegate? cb_getTerminalSwcVersion;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTerminalSwcVersionHandler ()
		{
			if (cb_getTerminalSwcVersion is null)
				cb_getTerminalSwcVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerminalSwcVersion);
			return cb_getTerminalSwcVersion;
		}

		/// <summary>
		/// Returns a new Java string built from the managed property.
		/// </summary>
		static IntPtr n_GetTerminalSwcVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.TerminalSwcVersion);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only from outside; the protected SetTerminalSwcVersion method further down is the
		/// only bound writer.
		/// </summary>
		public virtual unsafe string? TerminalSwcVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTerminalSwcVersion' and count(parameter)=0]"
			[Register ("getTerminalSwcVersion", "()Ljava/lang/String;", "GetGetTerminalSwcVersionHandler")]
			get {
				const string __id = "getTerminalSwcVersion.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and deletes the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getTidSupervision.
		/// </summary>
		static Delegate? cb_getTidSupervision;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTidSupervisionHandler ()
		{
			if (cb_getTidSupervision is null)
				cb_getTidSupervision = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTidSupervision);
			return cb_getTidSupervision;
		}

		/// <summary>
		/// Returns TidSupervision through virtual dispatch.
		/// </summary>
		static int n_GetTidSupervision (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TidSupervision;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setTidSupervision(int).
		/// </summary>
		static Delegate? cb_setTidSupervision_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTidSupervision_IHandler ()
		{
			if (cb_setTidSupervision_I is null)
				cb_setTidSupervision_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTidSupervision_I);
			return cb_setTidSupervision_I;
		}

		/// <summary>
		/// Hands Java's int to the virtual setter.
		/// </summary>
		static void n_SetTidSupervision_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TidSupervision = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int read and written straight through to Java on every access.
		/// </summary>
		public virtual unsafe int TidSupervision {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTidSupervision' and count(parameter)=0]"
			[Register ("getTidSupervision", "()I", "GetGetTidSupervisionHandler")]
			get {
				const string __id = "getTidSupervision.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTidSupervision' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTidSupervision", "(I)V", "GetSetTidSupervision_IHandler")]
			set {
				const string __id = "setTidSupervision.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getTraceLevel.
		/// </summary>
		static Delegate? cb_getTraceLevel;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTraceLevelHandler ()
		{
			if (cb_getTraceLevel is null)
				cb_getTraceLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTraceLevel);
			return cb_getTraceLevel;
		}

		/// <summary>
		/// Returns TraceLevel through virtual dispatch, so a subclass can report its own level to
		/// Java.
		/// </summary>
		static int n_GetTraceLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TraceLevel;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setTraceLevel(int).
		/// </summary>
		static Delegate? cb_setTraceLevel_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTraceLevel_IHandler ()
		{
			if (cb_setTraceLevel_I is null)
				cb_setTraceLevel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTraceLevel_I);
			return cb_setTraceLevel_I;
		}

		/// <summary>
		/// Forwards Java's int to the virtual setter.
		/// </summary>
		static void n_SetTraceLevel_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TraceLevel = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// The level is an int with no managed range check; any value reaches Java.
		/// </summary>
		public virtual unsafe int TraceLevel {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTraceLevel' and count(parameter)=0]"
			[Register ("getTraceLevel", "()I", "GetGetTraceLevelHandler")]
			get {
				const string __id = "getTraceLevel.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTraceLevel' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTraceLevel", "(I)V", "GetSetTraceLevel_IHandler")]
			set {
				const string __id = "setTraceLevel.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getUseDisplayTextID.
		/// </summary>
		static Delegate? cb_getUseDisplayTextID;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetUseDisplayTextIDHandler ()
		{
			if (cb_getUseDisplayTextID is null)
				cb_getUseDisplayTextID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetUseDisplayTextID);
			return cb_getUseDisplayTextID;
		}

		/// <summary>
		/// Returns UseDisplayTextID to Java through virtual dispatch.
		/// </summary>
		static int n_GetUseDisplayTextID (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.UseDisplayTextID;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setUseDisplayTextID(int).
		/// </summary>
		static Delegate? cb_setUseDisplayTextID_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetUseDisplayTextID_IHandler ()
		{
			if (cb_setUseDisplayTextID_I is null)
				cb_setUseDisplayTextID_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetUseDisplayTextID_I);
			return cb_setUseDisplayTextID_I;
		}

		/// <summary>
		/// Passes Java's int to the virtual setter.
		/// </summary>
		static void n_SetUseDisplayTextID_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UseDisplayTextID = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int switch passed through unchanged; nothing limits it to 0 or 1 on the managed side.
		/// </summary>
		public virtual unsafe int UseDisplayTextID {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getUseDisplayTextID' and count(parameter)=0]"
			[Register ("getUseDisplayTextID", "()I", "GetGetUseDisplayTextIDHandler")]
			get {
				const string __id = "getUseDisplayTextID.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setUseDisplayTextID' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setUseDisplayTextID", "(I)V", "GetSetUseDisplayTextID_IHandler")]
			set {
				const string __id = "setUseDisplayTextID.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getUseExtendedLocalMode.
		/// </summary>
		static Delegate? cb_getUseExtendedLocalMode;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetUseExtendedLocalModeHandler ()
		{
			if (cb_getUseExtendedLocalMode is null)
				cb_getUseExtendedLocalMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetUseExtendedLocalMode);
			return cb_getUseExtendedLocalMode;
		}

		/// <summary>
		/// Returns UseExtendedLocalMode through virtual dispatch.
		/// </summary>
		static int n_GetUseExtendedLocalMode (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.UseExtendedLocalMode;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setUseExtendedLocalMode(int).
		/// </summary>
		static Delegate? cb_setUseExtendedLocalMode_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetUseExtendedLocalMode_IHandler ()
		{
			if (cb_setUseExtendedLocalMode_I is null)
				cb_setUseExtendedLocalMode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetUseExtendedLocalMode_I);
			return cb_setUseExtendedLocalMode_I;
		}

		/// <summary>
		/// Hands Java's int to the virtual setter.
		/// </summary>
		static void n_SetUseExtendedLocalMode_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UseExtendedLocalMode = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int switch sent to Java as given; no managed-side check links it to
		/// AlwaysUseTotalAmountInExtendedLM.
		/// </summary>
		public virtual unsafe int UseExtendedLocalMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getUseExtendedLocalMode' and count(parameter)=0]"
			[Register ("getUseExtendedLocalMode", "()I", "GetGetUseExtendedLocalModeHandler")]
			get {
				const string __id = "getUseExtendedLocalMode.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setUseExtendedLocalMode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setUseExtendedLocalMode", "(I)V", "GetSetUseExtendedLocalMode_IHandler")]
			set {
				const string __id = "setUseExtendedLocalMode.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getUseSplitDisplayText.
		/// </summary>
		static Delegate? cb_getUseSplitDisplayText;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetUseSplitDisplayTextHandler ()
		{
			if (cb_getUseSplitDisplayText is null)
				cb_getUseSplitDisplayText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetUseSplitDisplayText);
			return cb_getUseSplitDisplayText;
		}

		/// <summary>
		/// Returns UseSplitDisplayText through virtual dispatch.
		/// </summary>
		static int n_GetUseSplitDisplayText (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.UseSplitDisplayText;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Setter delegate cache for setUseSplitDisplayText(int).
		/// </summary>
		static Delegate? cb_setUseSplitDisplayText_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetUseSplitDisplayText_IHandler ()
		{
			if (cb_setUseSplitDisplayText_I is null)
				cb_setUseSplitDisplayText_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetUseSplitDisplayText_I);
			return cb_setUseSplitDisplayText_I;
		}

		/// <summary>
		/// Forwards Java's int to the virtual setter.
		/// </summary>
		static void n_SetUseSplitDisplayText_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UseSplitDisplayText = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int switch passed unchanged; nothing on the managed side ties it to UseDisplayTextID.
		/// </summary>
		public virtual unsafe int UseSplitDisplayText {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getUseSplitDisplayText' and count(parameter)=0]"
			[Register ("getUseSplitDisplayText", "()I", "GetGetUseSplitDisplayTextHandler")]
			get {
				const string __id = "getUseSplitDisplayText.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setUseSplitDisplayText' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setUseSplitDisplayText", "(I)V", "GetSetUseSplitDisplayText_IHandler")]
			set {
				const string __id = "setUseSplitDisplayText.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int argument by value.
				__args [0] = new JniArgumentValue (value);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getVendorInfoExtended.
		/// </summary>
		static Delegate? cb_getVendorInfoExtended;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetVendorInfoExtendedHandler ()
		{
			if (cb_getVendorInfoExtended is null)
				cb_getVendorInfoExtended = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVendorInfoExtended);
			return cb_getVendorInfoExtended;
		}

		/// <summary>
		/// Creates a Java string from the managed value for Java to take over.
		/// </summary>
		static IntPtr n_GetVendorInfoExtended (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.VendorInfoExtended);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Cache for the delegate behind setVendorInfoExtended(String).
		/// </summary>
		static Delegate? cb_setVendorInfoExtended_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetVendorInfoExtended_Ljava_lang_String_Handler ()
		{
			if (cb_setVendorInfoExtended_Ljava_lang_String_ is null)
				cb_setVendorInfoExtended_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVendorInfoExtended_Ljava_lang_String_);
			return cb_setVendorInfoExtended_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming reference is only read; the JNI call keeps ownership.
		/// </summary>
		static void n_SetVendorInfoExtended_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The characters are copied into a managed string before the virtual setter runs.
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.VendorInfoExtended = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Free text copied in both directions; its length and content are not checked here.
		/// </summary>
		public virtual unsafe string? VendorInfoExtended {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getVendorInfoExtended' and count(parameter)=0]"
			[Register ("getVendorInfoExtended", "()Ljava/lang/String;", "GetGetVendorInfoExtendedHandler")]
			get {
				const string __id = "getVendorInfoExtended.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and releases the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setVendorInfoExtended' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setVendorInfoExtended", "(Ljava/lang/String;)V", "GetSetVendorInfoExtended_Ljava_lang_String_Handler")]
			set {
				const string __id = "setVendorInfoExtended.(Ljava/lang/String;)V";
				// Local reference owned by the setter until the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
		
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleted even when Java throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to getVersion.
		/// </summary>
		static Delegate? cb_getVersion;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion is null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVersion);
			return cb_getVersion;
		}

		/// <summary>
		/// Creates a new Java string from the managed Version for Java to take over.
		/// </summary>
		static IntPtr n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Version);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; each read asks Java again and copies the text.
		/// </summary>
		public virtual unsafe string? Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler")]
			get {
				const string __id = "getVersion.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the characters and deletes the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to addCynoliaCtrlEventListener on a managed subclass;
		/// _JniMarshal_PPL_V takes one object and returns nothing.
		/// </summary>
		static Delegate? cb_addCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetAddCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_Handler ()
		{
			if (cb_addCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_ is null)
				cb_addCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_);
			return cb_addCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_;
		}

		/// <summary>
		/// Both incoming references belong to the JNI call.
		/// </summary>
		static void n_AddCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cynoliaCtrlEventListener)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Looks up the interface wrapper for the Java listener. The ! asserts non-null for the
			// checker only, and the value goes to the virtual method unchanged.
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener cynoliaCtrlEventListener = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (native_cynoliaCtrlEventListener, JniHandleOwnership.DoNotTransfer)!;
			__this.AddCynoliaCtrlEventListener (cynoliaCtrlEventListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='addCynoliaCtrlEventListener' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.CynoliaCtrlEventListener']]"
		[Register ("addCynoliaCtrlEventListener", "(Leu/nets/cynolia/client/CynoliaCtrlEventListener;)V", "GetAddCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_Handler")]
		public virtual unsafe void AddCynoliaCtrlEventListener (global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? cynoliaCtrlEventListener)
		{
			// Registers a listener on the Java side; the managed wrapper keeps no list, so
			// listeners live only in Java.
			const string __id = "addCynoliaCtrlEventListener.(Leu/nets/cynolia/client/CynoliaCtrlEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as IntPtr.Zero. Otherwise the cast to Java.Lang.Object
				// must succeed to read the handle, so a listener class that implements the
				// interface but does not derive from Java.Lang.Object makes this cast throw
				// InvalidCastException.
				__args [0] = new JniArgumentValue ((cynoliaCtrlEventListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cynoliaCtrlEventListener).Handle);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until Java has stored its own reference to the
				// Java object.
				GC.KeepAlive (cynoliaCtrlEventListener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Administration, BiBAdministration, BiBTransaction, SendJson, SendTLD, TransferAmount and
		/// TransferCardData all share one pattern. Each passes one argument object to Java and
		/// returns Java's int result unchanged. For example,
		/// "(Leu/nets/cynolia/client/AdministrationArgs;)I" means one object argument and an int
		/// result, which matches _JniMarshal_PPL_I.
		/// </summary>
		static Delegate? cb_administration_Leu_nets_cynolia_client_AdministrationArgs_;
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The runtime names this handler in Administration's Register attribute; the delegate is
		/// built on first request and cached.
		/// </summary>
		static Delegate GetAdministration_Leu_nets_cynolia_client_AdministrationArgs_Handler ()
		{
			if (cb_administration_Leu_nets_cynolia_client_AdministrationArgs_ is null)
				cb_administration_Leu_nets_cynolia_client_AdministrationArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_Administration_Leu_nets_cynolia_client_AdministrationArgs_);
			return cb_administration_Leu_nets_cynolia_client_AdministrationArgs_;
		}

		/// <summary>
		/// Called from Java with the args reference, which stays owned by the JNI call.
		/// </summary>
		static int n_Administration_Leu_nets_cynolia_client_AdministrationArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_args)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.AdministrationArgs args = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.AdministrationArgs> (native_args, JniHandleOwnership.DoNotTransfer)!;
			// The result comes from the virtual Administration, so a subclass override's int is
			// what Java receives.
			int __result = __this.Administration (args);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='administration' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.AdministrationArgs']]"
		[Register ("administration", "(Leu/nets/cynolia/client/AdministrationArgs;)I", "GetAdministration_Leu_nets_cynolia_client_AdministrationArgs_Handler")]
		public virtual unsafe int Administration (global::EU.Nets.Cynolia.Client.AdministrationArgs? args)
		{
			const string __id = "administration.(Leu/nets/cynolia/client/AdministrationArgs;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The args wrapper supplies its own peer reference; no new reference is created,
				// so only KeepAlive is needed afterwards.
				__args [0] = new JniArgumentValue (args);
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the args wrapper reachable until Java returns, so its reference cannot be
				// released mid-call.
				GC.KeepAlive (args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to allocateBasicInternalResources; _JniMarshal_PP_V takes
		/// no arguments and returns nothing.
		/// </summary>
		static Delegate? cb_allocateBasicInternalResources;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetAllocateBasicInternalResourcesHandler ()
		{
			if (cb_allocateBasicInternalResources is null)
				cb_allocateBasicInternalResources = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_AllocateBasicInternalResources);
			return cb_allocateBasicInternalResources;
		}

		/// <summary>
		/// Forwards a Java call to the managed method, so a subclass can replace what runs.
		/// </summary>
		static void n_AllocateBasicInternalResources (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.AllocateBasicInternalResources ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='allocateBasicInternalResources' and count(parameter)=0]"
		[Register ("allocateBasicInternalResources", "()V", "GetAllocateBasicInternalResourcesHandler")]
		protected virtual unsafe void AllocateBasicInternalResources ()
		{
			// Protected, so only this type and its subclasses can call
			// allocateBasicInternalResources from managed code. The ()V descriptor means no
			// arguments and no result.
			const string __id = "allocateBasicInternalResources.()V";
		
			// A null argument pointer is passed because the Java method takes no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to biBAdministration.
		/// </summary>
		static Delegate? cb_biBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetBiBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_Handler ()
		{
			if (cb_biBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_ is null)
				cb_biBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_BiBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_);
			return cb_biBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_;
		}

		/// <summary>
		/// Unwraps this and the args object, then calls the virtual BiBAdministration.
		/// </summary>
		static int n_BiBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_args)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.BiBAdministrationArgs args = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.BiBAdministrationArgs> (native_args, JniHandleOwnership.DoNotTransfer)!;
			// Java receives exactly the int the managed method returns.
			int __result = __this.BiBAdministration (args);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='biBAdministration' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.BiBAdministrationArgs']]"
		[Register ("biBAdministration", "(Leu/nets/cynolia/client/BiBAdministrationArgs;)I", "GetBiBAdministration_Leu_nets_cynolia_client_BiBAdministrationArgs_Handler")]
		public virtual unsafe int BiBAdministration (global::EU.Nets.Cynolia.Client.BiBAdministrationArgs? args)
		{
			// Follows the Administration pattern, with BiBAdministrationArgs as the argument type;
			// the key selects biBAdministration.
			const string __id = "biBAdministration.(Leu/nets/cynolia/client/BiBAdministrationArgs;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (args);
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the args wrapper alive for the duration of the call.
				GC.KeepAlive (args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to biBTransaction.
		/// </summary>
		static Delegate? cb_biBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetBiBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_Handler ()
		{
			if (cb_biBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_ is null)
				cb_biBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_BiBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_);
			return cb_biBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_;
		}

		/// <summary>
		/// Unwraps this and the args object for the virtual BiBTransaction.
		/// </summary>
		static int n_BiBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_args)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.BiBTransactionArgs args = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.BiBTransactionArgs> (native_args, JniHandleOwnership.DoNotTransfer)!;
			// The managed result is returned to Java unchanged.
			int __result = __this.BiBTransaction (args);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='biBTransaction' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.BiBTransactionArgs']]"
		[Register ("biBTransaction", "(Leu/nets/cynolia/client/BiBTransactionArgs;)I", "GetBiBTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_Handler")]
		public virtual unsafe int BiBTransaction (global::EU.Nets.Cynolia.Client.BiBTransactionArgs? args)
		{
			// Same shape as BiBAdministration but with BiBTransactionArgs; the two keys differ
			// only in name and parameter type.
			const string __id = "biBTransaction.(Leu/nets/cynolia/client/BiBTransactionArgs;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (args);
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the args wrapper alive until Java has returned.
				GC.KeepAlive (args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to cleanUpJsonMessagesToSendList.
		/// </summary>
		static Delegate? cb_cleanUpJsonMessagesToSendList;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetCleanUpJsonMessagesToSendListHandler ()
		{
			if (cb_cleanUpJsonMessagesToSendList is null)
				cb_cleanUpJsonMessagesToSendList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CleanUpJsonMessagesToSendList);
			return cb_cleanUpJsonMessagesToSendList;
		}

		/// <summary>
		/// Forwards the Java call to the managed method.
		/// </summary>
		static void n_CleanUpJsonMessagesToSendList (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CleanUpJsonMessagesToSendList ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='cleanUpJsonMessagesToSendList' and count(parameter)=0]"
		[Register ("cleanUpJsonMessagesToSendList", "()V", "GetCleanUpJsonMessagesToSendListHandler")]
		protected virtual unsafe void CleanUpJsonMessagesToSendList ()
		{
			// Protected and argument-free; only subclasses or this type can call it from managed
			// code.
			const string __id = "cleanUpJsonMessagesToSendList.()V";
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to close; _JniMarshal_PP_I returns the int result.
		/// </summary>
		static Delegate? cb_close;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close is null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Returns the managed Close result, so an override's value reaches Java.
		/// </summary>
		static int n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __result = __this.Close ();
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()I", "GetCloseHandler")]
		public virtual unsafe int Close ()
		{
			// Public counterpart to Open; the int result is returned untouched and its meaning is
			// left to the caller. The wrapper itself stays usable, since its peer is not released
			// here.
			const string __id = "close.()I";
		
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to ctrlError(int).
		/// </summary>
		static Delegate? cb_ctrlError_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetCtrlError_IHandler ()
		{
			if (cb_ctrlError_I is null)
				cb_ctrlError_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_CtrlError_I);
			return cb_ctrlError_I;
		}

		/// <summary>
		/// The error code arrives as an int and goes straight to the virtual CtrlError.
		/// </summary>
		static void n_CtrlError_I (IntPtr jnienv, IntPtr native__this, int errorCode)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CtrlError (errorCode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='ctrlError' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("ctrlError", "(I)V", "GetCtrlError_IHandler")]
		protected virtual unsafe void CtrlError (int errorCode)
		{
			// Protected, so only this type and subclasses can call ctrlError from managed code; a
			// subclass can also override it to see calls made from Java.
			const string __id = "ctrlError.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The code is passed through as given; no table of codes is consulted here.
			__args [0] = new JniArgumentValue (errorCode);
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to ctrlRejectMethodCall(int).
		/// </summary>
		static Delegate? cb_ctrlRejectMethodCall_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetCtrlRejectMethodCall_IHandler ()
		{
			if (cb_ctrlRejectMethodCall_I is null)
				cb_ctrlRejectMethodCall_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_CtrlRejectMethodCall_I);
			return cb_ctrlRejectMethodCall_I;
		}

		/// <summary>
		/// Forwards the reject code to the virtual CtrlRejectMethodCall.
		/// </summary>
		static void n_CtrlRejectMethodCall_I (IntPtr jnienv, IntPtr native__this, int rejectCode)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CtrlRejectMethodCall (rejectCode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='ctrlRejectMethodCall' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("ctrlRejectMethodCall", "(I)V", "GetCtrlRejectMethodCall_IHandler")]
		protected virtual unsafe void CtrlRejectMethodCall (int rejectCode)
		{
			// Protected like CtrlError and forwarding an int code unchanged to Java.
			const string __id = "ctrlRejectMethodCall.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rejectCode);
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The parameterless Dispose below hides Java.Lang.Object.Dispose() instead of overriding
		/// it. A call through a CynoliaCtrl-typed reference runs the Java dispose() method and leaves
		/// the managed peer and its JNI global reference in place. A call through IDisposable (for
		/// example a using statement) or through a Java.Lang.Object reference reaches the base
		/// Dispose, which releases the peer and does not call the Java dispose(). A caller that
		/// wants both must make both calls, Java dispose() first, because after the peer is
		/// released its Handle is zero and calls through it cannot reach the Java object.
		/// </summary>
		static Delegate? cb_dispose;
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The runtime names this handler in the Register attribute of the parameterless Dispose
		/// below.
		/// </summary>
		static Delegate GetDisposeHandler ()
		{
			if (cb_dispose is null)
				cb_dispose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Dispose);
			return cb_dispose;
		}

		/// <summary>
		/// __this is typed CynoliaCtrl, so this calls the parameterless Dispose declared below,
		/// which forwards to Java's dispose() unless a subclass overrides it.
		/// </summary>
		static void n_Dispose (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Dispose ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='dispose' and count(parameter)=0]"
		[Register ("dispose", "()V", "GetDisposeHandler")]
		public virtual unsafe void Dispose ()
		{
			// Calls only the Java dispose(); the peer and its reference are left as they are, as
			// the summary above explains.
			const string __id = "dispose.()V";
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The Dispose(bool) below is declared virtual, not override, so it starts a new slot. A
		/// call made through a Java.Lang.Object reference binds to the base Dispose(bool), not this
		/// one. Only calls through a CynoliaCtrl-typed reference, or from Java through n_Dispose_Z,
		/// run the Java dispose(boolean).
		/// </summary>
		static Delegate? cb_dispose_Z;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetDispose_ZHandler ()
		{
			if (cb_dispose_Z is null)
				cb_dispose_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Dispose_Z);
			return cb_dispose_Z;
		}

		/// <summary>
		/// The boolean arrives already converted and goes to CynoliaCtrl's Dispose(bool), not the
		/// one on Java.Lang.Object.
		/// </summary>
		static void n_Dispose_Z (IntPtr jnienv, IntPtr native__this, bool disposing)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Dispose (disposing);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='dispose' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("dispose", "(Z)V", "GetDispose_ZHandler")]
		protected virtual unsafe void Dispose (bool disposing)
		{
			// The "(Z)V" key selects the Java overload with one boolean parameter, which keeps it
			// apart from dispose() above.
			const string __id = "dispose.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (disposing);
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate? cb_getTLDTag_arrayBarrayB;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetTLDTag_arrayBarrayBHandler ()
		{
			// _JniMarshal_PPLL_L takes two object references and returns one, matching the two
			// byte arrays in and the byte array out.
			if (cb_getTLDTag_arrayBarrayB is null)
				cb_getTLDTag_arrayBarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetTLDTag_arrayBarrayB);
			return cb_getTLDTag_arrayBarrayB;
		}

		/// <summary>
		/// Java arrays are copied into managed arrays, the managed method runs, and the result is
		/// copied into a new Java array. Then the managed inputs are copied back into the Java
		/// arrays, so any bytes an override wrote into them reach the Java caller.
		/// </summary>
		static IntPtr n_GetTLDTag_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_wantedTldTag, IntPtr native_tldBuffer)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java array gives a null managed array here, which is why the copy-back below
			// checks for null.
			byte[] wantedTldTag = (byte[]?) JNIEnv.GetArray (native_wantedTldTag, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] tldBuffer = (byte[]?) JNIEnv.GetArray (native_tldBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The call runs before the copy-back lines, so the arrays are copied back only after
			// the override has finished writing to them.
			var __ret = JNIEnv.NewArray (__this.GetTLDTag (wantedTldTag, tldBuffer));
			if (wantedTldTag is not null) JNIEnv.CopyArray (wantedTldTag, native_wantedTldTag);
			if (tldBuffer is not null) JNIEnv.CopyArray (tldBuffer, native_tldBuffer);
			// Java takes over the new array's local reference as the return value.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTLDTag' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("getTLDTag", "([B[B)[B", "GetGetTLDTag_arrayBarrayBHandler")]
		public virtual unsafe byte[] GetTLDTag (byte[]? wantedTldTag, byte[]? tldBuffer)
		{
			// For example, with a 2-byte wantedTldTag and a 10-byte tldBuffer, Java arrays of 2
			// and 10 bytes are created and filled, getTLDTag runs on them, any bytes Java wrote
			// are copied back into the same managed arrays, and the returned Java array becomes a
			// new managed byte[] of its own length.
			const string __id = "getTLDTag.([B[B)[B";
			// NewArray copies the managed bytes into a new Java array, so Java never works on
			// managed memory directly.
			IntPtr native_wantedTldTag = JNIEnv.NewArray (wantedTldTag);
			IntPtr native_tldBuffer = JNIEnv.NewArray (tldBuffer);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_wantedTldTag);
				__args [1] = new JniArgumentValue (native_tldBuffer);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetArray copies the returned bytes into a new managed array, then
				// TransferLocalRef releases the local reference.
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Copy-back and delete happen only for a non-null input, because no Java array
				// needs handling for a null one.
				if (wantedTldTag is not null) {
					// Copies Java's array back before deleting the reference, so a change Java
					// made to the input is visible to the caller afterwards.
					JNIEnv.CopyArray (native_wantedTldTag, wantedTldTag);
					JNIEnv.DeleteLocalRef (native_wantedTldTag);
				}
				if (tldBuffer is not null) {
					JNIEnv.CopyArray (native_tldBuffer, tldBuffer);
					JNIEnv.DeleteLocalRef (native_tldBuffer);
				}
				// Keeps the managed arrays alive until all copying is done.
				GC.KeepAlive (wantedTldTag);
				GC.KeepAlive (tldBuffer);
			}
		}

#pragma warning disable 0169
		static Delegate? cb_getTerminalDeviceData_TLD;
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The runtime names this handler in GetTerminalDeviceData_TLD's Register attribute.
		/// </summary>
		static Delegate GetGetTerminalDeviceData_TLDHandler ()
		{
			if (cb_getTerminalDeviceData_TLD is null)
				cb_getTerminalDeviceData_TLD = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerminalDeviceData_TLD);
			return cb_getTerminalDeviceData_TLD;
		}

		/// <summary>
		/// Copies the managed result into a new Java byte array; Java takes over that local
		/// reference.
		/// </summary>
		static IntPtr n_GetTerminalDeviceData_TLD (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetTerminalDeviceData_TLD ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='getTerminalDeviceData_TLD' and count(parameter)=0]"
		[Register ("getTerminalDeviceData_TLD", "()[B", "GetGetTerminalDeviceData_TLDHandler")]
		public virtual unsafe byte[] GetTerminalDeviceData_TLD ()
		{
			// Returns a fresh managed copy on each call, so changing the returned array does not
			// change Java's data.
			const string __id = "getTerminalDeviceData_TLD.()[B";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Copies the bytes into a new array and releases the local reference Java returned.
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to open.
		/// </summary>
		static Delegate? cb_open;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetOpenHandler ()
		{
			if (cb_open is null)
				cb_open = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Open);
			return cb_open;
		}

		/// <summary>
		/// Returns the managed Open result, so a subclass override decides what Java receives.
		/// </summary>
		static int n_Open (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __result = __this.Open ();
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='open' and count(parameter)=0]"
		[Register ("open", "()I", "GetOpenHandler")]
		public virtual unsafe int Open ()
		{
			// Must be called on a constructed peer; the int result is returned as Java gives it,
			// with no managed interpretation.
			const string __id = "open.()I";
		
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to removeCynoliaCtrlEventListener.
		/// </summary>
		static Delegate? cb_removeCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetRemoveCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_Handler ()
		{
			if (cb_removeCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_ is null)
				cb_removeCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_);
			return cb_removeCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_;
		}

		/// <summary>
		/// Both references belong to the JNI call; the listener is looked up and handed to the
		/// virtual method.
		/// </summary>
		static void n_RemoveCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cynoliaCtrlEventListener)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener cynoliaCtrlEventListener = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (native_cynoliaCtrlEventListener, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveCynoliaCtrlEventListener (cynoliaCtrlEventListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='removeCynoliaCtrlEventListener' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.CynoliaCtrlEventListener']]"
		[Register ("removeCynoliaCtrlEventListener", "(Leu/nets/cynolia/client/CynoliaCtrlEventListener;)V", "GetRemoveCynoliaCtrlEventListener_Leu_nets_cynolia_client_CynoliaCtrlEventListener_Handler")]
		public virtual unsafe void RemoveCynoliaCtrlEventListener (global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? cynoliaCtrlEventListener)
		{
			// Mirrors AddCynoliaCtrlEventListener. Removal is decided by Java, so passing the same
			// managed listener means passing the same Java object handle.
			const string __id = "removeCynoliaCtrlEventListener.(Leu/nets/cynolia/client/CynoliaCtrlEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The same cast rule as in AddCynoliaCtrlEventListener applies: a non-null
				// listener must derive from Java.Lang.Object.
				__args [0] = new JniArgumentValue ((cynoliaCtrlEventListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cynoliaCtrlEventListener).Handle);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until Java returns.
				GC.KeepAlive (cynoliaCtrlEventListener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to sendJson.
		/// </summary>
		static Delegate? cb_sendJson_Leu_nets_cynolia_client_SendJsonArgs_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSendJson_Leu_nets_cynolia_client_SendJsonArgs_Handler ()
		{
			if (cb_sendJson_Leu_nets_cynolia_client_SendJsonArgs_ is null)
				cb_sendJson_Leu_nets_cynolia_client_SendJsonArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_SendJson_Leu_nets_cynolia_client_SendJsonArgs_);
			return cb_sendJson_Leu_nets_cynolia_client_SendJsonArgs_;
		}

		/// <summary>
		/// Unwraps this and the SendJsonArgs object for the virtual SendJson.
		/// </summary>
		static int n_SendJson_Leu_nets_cynolia_client_SendJsonArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_jsonArgs)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.SendJsonArgs jsonArgs = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.SendJsonArgs> (native_jsonArgs, JniHandleOwnership.DoNotTransfer)!;
			// The managed int result is what Java receives.
			int __result = __this.SendJson (jsonArgs);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='sendJson' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.SendJsonArgs']]"
		[Register ("sendJson", "(Leu/nets/cynolia/client/SendJsonArgs;)I", "GetSendJson_Leu_nets_cynolia_client_SendJsonArgs_Handler")]
		public virtual unsafe int SendJson (global::EU.Nets.Cynolia.Client.SendJsonArgs? jsonArgs)
		{
			// Follows the Administration pattern with SendJsonArgs; the JSON content stays inside
			// that Java object and is not converted here.
			const string __id = "sendJson.(Leu/nets/cynolia/client/SendJsonArgs;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (jsonArgs);
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the args wrapper alive for the call.
				GC.KeepAlive (jsonArgs);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to sendPendingPrintJsonMsg.
		/// </summary>
		static Delegate? cb_sendPendingPrintJsonMsg;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSendPendingPrintJsonMsgHandler ()
		{
			if (cb_sendPendingPrintJsonMsg is null)
				cb_sendPendingPrintJsonMsg = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_SendPendingPrintJsonMsg);
			return cb_sendPendingPrintJsonMsg;
		}

		/// <summary>
		/// Returns the managed method's int to Java.
		/// </summary>
		static int n_SendPendingPrintJsonMsg (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __result = __this.SendPendingPrintJsonMsg ();
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='sendPendingPrintJsonMsg' and count(parameter)=0]"
		[Register ("sendPendingPrintJsonMsg", "()I", "GetSendPendingPrintJsonMsgHandler")]
		protected virtual unsafe int SendPendingPrintJsonMsg ()
		{
			// Protected and argument-free, with an int result returned as Java gives it.
			const string __id = "sendPendingPrintJsonMsg.()I";
		
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to sendTLD.
		/// </summary>
		static Delegate? cb_sendTLD_Leu_nets_cynolia_client_SendTldArgs_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSendTLD_Leu_nets_cynolia_client_SendTldArgs_Handler ()
		{
			if (cb_sendTLD_Leu_nets_cynolia_client_SendTldArgs_ is null)
				cb_sendTLD_Leu_nets_cynolia_client_SendTldArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_SendTLD_Leu_nets_cynolia_client_SendTldArgs_);
			return cb_sendTLD_Leu_nets_cynolia_client_SendTldArgs_;
		}

		/// <summary>
		/// Unwraps this and the SendTldArgs object for the virtual SendTLD.
		/// </summary>
		static int n_SendTLD_Leu_nets_cynolia_client_SendTldArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_args)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.SendTldArgs args = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.SendTldArgs> (native_args, JniHandleOwnership.DoNotTransfer)!;
			// The managed result goes back to Java unchanged.
			int __result = __this.SendTLD (args);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='sendTLD' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.SendTldArgs']]"
		[Register ("sendTLD", "(Leu/nets/cynolia/client/SendTldArgs;)I", "GetSendTLD_Leu_nets_cynolia_client_SendTldArgs_Handler")]
		public virtual unsafe int SendTLD (global::EU.Nets.Cynolia.Client.SendTldArgs? args)
		{
			// Same shape as SendJson; the key's parameter type SendTldArgs is what tells the two
			// methods apart in Java.
			const string __id = "sendTLD.(Leu/nets/cynolia/client/SendTldArgs;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (args);
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the args wrapper alive until Java returns.
				GC.KeepAlive (args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cache for the int overload of setCardInfoAll; its name ends in _I so it does not clash
		/// with cb_setCardInfoAll_Z used by the CardInfoAll property.
		/// </summary>
		static Delegate? cb_setCardInfoAll_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetCardInfoAll_IHandler ()
		{
			if (cb_setCardInfoAll_I is null)
				cb_setCardInfoAll_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCardInfoAll_I);
			return cb_setCardInfoAll_I;
		}

		/// <summary>
		/// Forwards Java's int to the virtual SetCardInfoAll.
		/// </summary>
		static void n_SetCardInfoAll_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetCardInfoAll (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setCardInfoAll' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCardInfoAll", "(I)V", "GetSetCardInfoAll_IHandler")]
		public virtual unsafe void SetCardInfoAll (int value)
		{
			// The "(I)V" key selects setCardInfoAll(int), not the boolean overload the CardInfoAll
			// setter calls.
			const string __id = "setCardInfoAll.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to setMPosReceipts(int).
		/// </summary>
		static Delegate? cb_setMPosReceipts_I;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetMPosReceipts_IHandler ()
		{
			if (cb_setMPosReceipts_I is null)
				cb_setMPosReceipts_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMPosReceipts_I);
			return cb_setMPosReceipts_I;
		}

		/// <summary>
		/// Forwards the int to the virtual SetMPosReceipts.
		/// </summary>
		static void n_SetMPosReceipts_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMPosReceipts (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setMPosReceipts' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMPosReceipts", "(I)V", "GetSetMPosReceipts_IHandler")]
		public virtual unsafe void SetMPosReceipts (int value)
		{
			// A plain method, because MPosReceipt has no setter and this Java name does not match
			// its getter; the int goes to Java unchanged.
			const string __id = "setMPosReceipts.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to setSiteID(String).
		/// </summary>
		static Delegate? cb_setSiteID_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetSiteID_Ljava_lang_String_Handler ()
		{
			if (cb_setSiteID_Ljava_lang_String_ is null)
				cb_setSiteID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSiteID_Ljava_lang_String_);
			return cb_setSiteID_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies Java's string into a managed string before calling the virtual method; the
		/// reference stays owned by the JNI call.
		/// </summary>
		static void n_SetSiteID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_siteID)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string siteID = JNIEnv.GetString (native_siteID, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSiteID (siteID);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setSiteID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSiteID", "(Ljava/lang/String;)V", "GetSetSiteID_Ljava_lang_String_Handler")]
		protected virtual unsafe void SetSiteID (string? siteID)
		{
			// Protected writer for the read-only SiteID property; it follows the same
			// create-and-delete local reference steps as the string property setters.
			const string __id = "setSiteID.(Ljava/lang/String;)V";
			IntPtr native_siteID = JNIEnv.NewString (siteID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_siteID);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted even if Java throws.
				JNIEnv.DeleteLocalRef (native_siteID);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to setTerminalDeviceDataTLD(byte[]).
		/// </summary>
		static Delegate? cb_setTerminalDeviceDataTLD_arrayB;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTerminalDeviceDataTLD_arrayBHandler ()
		{
			if (cb_setTerminalDeviceDataTLD_arrayB is null)
				cb_setTerminalDeviceDataTLD_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTerminalDeviceDataTLD_arrayB);
			return cb_setTerminalDeviceDataTLD_arrayB;
		}

		/// <summary>
		/// Copies the Java array in, runs the override, then copies the managed array back, so
		/// bytes changed by the override reach the Java caller.
		/// </summary>
		static void n_SetTerminalDeviceDataTLD_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_terminalDeviceData)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] terminalDeviceData = (byte[]?) JNIEnv.GetArray (native_terminalDeviceData, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetTerminalDeviceDataTLD (terminalDeviceData);
			// Skipped when Java passed null, since then there is no array to copy into.
			if (terminalDeviceData is not null) JNIEnv.CopyArray (terminalDeviceData, native_terminalDeviceData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTerminalDeviceDataTLD' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTerminalDeviceDataTLD", "([B)V", "GetSetTerminalDeviceDataTLD_arrayBHandler")]
		protected virtual unsafe void SetTerminalDeviceDataTLD (byte[]? terminalDeviceData)
		{
			// Protected; the caller's array is copied into a new Java array for the call.
			const string __id = "setTerminalDeviceDataTLD.([B)V";
			IntPtr native_terminalDeviceData = JNIEnv.NewArray (terminalDeviceData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_terminalDeviceData);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and delete happen only for a non-null input. Copying back means any
				// change Java makes to the array during the call shows up in the caller's array.
				if (terminalDeviceData is not null) {
					JNIEnv.CopyArray (native_terminalDeviceData, terminalDeviceData);
					JNIEnv.DeleteLocalRef (native_terminalDeviceData);
				}
				// Keeps the managed array alive until copying has finished.
				GC.KeepAlive (terminalDeviceData);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to setTerminalSwcVersion(String).
		/// </summary>
		static Delegate? cb_setTerminalSwcVersion_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTerminalSwcVersion_Ljava_lang_String_Handler ()
		{
			if (cb_setTerminalSwcVersion_Ljava_lang_String_ is null)
				cb_setTerminalSwcVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTerminalSwcVersion_Ljava_lang_String_);
			return cb_setTerminalSwcVersion_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies Java's string into a managed string for the virtual method.
		/// </summary>
		static void n_SetTerminalSwcVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_terminalSwcVersion)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string terminalSwcVersion = JNIEnv.GetString (native_terminalSwcVersion, JniHandleOwnership.DoNotTransfer)!;
			__this.SetTerminalSwcVersion (terminalSwcVersion);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTerminalSwcVersion' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTerminalSwcVersion", "(Ljava/lang/String;)V", "GetSetTerminalSwcVersion_Ljava_lang_String_Handler")]
		protected virtual unsafe void SetTerminalSwcVersion (string? terminalSwcVersion)
		{
			// Protected writer for the read-only TerminalSwcVersion property; it uses the same
			// local reference steps as the string setters.
			const string __id = "setTerminalSwcVersion.(Ljava/lang/String;)V";
			IntPtr native_terminalSwcVersion = JNIEnv.NewString (terminalSwcVersion);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_terminalSwcVersion);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted whatever Java does.
				JNIEnv.DeleteLocalRef (native_terminalSwcVersion);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to setTerminalType(String).
		/// </summary>
		static Delegate? cb_setTerminalType_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetTerminalType_Ljava_lang_String_Handler ()
		{
			if (cb_setTerminalType_Ljava_lang_String_ is null)
				cb_setTerminalType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTerminalType_Ljava_lang_String_);
			return cb_setTerminalType_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed one and calls the virtual SetTerminalType.
		/// </summary>
		static void n_SetTerminalType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_terminalType)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string terminalType = JNIEnv.GetString (native_terminalType, JniHandleOwnership.DoNotTransfer)!;
			__this.SetTerminalType (terminalType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='setTerminalType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTerminalType", "(Ljava/lang/String;)V", "GetSetTerminalType_Ljava_lang_String_Handler")]
		protected virtual unsafe void SetTerminalType (string? terminalType)
		{
			// Protected and separate from the TerminalType field property at the end, which writes
			// the Java field directly without calling this method.
			const string __id = "setTerminalType.(Ljava/lang/String;)V";
			IntPtr native_terminalType = JNIEnv.NewString (terminalType);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_terminalType);
		
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted even when Java throws.
				JNIEnv.DeleteLocalRef (native_terminalType);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to transferAmount.
		/// </summary>
		static Delegate? cb_transferAmount_Leu_nets_cynolia_client_TransferAmountArgs_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetTransferAmount_Leu_nets_cynolia_client_TransferAmountArgs_Handler ()
		{
			if (cb_transferAmount_Leu_nets_cynolia_client_TransferAmountArgs_ is null)
				cb_transferAmount_Leu_nets_cynolia_client_TransferAmountArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_TransferAmount_Leu_nets_cynolia_client_TransferAmountArgs_);
			return cb_transferAmount_Leu_nets_cynolia_client_TransferAmountArgs_;
		}

		/// <summary>
		/// Unwraps this and the TransferAmountArgs object for the virtual TransferAmount.
		/// </summary>
		static int n_TransferAmount_Leu_nets_cynolia_client_TransferAmountArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_args)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.TransferAmountArgs args = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferAmountArgs> (native_args, JniHandleOwnership.DoNotTransfer)!;
			// Java receives the managed int result unchanged.
			int __result = __this.TransferAmount (args);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='transferAmount' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.TransferAmountArgs']]"
		[Register ("transferAmount", "(Leu/nets/cynolia/client/TransferAmountArgs;)I", "GetTransferAmount_Leu_nets_cynolia_client_TransferAmountArgs_Handler")]
		public virtual unsafe int TransferAmount (global::EU.Nets.Cynolia.Client.TransferAmountArgs? args)
		{
			// Follows the Administration pattern; any amount lives inside the args object and is
			// not read or converted on the managed side.
			const string __id = "transferAmount.(Leu/nets/cynolia/client/TransferAmountArgs;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (args);
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the args wrapper alive until Java returns.
				GC.KeepAlive (args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to transferCardData.
		/// </summary>
		static Delegate? cb_transferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetTransferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_Handler ()
		{
			if (cb_transferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_ is null)
				cb_transferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_TransferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_);
			return cb_transferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_;
		}

		/// <summary>
		/// Unwraps this and the TransferCardDataArgs object for the virtual TransferCardData.
		/// </summary>
		static int n_TransferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_args)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.TransferCardDataArgs args = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TransferCardDataArgs> (native_args, JniHandleOwnership.DoNotTransfer)!;
			// The managed int result goes straight back to Java.
			int __result = __this.TransferCardData (args);
			return __result;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='transferCardData' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.TransferCardDataArgs']]"
		[Register ("transferCardData", "(Leu/nets/cynolia/client/TransferCardDataArgs;)I", "GetTransferCardData_Leu_nets_cynolia_client_TransferCardDataArgs_Handler")]
		public virtual unsafe int TransferCardData (global::EU.Nets.Cynolia.Client.TransferCardDataArgs? args)
		{
			// Same shape as TransferAmount, with TransferCardDataArgs as the argument; the card
			// data stays inside the Java object.
			const string __id = "transferCardData.(Leu/nets/cynolia/client/TransferCardDataArgs;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (args);
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the args wrapper alive for the call.
				GC.KeepAlive (args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for Java calls to writePropertiesToFile.
		/// </summary>
		static Delegate? cb_writePropertiesToFile;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetWritePropertiesToFileHandler ()
		{
			if (cb_writePropertiesToFile is null)
				cb_writePropertiesToFile = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_WritePropertiesToFile);
			return cb_writePropertiesToFile;
		}

		/// <summary>
		/// Forwards the Java call to the managed method, so a subclass can replace it.
		/// </summary>
		static void n_WritePropertiesToFile (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.CynoliaCtrl __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.WritePropertiesToFile ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrl']/method[@name='writePropertiesToFile' and count(parameter)=0]"
		[Register ("writePropertiesToFile", "()V", "GetWritePropertiesToFileHandler")]
		public virtual unsafe void WritePropertiesToFile ()
		{
			// Public and argument-free. The property setters above do not call it, so any writing
			// to a file happens only when this method runs.
			const string __id = "writePropertiesToFile.()V";
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Reads and writes the Java instance field eventDispatcher directly through JNI field
		/// access. No Java getter or setter runs, so nothing on the Java side sees the change, and
		/// the property is not virtual, so subclasses cannot intercept it.
		/// </summary>
		[global::Android.Runtime.Register ("eventDispatcher")]
		protected EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher EventDispatcher {
			get {
				// Field keys are "name.type descriptor" with no parentheses, unlike method keys;
				// _members resolves and caches the field ID the same way.
				const string __id = "eventDispatcher.Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// GetObjectValue returns a local reference, which TransferLocalRef lets GetObject
				// take over and release. The ! only satisfies the nullability checker.
				return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "eventDispatcher.Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;";
				// ToLocalJniHandle makes a local reference to store. Once the Java field holds the
				// object, that local reference is no longer needed and the finally block deletes
				// it.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java field fileAccessApplCtrl; like the other FileAccess fields
		/// below, it skips any Java logic.
		/// </summary>
		[global::Android.Runtime.Register ("fileAccessApplCtrl")]
		protected EU.Nets.Cynolia.Log.FileAccess FileAccessApplCtrl {
			get {
				const string __id = "fileAccessApplCtrl.Leu/nets/cynolia/log/FileAccess;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Takes over and releases the local reference returned by the field read.
				return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Log.FileAccess> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "fileAccessApplCtrl.Leu/nets/cynolia/log/FileAccess;";
				// Local reference used only for the store, then deleted in finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java field fileAccessCynoliaCtrl, with the same take-over and
		/// delete steps as its neighbours.
		/// </summary>
		[global::Android.Runtime.Register ("fileAccessCynoliaCtrl")]
		protected EU.Nets.Cynolia.Log.FileAccess FileAccessCynoliaCtrl {
			get {
				const string __id = "fileAccessCynoliaCtrl.Leu/nets/cynolia/log/FileAccess;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// The field read's local reference is taken over and released here.
				return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Log.FileAccess> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "fileAccessCynoliaCtrl.Leu/nets/cynolia/log/FileAccess;";
				// The Java field keeps its own reference, so deleting this local one does not drop
				// the object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java field fileAccessHostCtrl.
		/// </summary>
		[global::Android.Runtime.Register ("fileAccessHostCtrl")]
		protected EU.Nets.Cynolia.Log.FileAccess FileAccessHostCtrl {
			get {
				const string __id = "fileAccessHostCtrl.Leu/nets/cynolia/log/FileAccess;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Takes over and releases the local reference from the field read.
				return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Log.FileAccess> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "fileAccessHostCtrl.Leu/nets/cynolia/log/FileAccess;";
				// Local reference for the store, deleted in finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java field fileAccessLinkCtrl.
		/// </summary>
		[global::Android.Runtime.Register ("fileAccessLinkCtrl")]
		protected EU.Nets.Cynolia.Log.FileAccess FileAccessLinkCtrl {
			get {
				const string __id = "fileAccessLinkCtrl.Leu/nets/cynolia/log/FileAccess;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Takes over and releases the local reference from the field read.
				return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Log.FileAccess> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "fileAccessLinkCtrl.Leu/nets/cynolia/log/FileAccess;";
				// Local reference for the store, deleted in finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Public, so any caller can read or write the Java field _exitThread directly. A boolean
		/// is copied by value in both directions and needs no reference cleanup.
		/// </summary>
		[global::Android.Runtime.Register ("_exitThread")]
		public bool ExitThread {
			get {
				const string __id = "_exitThread.Z";
				// Reads the field's current value on every access; nothing is cached on the
				// managed side.
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "_exitThread.Z";
				// Writes the field without calling any Java method, so no Java code runs as part
				// of the change.
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Direct access to the Java field _inputValidator, bypassing any Java getter or setter.
		/// </summary>
		[global::Android.Runtime.Register ("_inputValidator")]
		protected EU.Nets.Cynolia.Client.InputValidator InputValidator {
			get {
				const string __id = "_inputValidator.Leu/nets/cynolia/client/InputValidator;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Takes over and releases the local reference from the field read.
				return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "_inputValidator.Leu/nets/cynolia/client/InputValidator;";
				// Local reference for the store, deleted in finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java field _msgQueueMap; the wrapper is looked up afresh on each
		/// read.
		/// </summary>
		[global::Android.Runtime.Register ("_msgQueueMap")]
		protected EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap MsgQueueMap {
			get {
				const string __id = "_msgQueueMap.Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Takes over and releases the local reference from the field read.
				return global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "_msgQueueMap.Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;";
				// Local reference for the store, deleted in finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java byte array field _TerminalDeviceData_TLD. Unlike
		/// GetTerminalDeviceData_TLD, no Java method runs, and the array is exposed as
		/// IList&lt;byte&gt;.
		/// </summary>
		[global::Android.Runtime.Register ("_TerminalDeviceData_TLD")]
		protected System.Collections.Generic.IList<byte> TerminalDeviceDataTLD {
			get {
				const string __id = "_TerminalDeviceData_TLD.[B";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Wraps the array reference returned by the field read and takes over that local
				// reference.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "_TerminalDeviceData_TLD.[B";
				// Turns the list into a local reference to a Java byte array for the store; it is
				// deleted after SetValue.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java string field _TerminalType. It is distinct from the TermType
		/// property and the SetTerminalType method, which both go through Java methods.
		/// </summary>
		[global::Android.Runtime.Register ("_TerminalType")]
		protected string TerminalType {
			get {
				const string __id = "_TerminalType.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Copies the characters and releases the local reference from the field read; the
				// ! only satisfies the nullability checker.
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "_TerminalType.Ljava/lang/String;";
				// Creates a Java string for the store; the field keeps its own reference, and the
				// local one is deleted in finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
#pragma warning restore 0108
