/*
 * Wraps a Java event-dispatcher object so .NET code can construct it, read its listener, raise
 * each of its fire_ events and set its file-access object. Calls cross in both directions. Each
 * managed member converts its arguments to JNI values and invokes the matching Java method through
 * the shared static _members cache. Each nested n_ function is reached through the handler getter
 * named in a Register attribute; it converts Java's arguments back to managed values and calls the
 * managed virtual, so a managed subclass can override an event. Strings and byte arrays cross as
 * JNI local references that each call creates and deletes itself, and the public constructor must
 * attach a Java handle before any other member is used.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Client;

// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlEventDispatcher']"
[global::Android.Runtime.Register ("eu/nets/cynolia/client/CynoliaCtrlEventDispatcher", DoNotGenerateAcw=true)]
[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute' may break functionality when trimming application code", Justification = "Library should not be linked/trimmed using c7347ce9-8ee2-41a8-984e-c50eec5c45b0 and 366ea7ac-c52a-4d7d-ae01-3bf2fa329656.")]
public partial class CynoliaCtrlEventDispatcher : global::Java.Lang.Object {
	/// <summary>
	/// Per-class cache of JNI method and field IDs, keyed by the JNI class name. Every member below
	/// looks up its Java method or field here with a "name.descriptor" string, so each string must
	/// match the Java class exactly or the lookup fails at run time.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/CynoliaCtrlEventDispatcher", typeof (CynoliaCtrlEventDispatcher));

	/// <summary>
	/// Raw JNI handle of the Java class, read from the same cache. The new modifier hides the base
	/// class member of the same name, so code that asks this type for its class gets this class and
	/// not java.lang.Object.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Gives the Java.Lang.Object base class the shared cache, which it uses for calls it makes on
	/// this instance. It is hidden from debugger and editor listings because callers are not meant
	/// to use it directly.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType give the class handle and managed type that the base class
	/// compares against when it chooses between a virtual and a non-virtual Java call on this
	/// instance.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		// ManagedPeerType is this wrapper type, not the runtime type of the instance, which is
		// what lets a managed subclass be told apart from the bound type itself.
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used by the runtime to wrap a Java object that already exists. The transfer value says
	/// whether this wrapper takes over the given reference or only borrows it; no Java object is
	/// created and no Java constructor runs.
	/// </summary>
	protected CynoliaCtrlEventDispatcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlEventDispatcher']/constructor[@name='CynoliaCtrlEventDispatcher' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.util.EventListenerList']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute' may break functionality when trimming application code", Justification = "Library should not be linked/trimmed using c7347ce9-8ee2-41a8-984e-c50eec5c45b0 and 366ea7ac-c52a-4d7d-ae01-3bf2fa329656.")]
	[global::Android.Runtime.Register (".ctor", "(Leu/nets/cynolia/util/EventListenerList;)V", "")]
	public unsafe CynoliaCtrlEventDispatcher (global::EU.Nets.Cynolia.Util.EventListenerList eventList)
		: base (
			IntPtr.Zero,
			JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle means the base constructor has already bound this wrapper to a Java
		// object, as happens when Java created the object and the runtime is building its managed
		// peer. Running the Java constructor again would create a second object, so the method
		// returns here.
		if (Handle != IntPtr.Zero)
			return;

		// The try exists only so that the finally block keeps eventList alive through every native
		// call, including one that throws.
		try {
			// One JNI argument slot on the stack, matching the single parameter in the descriptor.
			// Stack memory needs no freeing but is valid only inside this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null eventList is passed as a null Java reference. Otherwise the wrapper's handle
			// is borrowed, not duplicated, so the wrapper must stay reachable until both create
			// calls return.
			__args [0] = new JniArgumentValue (eventList == null ? IntPtr.Zero : ((global::Java.Lang.Object) eventList).Handle);
			// Allocates the Java object without running its constructor. Passing GetType() rather
			// than this class means a managed subclass gets an object of its own Java peer class.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/util/EventListenerList;)V", GetType (), __args);
			// TransferLocalRef makes this wrapper own the returned local reference. The wrapper
			// keeps a lasting reference in its place and releases the local one, so Handle stays
			// valid after this call returns.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the allocated object with the same descriptor and
			// arguments. It comes after SetHandle so the object is already tied to this wrapper if
			// the Java constructor calls back into an overridden managed method.
			_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/util/EventListenerList;)V", this, __args);
		} finally {
			// Keeps eventList from being collected, and its handle from being released, while the
			// native calls above may still be using that handle.
			global::System.GC.KeepAlive (eventList);
		}
	}

	/// <summary>
	/// Cached marshaling delegate for getListener. It stays null until the handler getter first
	/// runs and is then reused for every later registration.
	/// </summary>
	static Delegate? cb_getListener;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute on Listener. The runtime calls it when it registers native
	/// methods for a managed subclass, so that Java's getListener reaches the managed getter.
	/// </summary>
	static Delegate GetGetListenerHandler ()
	{
		// Returns the existing delegate, so repeated registrations share one instance.
		if (cb_getListener is not null)
			return cb_getListener;
		// CreateDelegate wraps the static function in a delegate whose type must match the
		// function's parameter list exactly. The wrapper lets the runtime handle a managed
		// exception before control returns to Java.
		cb_getListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetListener);
		return cb_getListener;

		// The entry point that Java reaches for getListener. It finds the managed peer for the
		// Java this, reads its Listener, and returns a new local reference that belongs to the JVM
		// once the call returns.
		static IntPtr n_GetListener (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI this reference belongs to the calling frame.
			// The lookup returns the existing managed wrapper, and the null-forgiving operator
			// assumes that a wrapper is found.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle creates a fresh local reference for Java to receive; a null
			// listener becomes a zero handle, which Java sees as null.
			var __ret = JNIEnv.ToLocalJniHandle (__this.Listener);
			return __ret;
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Reads the listener from Java on every access rather than caching it, so it reflects what the
	/// Java object holds at that moment. It is protected and virtual so a subclass can supply its
	/// own listener, which Java then receives through n_GetListener.
	/// </summary>
	protected unsafe virtual global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? Listener {
		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlEventDispatcher']/method[@name='getListener' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute' may break functionality when trimming application code", Justification = "Library should not be linked/trimmed using c7347ce9-8ee2-41a8-984e-c50eec5c45b0 and 366ea7ac-c52a-4d7d-ae01-3bf2fa329656.")]
		[global::Android.Runtime.Register ("getListener", "()Leu/nets/cynolia/client/CynoliaCtrlEventListener;", "GetGetListenerHandler")]
		get {
			// Method key in the form name.descriptor. The descriptor says there are no parameters
			// and that an object of the listener type is returned.
			const string __id = "getListener.()Leu/nets/cynolia/client/CynoliaCtrlEventListener;";
			// There are no arguments, so the argument pointer is null. The returned local
			// reference now belongs to this call.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef hands that local reference to GetObject, which releases it after
			// wrapping. A null Java result comes back as null; otherwise the result is exposed
			// through the listener interface.
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Lazily filled delegate for fire_OnBarcodeReader, following the same cache-once pattern as
	/// getListener.
	/// </summary>
	static Delegate? cb_fire_OnBarcodeReader_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute on Fire_OnBarcodeReader and called by the runtime only when
	/// a managed subclass needs its override reachable from Java.
	/// </summary>
	static Delegate GetFire_OnBarcodeReader_Ljava_lang_String_Handler ()
	{
		if (cb_fire_OnBarcodeReader_Ljava_lang_String_ is not null)
			return cb_fire_OnBarcodeReader_Ljava_lang_String_;
		// The delegate type takes env, this and one object reference and returns nothing, matching
		// the three parameters of the nested function.
		cb_fire_OnBarcodeReader_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Fire_OnBarcodeReader_Ljava_lang_String_);
		return cb_fire_OnBarcodeReader_Ljava_lang_String_;

		// Java's call into a managed override. The Java string is copied into a managed string,
		// with null staying null, and the JNI reference itself is left for the JVM to free when
		// the call returns.
		static void n_Fire_OnBarcodeReader_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_barcodeReaderText)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var barcodeReaderText = JNIEnv.GetString (native_barcodeReaderText, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a subclass override runs. If the subclass does not
			// override, the base method below calls the Java method again, this time
			// non-virtually.
			__this.Fire_OnBarcodeReader (barcodeReaderText);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnBarcodeReader taking one String. Calling it from managed code forwards
	/// the text to Java, and overriding it in a subclass makes Java's calls land in the override.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnBarcodeReader", "(Ljava/lang/String;)V", "GetFire_OnBarcodeReader_Ljava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnBarcodeReader (string? barcodeReaderText)
	{
		const string __id = "fire_OnBarcodeReader.(Ljava/lang/String;)V";
		// Creates the Java string before the try so that the finally can delete it. Null text
		// gives a zero handle, which Java receives as null.
		IntPtr native_barcodeReaderText = JNIEnv.NewString (barcodeReaderText);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_barcodeReaderText);
			// InvokeVirtualVoidMethod makes a virtual Java call when the instance is exactly this
			// type. When the instance is a managed subclass, it calls this class's Java method
			// non-virtually, so an override that calls base does not re-enter itself through Java.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Deleting in finally frees the local reference even if the Java method throws. The
			// JVM's table of local references is limited, and references made on a thread that
			// does not return to Java are not freed automatically.
			JNIEnv.DeleteLocalRef (native_barcodeReaderText);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnDisplayText, created on first registration and reused afterwards.
	/// </summary>
	static Delegate? cb_fire_OnDisplayText_IILjava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named in the Register attribute on Fire_OnDisplayText.
	/// </summary>
	static Delegate GetFire_OnDisplayText_IILjava_lang_String_Handler ()
	{
		if (cb_fire_OnDisplayText_IILjava_lang_String_ is not null)
			return cb_fire_OnDisplayText_IILjava_lang_String_;
		// The marshal type lists two ints between this and the text reference, in the same order
		// as the nested function's parameters.
		cb_fire_OnDisplayText_IILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_V) n_Fire_OnDisplayText_IILjava_lang_String_);
		return cb_fire_OnDisplayText_IILjava_lang_String_;

		// The two ints arrive as plain values and need no conversion; only the text handle is
		// turned into a managed string before the managed method is called.
		static void n_Fire_OnDisplayText_IILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int displaytextSourceID, int displaytextID, IntPtr native_text)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			__this.Fire_OnDisplayText (displaytextSourceID, displaytextID, text);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnDisplayText with descriptor (IILjava/lang/String;)V, which is two ints
	/// followed by a String.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnDisplayText", "(IILjava/lang/String;)V", "GetFire_OnDisplayText_IILjava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnDisplayText (int displaytextSourceID, int displaytextID, string? text)
	{
		const string __id = "fire_OnDisplayText.(IILjava/lang/String;)V";
		// The text handle is created before the try and is zero for null text.
		IntPtr native_text = JNIEnv.NewString (text);
		try {
			// Three slots in descriptor order: the source ID at 0, the text ID at 1 and the text
			// handle at 2. Swapping them would pass an int where Java expects a reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (displaytextSourceID);
			__args [1] = new JniArgumentValue (displaytextID);
			__args [2] = new JniArgumentValue (native_text);
			// Java runs the event with the same dispatch rule as the other fire_ methods: virtual
			// for this exact type, non-virtual for a managed subclass.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Only the string needs freeing; the int slots hold plain values.
			JNIEnv.DeleteLocalRef (native_text);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnError, created once per process on first registration.
	/// </summary>
	static Delegate? cb_fire_OnError_ILjava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute on Fire_OnError, which is how the runtime finds it.
	/// </summary>
	static Delegate GetFire_OnError_ILjava_lang_String_Handler ()
	{
		if (cb_fire_OnError_ILjava_lang_String_ is not null)
			return cb_fire_OnError_ILjava_lang_String_;
		// The marshal type matches one int and then one object reference after env and this.
		cb_fire_OnError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_Fire_OnError_ILjava_lang_String_);
		return cb_fire_OnError_ILjava_lang_String_;

		// Receives the error code as a plain int and the message as a JNI reference, which is
		// copied into a managed string or left null.
		static void n_Fire_OnError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int errorCode, IntPtr native_errorString)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var errorString = JNIEnv.GetString (native_errorString, JniHandleOwnership.DoNotTransfer);
			__this.Fire_OnError (errorCode, errorString);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnError with an int code followed by a String message.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnError", "(ILjava/lang/String;)V", "GetFire_OnError_ILjava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnError (int errorCode, string? errorString)
	{
		const string __id = "fire_OnError.(ILjava/lang/String;)V";
		// A null errorString is sent to Java as a null reference.
		IntPtr native_errorString = JNIEnv.NewString (errorString);
		try {
			// Two slots: the code at index 0 and the message handle at index 1, in the same order
			// as the descriptor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (errorCode);
			__args [1] = new JniArgumentValue (native_errorString);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Frees the message reference whether or not the Java call succeeds.
			JNIEnv.DeleteLocalRef (native_errorString);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnJsonReceived.
	/// </summary>
	static Delegate? cb_fire_OnJsonReceived_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named by the Register attribute on Fire_OnJsonReceived.
	/// </summary>
	static Delegate GetFire_OnJsonReceived_Ljava_lang_String_Handler ()
	{
		if (cb_fire_OnJsonReceived_Ljava_lang_String_ is not null)
			return cb_fire_OnJsonReceived_Ljava_lang_String_;
		cb_fire_OnJsonReceived_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Fire_OnJsonReceived_Ljava_lang_String_);
		return cb_fire_OnJsonReceived_Ljava_lang_String_;

		// The JSON text arrives as a Java string and is passed on as a managed string without
		// being parsed or checked; null stays null.
		static void n_Fire_OnJsonReceived_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_jsonData)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var jsonData = JNIEnv.GetString (native_jsonData, JniHandleOwnership.DoNotTransfer);
			__this.Fire_OnJsonReceived (jsonData);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnJsonReceived taking one String. The managed side treats the payload
	/// only as text.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnJsonReceived", "(Ljava/lang/String;)V", "GetFire_OnJsonReceived_Ljava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnJsonReceived (string? jsonData)
	{
		const string __id = "fire_OnJsonReceived.(Ljava/lang/String;)V";
		// The payload is copied into a new Java string, so a large payload is held twice until the
		// finally deletes the local reference.
		IntPtr native_jsonData = JNIEnv.NewString (jsonData);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_jsonData);
			// Single-argument virtual call; the ID lookup happens in the shared cache.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases the payload's local reference after the call.
			JNIEnv.DeleteLocalRef (native_jsonData);
		}
	}

	/// <summary>
	/// The delegate field and the handler name spell out the full parameter list, so an overload
	/// with a different list would get its own pair.
	/// </summary>
	static Delegate? cb_fire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter referenced by name from the Register attribute on Fire_OnLastFinancialResult;
	/// the two names must stay identical.
	/// </summary>
	static Delegate GetFire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_fire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ is not null)
			return cb_fire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		// The marshal delegate type must line up with the nested function's 32 values after env
		// and this; a mismatch would misread the arguments when Java makes the call.
		cb_fire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIILLILLLIILIILLLLLLLLLLLLLLLLL_V) n_Fire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
		return cb_fire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		// Receives 32 values: 8 int fields as plain ints and 24 string fields as JNI references.
		// Each reference is copied into a managed string, with null staying null, before the
		// managed method receives everything in the same order.
		static void n_Fire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_localModeResultData, int result, int accumulatorUpdate, int issuerId, IntPtr native_truncatedPAN, IntPtr native_timestamp, int verificationMethod, IntPtr native_sessionNumber, IntPtr native_stanAuth, IntPtr native_sequenceNumber, int totalAmount, int rejectionSource, IntPtr native_rejectionReason, int tipAmount, int surchargeAmount, IntPtr native_terminalID, IntPtr native_acquirerMerchantID, IntPtr native_cardIssuerName, IntPtr native_responseCode, IntPtr native_TCC, IntPtr native_AID, IntPtr native_TVR, IntPtr native_TSI, IntPtr native_ATC, IntPtr native_AED, IntPtr native_IAC, IntPtr native_OrganisationNumber, IntPtr native_BankAgent, IntPtr native_EncryptedPAN, IntPtr native_AccountType, IntPtr native_optionalData, IntPtr native_transactionType)
		{
			// The managed peer is found without taking ownership of Java's this reference.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var localModeResultData = JNIEnv.GetString (native_localModeResultData, JniHandleOwnership.DoNotTransfer);
			var truncatedPAN = JNIEnv.GetString (native_truncatedPAN, JniHandleOwnership.DoNotTransfer);
			var timestamp = JNIEnv.GetString (native_timestamp, JniHandleOwnership.DoNotTransfer);
			var sessionNumber = JNIEnv.GetString (native_sessionNumber, JniHandleOwnership.DoNotTransfer);
			var stanAuth = JNIEnv.GetString (native_stanAuth, JniHandleOwnership.DoNotTransfer);
			var sequenceNumber = JNIEnv.GetString (native_sequenceNumber, JniHandleOwnership.DoNotTransfer);
			var rejectionReason = JNIEnv.GetString (native_rejectionReason, JniHandleOwnership.DoNotTransfer);
			var terminalID = JNIEnv.GetString (native_terminalID, JniHandleOwnership.DoNotTransfer);
			var acquirerMerchantID = JNIEnv.GetString (native_acquirerMerchantID, JniHandleOwnership.DoNotTransfer);
			var cardIssuerName = JNIEnv.GetString (native_cardIssuerName, JniHandleOwnership.DoNotTransfer);
			var responseCode = JNIEnv.GetString (native_responseCode, JniHandleOwnership.DoNotTransfer);
			var TCC = JNIEnv.GetString (native_TCC, JniHandleOwnership.DoNotTransfer);
			var AID = JNIEnv.GetString (native_AID, JniHandleOwnership.DoNotTransfer);
			var TVR = JNIEnv.GetString (native_TVR, JniHandleOwnership.DoNotTransfer);
			var TSI = JNIEnv.GetString (native_TSI, JniHandleOwnership.DoNotTransfer);
			var ATC = JNIEnv.GetString (native_ATC, JniHandleOwnership.DoNotTransfer);
			var AED = JNIEnv.GetString (native_AED, JniHandleOwnership.DoNotTransfer);
			var IAC = JNIEnv.GetString (native_IAC, JniHandleOwnership.DoNotTransfer);
			var OrganisationNumber = JNIEnv.GetString (native_OrganisationNumber, JniHandleOwnership.DoNotTransfer);
			var BankAgent = JNIEnv.GetString (native_BankAgent, JniHandleOwnership.DoNotTransfer);
			var EncryptedPAN = JNIEnv.GetString (native_EncryptedPAN, JniHandleOwnership.DoNotTransfer);
			var AccountType = JNIEnv.GetString (native_AccountType, JniHandleOwnership.DoNotTransfer);
			var optionalData = JNIEnv.GetString (native_optionalData, JniHandleOwnership.DoNotTransfer);
			var transactionType = JNIEnv.GetString (native_transactionType, JniHandleOwnership.DoNotTransfer);
			// The argument order here must match the managed method's parameter order; every
			// parameter of a given type is the same type, so a misplaced argument would still
			// compile.
			__this.Fire_OnLastFinancialResult (localModeResultData, result, accumulatorUpdate, issuerId, truncatedPAN, timestamp, verificationMethod, sessionNumber, stanAuth, sequenceNumber, totalAmount, rejectionSource, rejectionReason, tipAmount, surchargeAmount, terminalID, acquirerMerchantID, cardIssuerName, responseCode, TCC, AID, TVR, TSI, ATC, AED, IAC, OrganisationNumber, BankAgent, EncryptedPAN, AccountType, optionalData, transactionType);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnLastFinancialResult with 32 parameters in the order of the C#
	/// signature.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnLastFinancialResult", "(Ljava/lang/String;IIILjava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetFire_OnLastFinancialResult_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnLastFinancialResult (string? localModeResultData, int result, int accumulatorUpdate, int issuerId, string? truncatedPAN, string? timestamp, int verificationMethod, string? sessionNumber, string? stanAuth, string? sequenceNumber, int totalAmount, int rejectionSource, string? rejectionReason, int tipAmount, int surchargeAmount, string? terminalID, string? acquirerMerchantID, string? cardIssuerName, string? responseCode, string? TCC, string? AID, string? TVR, string? TSI, string? ATC, string? AED, string? IAC, string? OrganisationNumber, string? BankAgent, string? EncryptedPAN, string? AccountType, string? optionalData, string? transactionType)
	{
		// The descriptor lists the String and int parameters in exactly the order of the C#
		// parameters. Changing one side without the other either breaks the method lookup or
		// assigns values to the wrong fields.
		const string __id = "fire_OnLastFinancialResult.(Ljava/lang/String;IIILjava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
		// All 24 string references are created before the try, and each null argument gives a zero
		// handle.
		IntPtr native_localModeResultData = JNIEnv.NewString (localModeResultData);
		IntPtr native_truncatedPAN = JNIEnv.NewString (truncatedPAN);
		IntPtr native_timestamp = JNIEnv.NewString (timestamp);
		IntPtr native_sessionNumber = JNIEnv.NewString (sessionNumber);
		IntPtr native_stanAuth = JNIEnv.NewString (stanAuth);
		IntPtr native_sequenceNumber = JNIEnv.NewString (sequenceNumber);
		IntPtr native_rejectionReason = JNIEnv.NewString (rejectionReason);
		IntPtr native_terminalID = JNIEnv.NewString (terminalID);
		IntPtr native_acquirerMerchantID = JNIEnv.NewString (acquirerMerchantID);
		IntPtr native_cardIssuerName = JNIEnv.NewString (cardIssuerName);
		IntPtr native_responseCode = JNIEnv.NewString (responseCode);
		IntPtr native_TCC = JNIEnv.NewString (TCC);
		IntPtr native_AID = JNIEnv.NewString (AID);
		IntPtr native_TVR = JNIEnv.NewString (TVR);
		IntPtr native_TSI = JNIEnv.NewString (TSI);
		IntPtr native_ATC = JNIEnv.NewString (ATC);
		IntPtr native_AED = JNIEnv.NewString (AED);
		IntPtr native_IAC = JNIEnv.NewString (IAC);
		IntPtr native_OrganisationNumber = JNIEnv.NewString (OrganisationNumber);
		IntPtr native_BankAgent = JNIEnv.NewString (BankAgent);
		IntPtr native_EncryptedPAN = JNIEnv.NewString (EncryptedPAN);
		IntPtr native_AccountType = JNIEnv.NewString (AccountType);
		IntPtr native_optionalData = JNIEnv.NewString (optionalData);
		IntPtr native_transactionType = JNIEnv.NewString (transactionType);
		try {
			// 32 slots, one for each parameter, with ints stored as values and strings as handles
			// by position. For example, totalAmount is the 11th parameter and sits at index 10,
			// followed by rejectionSource at 11 and the rejectionReason handle at 12.
			JniArgumentValue* __args = stackalloc JniArgumentValue [32];
			__args [0] = new JniArgumentValue (native_localModeResultData);
			__args [1] = new JniArgumentValue (result);
			__args [2] = new JniArgumentValue (accumulatorUpdate);
			__args [3] = new JniArgumentValue (issuerId);
			__args [4] = new JniArgumentValue (native_truncatedPAN);
			__args [5] = new JniArgumentValue (native_timestamp);
			__args [6] = new JniArgumentValue (verificationMethod);
			__args [7] = new JniArgumentValue (native_sessionNumber);
			__args [8] = new JniArgumentValue (native_stanAuth);
			__args [9] = new JniArgumentValue (native_sequenceNumber);
			__args [10] = new JniArgumentValue (totalAmount);
			__args [11] = new JniArgumentValue (rejectionSource);
			__args [12] = new JniArgumentValue (native_rejectionReason);
			__args [13] = new JniArgumentValue (tipAmount);
			__args [14] = new JniArgumentValue (surchargeAmount);
			__args [15] = new JniArgumentValue (native_terminalID);
			__args [16] = new JniArgumentValue (native_acquirerMerchantID);
			__args [17] = new JniArgumentValue (native_cardIssuerName);
			__args [18] = new JniArgumentValue (native_responseCode);
			__args [19] = new JniArgumentValue (native_TCC);
			__args [20] = new JniArgumentValue (native_AID);
			__args [21] = new JniArgumentValue (native_TVR);
			__args [22] = new JniArgumentValue (native_TSI);
			__args [23] = new JniArgumentValue (native_ATC);
			__args [24] = new JniArgumentValue (native_AED);
			__args [25] = new JniArgumentValue (native_IAC);
			__args [26] = new JniArgumentValue (native_OrganisationNumber);
			__args [27] = new JniArgumentValue (native_BankAgent);
			__args [28] = new JniArgumentValue (native_EncryptedPAN);
			__args [29] = new JniArgumentValue (native_AccountType);
			__args [30] = new JniArgumentValue (native_optionalData);
			__args [31] = new JniArgumentValue (native_transactionType);
			// A single call passes all 32 arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Each of the 24 string references is deleted whether or not the Java call throws;
			// deleting the zero handle from a null argument does nothing.
			JNIEnv.DeleteLocalRef (native_localModeResultData);
			JNIEnv.DeleteLocalRef (native_truncatedPAN);
			JNIEnv.DeleteLocalRef (native_timestamp);
			JNIEnv.DeleteLocalRef (native_sessionNumber);
			JNIEnv.DeleteLocalRef (native_stanAuth);
			JNIEnv.DeleteLocalRef (native_sequenceNumber);
			JNIEnv.DeleteLocalRef (native_rejectionReason);
			JNIEnv.DeleteLocalRef (native_terminalID);
			JNIEnv.DeleteLocalRef (native_acquirerMerchantID);
			JNIEnv.DeleteLocalRef (native_cardIssuerName);
			JNIEnv.DeleteLocalRef (native_responseCode);
			JNIEnv.DeleteLocalRef (native_TCC);
			JNIEnv.DeleteLocalRef (native_AID);
			JNIEnv.DeleteLocalRef (native_TVR);
			JNIEnv.DeleteLocalRef (native_TSI);
			JNIEnv.DeleteLocalRef (native_ATC);
			JNIEnv.DeleteLocalRef (native_AED);
			JNIEnv.DeleteLocalRef (native_IAC);
			JNIEnv.DeleteLocalRef (native_OrganisationNumber);
			JNIEnv.DeleteLocalRef (native_BankAgent);
			JNIEnv.DeleteLocalRef (native_EncryptedPAN);
			JNIEnv.DeleteLocalRef (native_AccountType);
			JNIEnv.DeleteLocalRef (native_optionalData);
			JNIEnv.DeleteLocalRef (native_transactionType);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnLocalMode. Its parameter list is the financial-result list with
	/// one more string.
	/// </summary>
	static Delegate? cb_fire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named in the Register attribute on Fire_OnLocalMode.
	/// </summary>
	static Delegate GetFire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_fire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ is not null)
			return cb_fire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		// This marshal type differs from the financial-result one by one extra reference for
		// XZCounter, so the two delegates cannot be swapped.
		cb_fire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIILLILLLIILIILLLLLLLLLLLLLLLLLL_V) n_Fire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
		return cb_fire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		// Receives 33 values: the same 8 ints plus 25 string references, with XZCounter placed
		// between optionalData and transactionType.
		static void n_Fire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_localModeResultData, int result, int accumulatorUpdate, int issuerId, IntPtr native_truncatedPAN, IntPtr native_timestamp, int verificationMethod, IntPtr native_sessionNumber, IntPtr native_stanAuth, IntPtr native_sequenceNumber, int totalAmount, int rejectionSource, IntPtr native_rejectionReason, int tipAmount, int surchargeAmount, IntPtr native_terminalID, IntPtr native_acquirerMerchantID, IntPtr native_cardIssuerName, IntPtr native_responseCode, IntPtr native_TCC, IntPtr native_AID, IntPtr native_TVR, IntPtr native_TSI, IntPtr native_ATC, IntPtr native_AED, IntPtr native_IAC, IntPtr native_OrganisationNumber, IntPtr native_BankAgent, IntPtr native_EncryptedPAN, IntPtr native_AccountType, IntPtr native_optionalData, IntPtr native_XZCounter, IntPtr native_transactionType)
		{
			// The managed peer is looked up first, then every string is converted before the
			// override is called.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var localModeResultData = JNIEnv.GetString (native_localModeResultData, JniHandleOwnership.DoNotTransfer);
			var truncatedPAN = JNIEnv.GetString (native_truncatedPAN, JniHandleOwnership.DoNotTransfer);
			var timestamp = JNIEnv.GetString (native_timestamp, JniHandleOwnership.DoNotTransfer);
			var sessionNumber = JNIEnv.GetString (native_sessionNumber, JniHandleOwnership.DoNotTransfer);
			var stanAuth = JNIEnv.GetString (native_stanAuth, JniHandleOwnership.DoNotTransfer);
			var sequenceNumber = JNIEnv.GetString (native_sequenceNumber, JniHandleOwnership.DoNotTransfer);
			var rejectionReason = JNIEnv.GetString (native_rejectionReason, JniHandleOwnership.DoNotTransfer);
			var terminalID = JNIEnv.GetString (native_terminalID, JniHandleOwnership.DoNotTransfer);
			var acquirerMerchantID = JNIEnv.GetString (native_acquirerMerchantID, JniHandleOwnership.DoNotTransfer);
			var cardIssuerName = JNIEnv.GetString (native_cardIssuerName, JniHandleOwnership.DoNotTransfer);
			var responseCode = JNIEnv.GetString (native_responseCode, JniHandleOwnership.DoNotTransfer);
			var TCC = JNIEnv.GetString (native_TCC, JniHandleOwnership.DoNotTransfer);
			var AID = JNIEnv.GetString (native_AID, JniHandleOwnership.DoNotTransfer);
			var TVR = JNIEnv.GetString (native_TVR, JniHandleOwnership.DoNotTransfer);
			var TSI = JNIEnv.GetString (native_TSI, JniHandleOwnership.DoNotTransfer);
			var ATC = JNIEnv.GetString (native_ATC, JniHandleOwnership.DoNotTransfer);
			var AED = JNIEnv.GetString (native_AED, JniHandleOwnership.DoNotTransfer);
			var IAC = JNIEnv.GetString (native_IAC, JniHandleOwnership.DoNotTransfer);
			var OrganisationNumber = JNIEnv.GetString (native_OrganisationNumber, JniHandleOwnership.DoNotTransfer);
			var BankAgent = JNIEnv.GetString (native_BankAgent, JniHandleOwnership.DoNotTransfer);
			var EncryptedPAN = JNIEnv.GetString (native_EncryptedPAN, JniHandleOwnership.DoNotTransfer);
			var AccountType = JNIEnv.GetString (native_AccountType, JniHandleOwnership.DoNotTransfer);
			var optionalData = JNIEnv.GetString (native_optionalData, JniHandleOwnership.DoNotTransfer);
			// XZCounter is converted like the other strings; it exists only in this event.
			var XZCounter = JNIEnv.GetString (native_XZCounter, JniHandleOwnership.DoNotTransfer);
			var transactionType = JNIEnv.GetString (native_transactionType, JniHandleOwnership.DoNotTransfer);
			// Argument order must match Fire_OnLocalMode's parameters, with XZCounter second to
			// last.
			__this.Fire_OnLocalMode (localModeResultData, result, accumulatorUpdate, issuerId, truncatedPAN, timestamp, verificationMethod, sessionNumber, stanAuth, sequenceNumber, totalAmount, rejectionSource, rejectionReason, tipAmount, surchargeAmount, terminalID, acquirerMerchantID, cardIssuerName, responseCode, TCC, AID, TVR, TSI, ATC, AED, IAC, OrganisationNumber, BankAgent, EncryptedPAN, AccountType, optionalData, XZCounter, transactionType);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnLocalMode; its Java parameter list must match the 33 C# parameters one
	/// for one.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnLocalMode", "(Ljava/lang/String;IIILjava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetFire_OnLocalMode_Ljava_lang_String_IIILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnLocalMode (string? localModeResultData, int result, int accumulatorUpdate, int issuerId, string? truncatedPAN, string? timestamp, int verificationMethod, string? sessionNumber, string? stanAuth, string? sequenceNumber, int totalAmount, int rejectionSource, string? rejectionReason, int tipAmount, int surchargeAmount, string? terminalID, string? acquirerMerchantID, string? cardIssuerName, string? responseCode, string? TCC, string? AID, string? TVR, string? TSI, string? ATC, string? AED, string? IAC, string? OrganisationNumber, string? BankAgent, string? EncryptedPAN, string? AccountType, string? optionalData, string? XZCounter, string? transactionType)
	{
		// The method key must match the Java descriptor exactly, including the extra String for
		// XZCounter.
		const string __id = "fire_OnLocalMode.(Ljava/lang/String;IIILjava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;IILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
		// The 25 string references are created up front so the finally can free every one of them.
		IntPtr native_localModeResultData = JNIEnv.NewString (localModeResultData);
		IntPtr native_truncatedPAN = JNIEnv.NewString (truncatedPAN);
		IntPtr native_timestamp = JNIEnv.NewString (timestamp);
		IntPtr native_sessionNumber = JNIEnv.NewString (sessionNumber);
		IntPtr native_stanAuth = JNIEnv.NewString (stanAuth);
		IntPtr native_sequenceNumber = JNIEnv.NewString (sequenceNumber);
		IntPtr native_rejectionReason = JNIEnv.NewString (rejectionReason);
		IntPtr native_terminalID = JNIEnv.NewString (terminalID);
		IntPtr native_acquirerMerchantID = JNIEnv.NewString (acquirerMerchantID);
		IntPtr native_cardIssuerName = JNIEnv.NewString (cardIssuerName);
		IntPtr native_responseCode = JNIEnv.NewString (responseCode);
		IntPtr native_TCC = JNIEnv.NewString (TCC);
		IntPtr native_AID = JNIEnv.NewString (AID);
		IntPtr native_TVR = JNIEnv.NewString (TVR);
		IntPtr native_TSI = JNIEnv.NewString (TSI);
		IntPtr native_ATC = JNIEnv.NewString (ATC);
		IntPtr native_AED = JNIEnv.NewString (AED);
		IntPtr native_IAC = JNIEnv.NewString (IAC);
		IntPtr native_OrganisationNumber = JNIEnv.NewString (OrganisationNumber);
		IntPtr native_BankAgent = JNIEnv.NewString (BankAgent);
		IntPtr native_EncryptedPAN = JNIEnv.NewString (EncryptedPAN);
		IntPtr native_AccountType = JNIEnv.NewString (AccountType);
		IntPtr native_optionalData = JNIEnv.NewString (optionalData);
		// XZCounter's handle is created in the same way and is zero for null.
		IntPtr native_XZCounter = JNIEnv.NewString (XZCounter);
		IntPtr native_transactionType = JNIEnv.NewString (transactionType);
		try {
			// 33 slots, one more than the financial-result event.
			JniArgumentValue* __args = stackalloc JniArgumentValue [33];
			__args [0] = new JniArgumentValue (native_localModeResultData);
			__args [1] = new JniArgumentValue (result);
			__args [2] = new JniArgumentValue (accumulatorUpdate);
			__args [3] = new JniArgumentValue (issuerId);
			__args [4] = new JniArgumentValue (native_truncatedPAN);
			__args [5] = new JniArgumentValue (native_timestamp);
			__args [6] = new JniArgumentValue (verificationMethod);
			__args [7] = new JniArgumentValue (native_sessionNumber);
			__args [8] = new JniArgumentValue (native_stanAuth);
			__args [9] = new JniArgumentValue (native_sequenceNumber);
			__args [10] = new JniArgumentValue (totalAmount);
			__args [11] = new JniArgumentValue (rejectionSource);
			__args [12] = new JniArgumentValue (native_rejectionReason);
			__args [13] = new JniArgumentValue (tipAmount);
			__args [14] = new JniArgumentValue (surchargeAmount);
			__args [15] = new JniArgumentValue (native_terminalID);
			__args [16] = new JniArgumentValue (native_acquirerMerchantID);
			__args [17] = new JniArgumentValue (native_cardIssuerName);
			__args [18] = new JniArgumentValue (native_responseCode);
			__args [19] = new JniArgumentValue (native_TCC);
			__args [20] = new JniArgumentValue (native_AID);
			__args [21] = new JniArgumentValue (native_TVR);
			__args [22] = new JniArgumentValue (native_TSI);
			__args [23] = new JniArgumentValue (native_ATC);
			__args [24] = new JniArgumentValue (native_AED);
			__args [25] = new JniArgumentValue (native_IAC);
			__args [26] = new JniArgumentValue (native_OrganisationNumber);
			__args [27] = new JniArgumentValue (native_BankAgent);
			__args [28] = new JniArgumentValue (native_EncryptedPAN);
			__args [29] = new JniArgumentValue (native_AccountType);
			__args [30] = new JniArgumentValue (native_optionalData);
			// XZCounter goes at index 31, which pushes transactionType to index 32; in the
			// financial-result event transactionType is at index 31.
			__args [31] = new JniArgumentValue (native_XZCounter);
			__args [32] = new JniArgumentValue (native_transactionType);
			// One call passes all 33 arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// All 25 string references are released after the call, including when it throws.
			JNIEnv.DeleteLocalRef (native_localModeResultData);
			JNIEnv.DeleteLocalRef (native_truncatedPAN);
			JNIEnv.DeleteLocalRef (native_timestamp);
			JNIEnv.DeleteLocalRef (native_sessionNumber);
			JNIEnv.DeleteLocalRef (native_stanAuth);
			JNIEnv.DeleteLocalRef (native_sequenceNumber);
			JNIEnv.DeleteLocalRef (native_rejectionReason);
			JNIEnv.DeleteLocalRef (native_terminalID);
			JNIEnv.DeleteLocalRef (native_acquirerMerchantID);
			JNIEnv.DeleteLocalRef (native_cardIssuerName);
			JNIEnv.DeleteLocalRef (native_responseCode);
			JNIEnv.DeleteLocalRef (native_TCC);
			JNIEnv.DeleteLocalRef (native_AID);
			JNIEnv.DeleteLocalRef (native_TVR);
			JNIEnv.DeleteLocalRef (native_TSI);
			JNIEnv.DeleteLocalRef (native_ATC);
			JNIEnv.DeleteLocalRef (native_AED);
			JNIEnv.DeleteLocalRef (native_IAC);
			JNIEnv.DeleteLocalRef (native_OrganisationNumber);
			JNIEnv.DeleteLocalRef (native_BankAgent);
			JNIEnv.DeleteLocalRef (native_EncryptedPAN);
			JNIEnv.DeleteLocalRef (native_AccountType);
			JNIEnv.DeleteLocalRef (native_optionalData);
			// XZCounter's reference is freed along with the others.
			JNIEnv.DeleteLocalRef (native_XZCounter);
			JNIEnv.DeleteLocalRef (native_transactionType);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnPrintText.
	/// </summary>
	static Delegate? cb_fire_OnPrintText_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named in the Register attribute on Fire_OnPrintText.
	/// </summary>
	static Delegate GetFire_OnPrintText_Ljava_lang_String_Handler ()
	{
		if (cb_fire_OnPrintText_Ljava_lang_String_ is not null)
			return cb_fire_OnPrintText_Ljava_lang_String_;
		cb_fire_OnPrintText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Fire_OnPrintText_Ljava_lang_String_);
		return cb_fire_OnPrintText_Ljava_lang_String_;

		// Converts the print text to a managed string, with null kept as null, and calls the
		// managed override.
		static void n_Fire_OnPrintText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			__this.Fire_OnPrintText (text);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnPrintText taking one String. The text is passed through unchanged.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnPrintText", "(Ljava/lang/String;)V", "GetFire_OnPrintText_Ljava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnPrintText (string? text)
	{
		const string __id = "fire_OnPrintText.(Ljava/lang/String;)V";
		// The Java copy of the text is created before the try, and a null argument gives a zero
		// handle.
		IntPtr native_text = JNIEnv.NewString (text);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_text);
			// Invokes the Java method with the one-slot argument block.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Frees the local string reference.
			JNIEnv.DeleteLocalRef (native_text);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnSocketConnected, which has no arguments.
	/// </summary>
	static Delegate? cb_fire_OnSocketConnected;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named by the Register attribute on Fire_OnSocketConnected.
	/// </summary>
	static Delegate GetFire_OnSocketConnectedHandler ()
	{
		if (cb_fire_OnSocketConnected is not null)
			return cb_fire_OnSocketConnected;
		// The marshal type carries only env and this and returns nothing.
		cb_fire_OnSocketConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Fire_OnSocketConnected);
		return cb_fire_OnSocketConnected;

		// Nothing needs converting; the function only finds the managed peer and calls its
		// override.
		static void n_Fire_OnSocketConnected (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Fire_OnSocketConnected ();
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnSocketConnected with descriptor ()V.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnSocketConnected", "()V", "GetFire_OnSocketConnectedHandler")]
	protected unsafe virtual void Fire_OnSocketConnected ()
	{
		const string __id = "fire_OnSocketConnected.()V";
		// There are no arguments, so the pointer is null and there is nothing to free afterwards.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Cached delegate for fire_OnSocketDisconnected.
	/// </summary>
	static Delegate? cb_fire_OnSocketDisconnected;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named by the Register attribute on Fire_OnSocketDisconnected.
	/// </summary>
	static Delegate GetFire_OnSocketDisconnectedHandler ()
	{
		if (cb_fire_OnSocketDisconnected is not null)
			return cb_fire_OnSocketDisconnected;
		cb_fire_OnSocketDisconnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Fire_OnSocketDisconnected);
		return cb_fire_OnSocketDisconnected;

		// Same shape as the connected callback: it finds the peer and calls the managed override
		// with no data.
		static void n_Fire_OnSocketDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Fire_OnSocketDisconnected ();
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnSocketDisconnected with descriptor ()V.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnSocketDisconnected", "()V", "GetFire_OnSocketDisconnectedHandler")]
	protected unsafe virtual void Fire_OnSocketDisconnected ()
	{
		const string __id = "fire_OnSocketDisconnected.()V";
		// A parameterless call, so it needs no try or finally.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Cached delegate for fire_OnStdRsp.
	/// </summary>
	static Delegate? cb_fire_OnStdRsp_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named in the Register attribute on Fire_OnStdRsp.
	/// </summary>
	static Delegate GetFire_OnStdRsp_Ljava_lang_String_Handler ()
	{
		if (cb_fire_OnStdRsp_Ljava_lang_String_ is not null)
			return cb_fire_OnStdRsp_Ljava_lang_String_;
		cb_fire_OnStdRsp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Fire_OnStdRsp_Ljava_lang_String_);
		return cb_fire_OnStdRsp_Ljava_lang_String_;

		// The response content arrives as a Java string and reaches the override as a managed
		// string or null.
		static void n_Fire_OnStdRsp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_respContent)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var respContent = JNIEnv.GetString (native_respContent, JniHandleOwnership.DoNotTransfer);
			__this.Fire_OnStdRsp (respContent);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnStdRsp taking one String.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnStdRsp", "(Ljava/lang/String;)V", "GetFire_OnStdRsp_Ljava_lang_String_Handler")]
	protected unsafe virtual void Fire_OnStdRsp (string? respContent)
	{
		const string __id = "fire_OnStdRsp.(Ljava/lang/String;)V";
		// Creates the Java string for the response content before the try.
		IntPtr native_respContent = JNIEnv.NewString (respContent);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_respContent);
			// Virtual or non-virtual Java call, following the same rule as the other fire_
			// methods.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases the response content's local reference.
			JNIEnv.DeleteLocalRef (native_respContent);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnTLDReceived, whose parameters are a String and a byte array.
	/// </summary>
	static Delegate? cb_fire_OnTLDReceived_Ljava_lang_String_arrayB;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named in the Register attribute on Fire_OnTLDReceived.
	/// </summary>
	static Delegate GetFire_OnTLDReceived_Ljava_lang_String_arrayBHandler ()
	{
		if (cb_fire_OnTLDReceived_Ljava_lang_String_arrayB is not null)
			return cb_fire_OnTLDReceived_Ljava_lang_String_arrayB;
		// The marshal type takes two object references, one for the string and one for the array.
		cb_fire_OnTLDReceived_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Fire_OnTLDReceived_Ljava_lang_String_arrayB);
		return cb_fire_OnTLDReceived_Ljava_lang_String_arrayB;

		// Java's call into a managed override with a type string and a byte buffer. The buffer is
		// copied in, and any changes the override makes are copied back so Java sees them.
		static void n_Fire_OnTLDReceived_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_type, IntPtr native_buf)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The type string is converted as in the other events, and null stays null.
			var type = JNIEnv.GetString (native_type, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java byte array into a new managed array, or gives null for a
			// null Java array. The managed array is a separate copy, not a view of the Java array.
			var buf = (byte[]?) JNIEnv.GetArray (native_buf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override may read or change buf in place.
			__this.Fire_OnTLDReceived (type, buf);
			// Writes the managed array back into the Java array so in-place edits reach the Java
			// caller. For a null array, there is nothing to copy.
			if (buf is not null)
				JNIEnv.CopyArray (buf, native_buf);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnTLDReceived with a String and a byte[] parameter. Changes Java makes to
	/// the array are copied back into the caller's buf.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnTLDReceived", "(Ljava/lang/String;[B)V", "GetFire_OnTLDReceived_Ljava_lang_String_arrayBHandler")]
	protected unsafe virtual void Fire_OnTLDReceived (string? type, byte[]? buf)
	{
		const string __id = "fire_OnTLDReceived.(Ljava/lang/String;[B)V";
		// A null type gives a zero handle.
		IntPtr native_type = JNIEnv.NewString (type);
		// NewArray copies buf into a new Java byte array; a null buf is sent as a null reference.
		IntPtr native_buf = JNIEnv.NewArray (buf);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_type);
			__args [1] = new JniArgumentValue (native_buf);
			// Java receives its own copy of the bytes, not the managed array.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_type);
			// The Java array exists only when buf was non-null, so both the copy-back and the
			// delete are skipped for null.
			if (buf is not null) {
				// Copies the Java array's contents back into buf. For example, if Java sets
				// element 0 to 7, then buf[0] is 7 after the call, and this happens even if the
				// Java call threw.
				JNIEnv.CopyArray (native_buf, buf);
				// Frees the Java array's local reference only after its contents have been copied
				// back.
				JNIEnv.DeleteLocalRef (native_buf);
			}
			// Keeps buf reachable until the copy-back has finished.
			global::System.GC.KeepAlive (buf);
		}
	}

	/// <summary>
	/// Cached delegate for fire_OnTerminalReady.
	/// </summary>
	static Delegate? cb_fire_OnTerminalReady;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named in the Register attribute on Fire_OnTerminalReady.
	/// </summary>
	static Delegate GetFire_OnTerminalReadyHandler ()
	{
		if (cb_fire_OnTerminalReady is not null)
			return cb_fire_OnTerminalReady;
		cb_fire_OnTerminalReady = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Fire_OnTerminalReady);
		return cb_fire_OnTerminalReady;

		// A parameterless callback that finds the peer and calls the managed override.
		static void n_Fire_OnTerminalReady (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Fire_OnTerminalReady ();
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Registered as fire_OnTerminalReady with descriptor ()V.
	/// </summary>
	[global::Android.Runtime.Register ("fire_OnTerminalReady", "()V", "GetFire_OnTerminalReadyHandler")]
	protected unsafe virtual void Fire_OnTerminalReady ()
	{
		const string __id = "fire_OnTerminalReady.()V";
		// No arguments, so the pointer is null.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Cached delegate for setFileAccessCynoliaCtrl, which lets a managed override of the setter be
	/// called from Java.
	/// </summary>
	static Delegate? cb_setFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_;
#pragma warning disable 0169
	/// <summary>
	/// Handler getter named in the Register attribute on SetFileAccessCynoliaCtrl.
	/// </summary>
	static Delegate GetSetFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_Handler ()
	{
		if (cb_setFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_ is not null)
			return cb_setFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_;
		cb_setFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_);
		return cb_setFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_;

		// Java's call into an overridden setter. Both the this reference and the argument are
		// borrowed from the calling frame.
		static void n_SetFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileAccessCynoliaCtrl)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java file-access object without taking its reference; a null argument
			// gives null.
			var fileAccessCynoliaCtrl = Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.FileAccess> (native_fileAccessCynoliaCtrl, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so a subclass's SetFileAccessCynoliaCtrl override receives the object.
			__this.SetFileAccessCynoliaCtrl (fileAccessCynoliaCtrl);
		}
	}
#pragma warning restore 0169

	/// <summary>
	/// Maps the Java instance field directly, so reads and writes go straight to the field and
	/// bypass the Java setter.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "We're just accessing a Java property and applying the same annotation as the Java property.")]
	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlEventDispatcher']/field[@name='fileAccessCynoliaCtrl']"
	[global::Android.Runtime.Register ("fileAccessCynoliaCtrl")]
	protected global::EU.Nets.Cynolia.Log.FileAccess FileAccessCynoliaCtrl {
		// Reads the field on every access, so there is no managed copy to go stale.
		get {
			const string __id = "fileAccessCynoliaCtrl.Leu/nets/cynolia/log/FileAccess;";
			// GetObjectValue returns a local reference to the field's current value.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			// TransferLocalRef lets GetObject wrap and then release that local reference; a null
			// field comes back as null even though the property type is non-nullable.
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.FileAccess> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Writes the field directly without calling the Java setter, so any logic in that setter
		// does not run.
		set {
			const string __id = "fileAccessCynoliaCtrl.Leu/nets/cynolia/log/FileAccess;";
			// Makes a local reference for the value, which is zero for null and so stores a null
			// field.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				// The Java field keeps its own reference to the object, so the local reference is
				// needed only for the duration of this call.
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				// Releases the temporary local reference once the field holds the value.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlEventDispatcher']/method[@name='setFileAccessCynoliaCtrl' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.log.FileAccess']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute' may break functionality when trimming application code", Justification = "Library should not be linked/trimmed using c7347ce9-8ee2-41a8-984e-c50eec5c45b0 and 366ea7ac-c52a-4d7d-ae01-3bf2fa329656.")]
	[global::Android.Runtime.Register ("setFileAccessCynoliaCtrl", "(Leu/nets/cynolia/log/FileAccess;)V", "GetSetFileAccessCynoliaCtrl_Leu_nets_cynolia_log_FileAccess_Handler")]
	public virtual unsafe void SetFileAccessCynoliaCtrl (global::EU.Nets.Cynolia.Log.FileAccess? fileAccessCynoliaCtrl)
	{
		// Method key for the Java setter, which takes one file-access object and returns nothing.
		const string __id = "setFileAccessCynoliaCtrl.(Leu/nets/cynolia/log/FileAccess;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null argument becomes a null Java reference; otherwise the wrapper's handle is
			// borrowed, not duplicated.
			__args [0] = new JniArgumentValue (fileAccessCynoliaCtrl == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccessCynoliaCtrl).Handle);
			// Calls the Java setter through the same virtual or non-virtual rule as the fire_
			// methods, so a managed override can sit on either side.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the argument's wrapper alive, and its handle valid, until the Java call has
			// returned.
			global::System.GC.KeepAlive (fileAccessCynoliaCtrl);
		}
	}

}
