/*
 * Lets managed code create and call the Java class org/ini4j/BasicOptionMap through JNI. Each
 * public wrapper method packs its arguments into a stack array of JniArgumentValue and calls the
 * matching Java method through the shared _members table, using a "name.signature" string. String
 * arguments become temporary local references, and object arguments pass their existing handles.
 * Results are converted back into .NET strings or Java.Lang.Object wrappers. Each wrapper is
 * paired with a cached delegate, a handler getter named in its Register attribute, and a static n_
 * method, so that Java calls on a managed subclass reach the managed override. Cleanup of local
 * references and GC.KeepAlive calls sit in finally blocks, so they run even when the Java call
 * throws.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j {

	/// <java-name>
	/// org/ini4j/BasicOptionMap
	/// </java-name>
	[global::Android.Runtime.Register ("org/ini4j/BasicOptionMap", DoNotGenerateAcw=true)]
	public partial class BasicOptionMap : global::Org.Ini4j.CommonMultiMap, global::Org.Ini4j.IOptionMap, global::Org.Ini4j.ICommentedMap, global::Java.Util.IMap, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Org.Ini4j.IMultiMap {

		/// <summary>
		/// Raw JNI class reference for org/ini4j/BasicOptionMap, taken from the shared _members
		/// table rather than looked up again. The table owns this reference, so a caller only
		/// borrows it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's member table, where it resolves and caches Java method
		/// IDs. Both attributes only hide the property from debugger views and editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime the Java class and the managed type
		/// for this level of the hierarchy. The runtime compares them with an instance's actual
		/// type to tell a plain wrapper apart from a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		/// <summary>
		/// The managed type recorded in _members, which is BasicOptionMap itself because of how the
		/// table is built below.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists, such as one
		/// returned from a Java call. The transfer argument says whether the wrapper takes over the
		/// passed reference or leaves it with the caller.
		/// </summary>
		protected BasicOptionMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Keyed by the JNI class name and the managed type. Every wrapper in this class resolves
		/// its Java method through this table with a "name.signature" string, so the string must
		/// match the Java declaration exactly or the lookup fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/BasicOptionMap", typeof (BasicOptionMap));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='BasicOptionMap']/constructor[@name='BasicOptionMap' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BasicOptionMap () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this instance is already bound to a Java object. Returning
			// here keeps a second Java object from being created for the same peer.
			if (Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI signature of the no-argument constructor. The same string has to
			// reach both creation calls below so they agree on which constructor they mean.
			const string __id = "()V";
			// Passing the runtime type instead of typeof(BasicOptionMap) lets a managed subclass
			// get an instance of its own Java class rather than the base Java class. Creation is
			// split into a start step and a finish step around SetHandle.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef hands the new local reference to this peer, which keeps a
			// longer-lived reference in its place. Binding here, before FinishCreateInstance,
			// means the peer already owns its handle when creation completes.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes creation with the same signature and no arguments, matching the start call
			// above.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='BasicOptionMap']/constructor[@name='BasicOptionMap' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register (".ctor", "(Z)V", "")]
		public unsafe BasicOptionMap (bool propertyFirstUpper) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the no-argument constructor: an instance that is already bound
			// gets no new Java object.
			if (Handle != IntPtr.Zero)
				return;

			// One stack slot holding the flag as a JNI boolean, matching the Z in "(Z)V". The
			// array only lives for this constructor's frame, which is long enough because both
			// creation calls finish here.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (propertyFirstUpper);
			// Unlike the no-argument constructor, the argument pointer goes to both the start and
			// finish calls. Whichever step actually runs the Java constructor therefore receives
			// propertyFirstUpper.
			var __o = _members.InstanceMethods.StartCreateInstance ("(Z)V", this.GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for the callback that Java uses to reach add(String,Object). It stays
		/// null until the handler getter first runs.
		/// </summary>
		static Delegate? cb_add_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Add refers to this method by name, and the runtime calls it
		/// when it registers native methods for a Java subclass. The delegate is built on the first
		/// call and reused after that.
		/// </summary>
		static Delegate GetAdd_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_Add so that a managed exception thrown
			// inside is turned into a Java exception instead of crossing the JNI boundary. The
			// cast picks a delegate type whose shape matches n_Add's parameters.
			if (cb_add_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_add_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Add_Ljava_lang_String_Ljava_lang_Object_);
			return cb_add_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Runs when Java calls add on an object whose managed class overrides Add. It rebuilds
		/// managed views of the receiver, key and value from the raw handles, then calls the
		/// virtual Add, so the override is the code that executes.
		/// </summary>
		static void n_Add_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			// DoNotTransfer applies because these handles belong to the Java call frame, so the
			// wrappers made here must not free them.
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a .NET string; a zero handle yields null.
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			// The ! operators only silence nullability analysis. A null coming from Java still
			// reaches Add as null.
			__this.Add (key!, value!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Ties this method to Java add with signature (String,Object)V and names the handler
		/// getter above. Every Register attribute below follows the same three-part pattern.
		/// </summary>
		[Register ("add", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetAdd_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe void Add (string? key, global::Java.Lang.Object? value)
		{
			// Creates a Java string local reference that this method owns and must delete; a null
			// key gives a zero handle, which Java sees as null.
			IntPtr native_key = JNIEnv.NewString (key);
			// The try ensures the string reference created above is deleted even if the Java
			// method throws.
			try {
				// Two stack slots in Java parameter order. They are valid only for the duration of
				// this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				// An object argument passes its existing handle without creating a new reference,
				// and null passes as zero. The wrapper therefore has to stay alive until the call
				// returns.
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// Calls Java add virtually when the object is a plain BasicOptionMap. For a
				// managed subclass the call is non-virtual, so an override that calls base.Add
				// reaches the Java implementation instead of recursing into itself.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("add.(Ljava/lang/String;Ljava/lang/Object;)V", this, __args);
			} finally {
				// Frees the string created by NewString. Without this, repeated calls from managed
				// code would pile up local references until control returned to Java.
				JNIEnv.DeleteLocalRef (native_key);
				// Only value's raw handle went into the array, so this keeps the wrapper reachable
				// until the Java call has finished with it.
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Cached delegate for the callback behind add(String,Object,int), filled the first time
		/// the getter runs.
		/// </summary>
		static Delegate? cb_add_Ljava_lang_String_Ljava_lang_Object_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the indexed Add's Register attribute. It builds the delegate
		/// once and returns the cached copy after that.
		/// </summary>
		static Delegate GetAdd_Ljava_lang_String_Ljava_lang_Object_IHandler ()
		{
			if (cb_add_Ljava_lang_String_Ljava_lang_Object_I == null)
				cb_add_Ljava_lang_String_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_V) n_Add_Ljava_lang_String_Ljava_lang_Object_I);
			return cb_add_Ljava_lang_String_Ljava_lang_Object_I;
		}

		/// <summary>
		/// Java-side entry for the three-argument add. The index arrives as a plain int needing no
		/// conversion, and the call goes through the virtual Add so a subclass override runs.
		/// </summary>
		static void n_Add_Ljava_lang_String_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, int index)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Add (key!, value!, index);
		}
#pragma warning restore 0169

		[Register ("add", "(Ljava/lang/String;Ljava/lang/Object;I)V", "GetAdd_Ljava_lang_String_Ljava_lang_Object_IHandler")]
		public virtual unsafe void Add (string? key, global::Java.Lang.Object? value, int index)
		{
			// The key is converted into a local reference owned here, exactly as in the
			// two-argument Add.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				// Three slots for key, value and index, in the order the signature string lists
				// them. Reordering them would pass arguments to the wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// An int maps straight onto a JNI int, so there is no reference to release for it.
				__args [2] = new JniArgumentValue (index);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("add.(Ljava/lang/String;Ljava/lang/Object;I)V", this, __args);
			} finally {
				// Frees the key's local reference and keeps value alive past the call, whether the
				// call returned or threw.
				JNIEnv.DeleteLocalRef (native_key);
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Cached callback delegate for as(Class), created lazily by the getter below.
		/// </summary>
		static Delegate? cb_as_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetAs_Ljava_lang_Class_Handler ()
		{
			if (cb_as_Ljava_lang_Class_ == null)
				cb_as_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_As_Ljava_lang_Class_);
			return cb_as_Ljava_lang_Class_;
		}

		/// <summary>
		/// Java entry for as(Class). ToLocalJniHandle turns the managed result into a new local
		/// reference that Java receives as the return value, and a null result becomes a zero
		/// handle.
		/// </summary>
		static IntPtr n_As_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clazz)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Class handle as Java.Lang.Class without taking ownership of it.
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.As (clazz));
		}
#pragma warning restore 0169

		/// <summary>
		/// JavaTypeParameters records that the Java method is generic in T. Because T is erased,
		/// the managed result is a plain Java.Lang.Object that callers must cast or convert. The
		/// new modifier hides an inherited member with the same signature.
		/// </summary>
		[Register ("as", "(Ljava/lang/Class;)Ljava/lang/Object;", "GetAs_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? As (global::Java.Lang.Class? clazz)
		{
			// No string arguments are involved, so the try block only serves to keep clazz alive
			// through the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				// InvokeVirtualObjectMethod returns the Java result as a local JniObjectReference,
				// using the same virtual or non-virtual choice that Add uses.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("as.(Ljava/lang/Class;)Ljava/lang/Object;", this, __args);
				// TransferLocalRef lets GetObject take over that local reference, so this method
				// does not free it separately; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for as(Class,String), built on first request.
		/// </summary>
		static Delegate? cb_as_Ljava_lang_Class_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAs_Ljava_lang_Class_Ljava_lang_String_Handler ()
		{
			if (cb_as_Ljava_lang_Class_Ljava_lang_String_ == null)
				cb_as_Ljava_lang_Class_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_As_Ljava_lang_Class_Ljava_lang_String_);
			return cb_as_Ljava_lang_Class_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for as(Class,String). Both arguments are wrapped without ownership, and the
		/// managed result goes back as a fresh local reference.
		/// </summary>
		static IntPtr n_As_Ljava_lang_Class_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clazz, IntPtr native_keyPrefix)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			string? keyPrefix = JNIEnv.GetString (native_keyPrefix, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.As (clazz, keyPrefix));
		}
#pragma warning restore 0169

		/// <summary>
		/// Overload of As that also sends a string prefix. The string argument is why it needs its
		/// own cleanup step in the finally block.
		/// </summary>
		[Register ("as", "(Ljava/lang/Class;Ljava/lang/String;)Ljava/lang/Object;", "GetAs_Ljava_lang_Class_Ljava_lang_String_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? As (global::Java.Lang.Class? clazz, string? keyPrefix)
		{
			// keyPrefix becomes a local Java string owned by this method; null maps to a zero
			// handle.
			IntPtr native_keyPrefix = JNIEnv.NewString (keyPrefix);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The class handle goes first, then the prefix, matching
				// (Ljava/lang/Class;Ljava/lang/String;).
				__args [0] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue (native_keyPrefix);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("as.(Ljava/lang/Class;Ljava/lang/String;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the prefix reference and keeps clazz reachable, on both the normal and
				// the exception path.
				JNIEnv.DeleteLocalRef (native_keyPrefix);
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for the string-returning fetch(Object).
		/// </summary>
		static Delegate? cb_fetch_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetFetch_Ljava_lang_Object_Handler ()
		{
			if (cb_fetch_Ljava_lang_Object_ == null)
				cb_fetch_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Fetch_Ljava_lang_Object_);
			return cb_fetch_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java entry for fetch(Object). The managed string result is copied into a new Java string
		/// by NewString and returned as a local reference, and a null result returns a zero handle.
		/// </summary>
		static IntPtr n_Fetch_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Fetch (key));
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns a .NET string rather than a wrapper, because the Java method is declared to
		/// return java.lang.String.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;)Ljava/lang/String;", "GetFetch_Ljava_lang_Object_Handler")]
		public virtual unsafe string? Fetch (global::Java.Lang.Object? key)
		{
			// The key is passed by its existing handle, so the finally block only needs to keep it
			// alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fetch.(Ljava/lang/Object;)Ljava/lang/String;", this, __args);
				// GetString with TransferLocalRef copies the returned Java string and frees its
				// local reference. A null Java return gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (key);
			}
		}

		/// <summary>
		/// Cached delegate for fetch(Object,int).
		/// </summary>
		static Delegate? cb_fetch_Ljava_lang_Object_I;
#pragma warning disable 0169
		static Delegate GetFetch_Ljava_lang_Object_IHandler ()
		{
			if (cb_fetch_Ljava_lang_Object_I == null)
				cb_fetch_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Fetch_Ljava_lang_Object_I);
			return cb_fetch_Ljava_lang_Object_I;
		}

		/// <summary>
		/// Java entry for fetch(Object,int). The index passes straight through, and the string
		/// result is handed back as a new Java string.
		/// </summary>
		static IntPtr n_Fetch_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_key, int index)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Fetch (key, index));
		}
#pragma warning restore 0169

		/// <summary>
		/// Indexed form of the string Fetch. The only difference from the single-key form is the
		/// extra int slot.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;I)Ljava/lang/String;", "GetFetch_Ljava_lang_Object_IHandler")]
		public virtual unsafe string? Fetch (global::Java.Lang.Object? key, int index)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (index);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fetch.(Ljava/lang/Object;I)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (key);
			}
		}

		/// <summary>
		/// Cached delegate for fetch(Object,int,Class).
		/// </summary>
		static Delegate? cb_fetch_Ljava_lang_Object_ILjava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetFetch_Ljava_lang_Object_ILjava_lang_Class_Handler ()
		{
			if (cb_fetch_Ljava_lang_Object_ILjava_lang_Class_ == null)
				cb_fetch_Ljava_lang_Object_ILjava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_Fetch_Ljava_lang_Object_ILjava_lang_Class_);
			return cb_fetch_Ljava_lang_Object_ILjava_lang_Class_;
		}

		/// <summary>
		/// The int sits between two references here, so the delegate type cast in the getter has to
		/// reflect that mixed order.
		/// </summary>
		static IntPtr n_Fetch_Ljava_lang_Object_ILjava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, int index, IntPtr native_clazz)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch (key, index, clazz));
		}
#pragma warning restore 0169

		/// <summary>
		/// Generic form that returns a Java.Lang.Object converted according to clazz; the caller
		/// casts the result.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;", "GetFetch_Ljava_lang_Object_ILjava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? Fetch (global::Java.Lang.Object? key, int index, global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Key, index and class go in that order to match
				// "(Ljava/lang/Object;ILjava/lang/Class;)".
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (index);
				__args [2] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fetch.(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both reference arguments passed only their raw handles, so both are kept alive
				// until the call is complete.
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for fetch(Object,Class).
		/// </summary>
		static Delegate? cb_fetch_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetFetch_Ljava_lang_Object_Ljava_lang_Class_Handler ()
		{
			if (cb_fetch_Ljava_lang_Object_Ljava_lang_Class_ == null)
				cb_fetch_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Fetch_Ljava_lang_Object_Ljava_lang_Class_);
			return cb_fetch_Ljava_lang_Object_Ljava_lang_Class_;
		}

		/// <summary>
		/// Java entry for fetch(Object,Class). Both arguments are wrapped without ownership, and
		/// the result is returned as a new local reference.
		/// </summary>
		static IntPtr n_Fetch_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_clazz)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch (key, clazz));
		}
#pragma warning restore 0169

		/// <summary>
		/// Typed fetch without an index; the return value comes back as a generic Java.Lang.Object.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetFetch_Ljava_lang_Object_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? Fetch (global::Java.Lang.Object? key, global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				// Uses the object-returning invoke because the erased Java return type is Object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fetch.(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for fetch(Object,Class,Object).
		/// </summary>
		static Delegate? cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetFetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler ()
		{
			if (cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ == null)
				cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_Fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_);
			return cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java entry for the three-argument typed fetch. Each of the three handles is borrowed,
		/// not owned, while the managed Fetch runs.
		/// </summary>
		static IntPtr n_Fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_clazz, IntPtr native_defaultValue)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? defaultValue = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_defaultValue, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch (key, clazz, defaultValue));
		}
#pragma warning restore 0169

		/// <summary>
		/// Typed fetch that also sends a default value object.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;", "GetFetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? Fetch (global::Java.Lang.Object? key, global::Java.Lang.Class? clazz, global::Java.Lang.Object? defaultValue)
		{
			// Unlike key and clazz, which pass their existing handles, defaultValue goes through
			// ToLocalJniHandle. That creates a new local reference owned here, or zero for null.
			IntPtr native_defaultValue = JNIEnv.ToLocalJniHandle (defaultValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				// The default value sits in the third slot, after key and class.
				__args [2] = new JniArgumentValue (native_defaultValue);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fetch.(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the local reference made for defaultValue, on success and on a thrown
				// Java exception alike.
				JNIEnv.DeleteLocalRef (native_defaultValue);
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
				// All three object arguments are kept alive because their handles were used during
				// the call.
				GC.KeepAlive (defaultValue);
			}
		}

		/// <summary>
		/// Cached delegate for the string-returning fetch(Object,String).
		/// </summary>
		static Delegate? cb_fetch_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFetch_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			if (cb_fetch_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_fetch_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Fetch_Ljava_lang_Object_Ljava_lang_String_);
			return cb_fetch_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry where strings are converted in both directions: the incoming default is
		/// copied into .NET, and the result is copied back into a new Java string.
		/// </summary>
		static IntPtr n_Fetch_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_defaultValue)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			string? defaultValue = JNIEnv.GetString (native_defaultValue, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Fetch (key, defaultValue));
		}
#pragma warning restore 0169

		/// <summary>
		/// String-default overload of Fetch, which also returns a .NET string.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;", "GetFetch_Ljava_lang_Object_Ljava_lang_String_Handler")]
		public virtual unsafe string? Fetch (global::Java.Lang.Object? key, string? defaultValue)
		{
			// The default becomes an owned local Java string; a null default is sent as a zero
			// handle.
			IntPtr native_defaultValue = JNIEnv.NewString (defaultValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (native_defaultValue);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fetch.(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// The result is copied out and its local reference freed in one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the default string's reference before the key's keep-alive ends.
				JNIEnv.DeleteLocalRef (native_defaultValue);
				GC.KeepAlive (key);
			}
		}

		/// <summary>
		/// Cached delegate for fetchAll(Object,Class).
		/// </summary>
		static Delegate? cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetFetchAll_Ljava_lang_Object_Ljava_lang_Class_Handler ()
		{
			if (cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_ == null)
				cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_FetchAll_Ljava_lang_Object_Ljava_lang_Class_);
			return cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_;
		}

		/// <summary>
		/// Java entry for fetchAll. The managed result becomes a new local reference for Java to
		/// receive.
		/// </summary>
		static IntPtr n_FetchAll_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_clazz)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FetchAll (key, clazz));
		}
#pragma warning restore 0169

		/// <summary>
		/// Generic collective fetch. Its result type is erased to Java.Lang.Object, so callers must
		/// convert it.
		/// </summary>
		[Register ("fetchAll", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetFetchAll_Ljava_lang_Object_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? FetchAll (global::Java.Lang.Object? key, global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				// Dispatches virtually or non-virtually by the runtime type, like the other
				// wrappers in this class.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("fetchAll.(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for from(Object).
		/// </summary>
		static Delegate? cb_from_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetFrom_Ljava_lang_Object_Handler ()
		{
			if (cb_from_Ljava_lang_Object_ == null)
				cb_from_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_From_Ljava_lang_Object_);
			return cb_from_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java entry for from(Object). It returns void, so nothing has to be converted back to
		/// Java.
		/// </summary>
		static void n_From_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bean)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? bean = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_bean, JniHandleOwnership.DoNotTransfer);
			__this.From (bean);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a Java object to Java from(Object). Java may read from or change that object, but
		/// this wrapper only hands over its handle.
		/// </summary>
		[Register ("from", "(Ljava/lang/Object;)V", "GetFrom_Ljava_lang_Object_Handler")]
		public virtual unsafe void From (global::Java.Lang.Object? bean)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (bean == null ? IntPtr.Zero : ((global::Java.Lang.Object) bean).Handle);
				// Void invoke: there is no result reference to convert or free.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("from.(Ljava/lang/Object;)V", this, __args);
			} finally {
				GC.KeepAlive (bean);
			}
		}

		/// <summary>
		/// Cached delegate for from(Object,String).
		/// </summary>
		static Delegate? cb_from_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFrom_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			if (cb_from_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_from_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_From_Ljava_lang_Object_Ljava_lang_String_);
			return cb_from_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for from(Object,String). The prefix is copied into a .NET string before the
		/// managed From is called.
		/// </summary>
		static void n_From_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bean, IntPtr native_keyPrefix)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? bean = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_bean, JniHandleOwnership.DoNotTransfer);
			string? keyPrefix = JNIEnv.GetString (native_keyPrefix, JniHandleOwnership.DoNotTransfer);
			__this.From (bean, keyPrefix);
		}
#pragma warning restore 0169

		/// <summary>
		/// Prefixed form of From, which needs string cleanup in addition to the keep-alive.
		/// </summary>
		[Register ("from", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetFrom_Ljava_lang_Object_Ljava_lang_String_Handler")]
		public virtual unsafe void From (global::Java.Lang.Object? bean, string? keyPrefix)
		{
			// The prefix becomes a local reference that must be deleted after the call.
			IntPtr native_keyPrefix = JNIEnv.NewString (keyPrefix);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (bean == null ? IntPtr.Zero : ((global::Java.Lang.Object) bean).Handle);
				__args [1] = new JniArgumentValue (native_keyPrefix);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("from.(Ljava/lang/Object;Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the prefix string and keeps bean alive, even on a thrown exception.
				JNIEnv.DeleteLocalRef (native_keyPrefix);
				GC.KeepAlive (bean);
			}
		}

		/// <summary>
		/// Cached delegate for get(Object,int,Class).
		/// </summary>
		static Delegate? cb_get_Ljava_lang_Object_ILjava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_Object_ILjava_lang_Class_Handler ()
		{
			if (cb_get_Ljava_lang_Object_ILjava_lang_Class_ == null)
				cb_get_Ljava_lang_Object_ILjava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_Get_Ljava_lang_Object_ILjava_lang_Class_);
			return cb_get_Ljava_lang_Object_ILjava_lang_Class_;
		}

		/// <summary>
		/// Java entry for the indexed typed get. The int passes through and the result is returned
		/// as a new local reference.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_Object_ILjava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, int index, IntPtr native_clazz)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (key, index, clazz));
		}
#pragma warning restore 0169

		/// <summary>
		/// Indexed typed Get. Its parameter order matches Fetch(Object,int,Class), but it calls
		/// Java get instead.
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_ILjava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? Get (global::Java.Lang.Object? key, int index, global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Key, index and class are packed in signature order.
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (index);
				__args [2] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both references stay reachable until the Java call is done.
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for get(Object,Class).
		/// </summary>
		static Delegate? cb_get_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_Object_Ljava_lang_Class_Handler ()
		{
			if (cb_get_Ljava_lang_Object_Ljava_lang_Class_ == null)
				cb_get_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_Object_Ljava_lang_Class_);
			return cb_get_Ljava_lang_Object_Ljava_lang_Class_;
		}

		/// <summary>
		/// Java entry for get(Object,Class), forwarding to the virtual managed Get.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_clazz)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (key, clazz));
		}
#pragma warning restore 0169

		/// <summary>
		/// Typed Get without an index; the result must be cast by the caller.
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? Get (global::Java.Lang.Object? key, global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only handles were passed, so there is nothing to delete, just the two
				// keep-alives.
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for get(Object,Class,Object).
		/// </summary>
		static Delegate? cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler ()
		{
			if (cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ == null)
				cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_Get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_);
			return cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java entry for the get that carries a default object. All three handles are borrowed
		/// from the Java frame.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_clazz, IntPtr native_defaultValue)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? defaultValue = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_defaultValue, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (key, clazz, defaultValue));
		}
#pragma warning restore 0169

		/// <summary>
		/// Typed Get with a default object. It follows the same reference handling as the matching
		/// Fetch overload.
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? Get (global::Java.Lang.Object? key, global::Java.Lang.Class? clazz, global::Java.Lang.Object? defaultValue)
		{
			// The default object gets its own local reference, owned by this method; null yields
			// zero.
			IntPtr native_defaultValue = JNIEnv.ToLocalJniHandle (defaultValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [2] = new JniArgumentValue (native_defaultValue);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes that reference whether Java returned normally or threw.
				JNIEnv.DeleteLocalRef (native_defaultValue);
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
				GC.KeepAlive (defaultValue);
			}
		}

		/// <summary>
		/// Cached delegate for the string-returning get(Object,String).
		/// </summary>
		static Delegate? cb_get_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			if (cb_get_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_get_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_Object_Ljava_lang_String_);
			return cb_get_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for get(Object,String). The string default comes in and the string result
		/// goes out as a new Java string.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_defaultValue)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			string? defaultValue = JNIEnv.GetString (native_defaultValue, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Get (key, defaultValue));
		}
#pragma warning restore 0169

		/// <summary>
		/// String Get with a default, returning a .NET string.
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_Object_Ljava_lang_String_Handler")]
		public virtual unsafe string? Get (global::Java.Lang.Object? key, string? defaultValue)
		{
			// Converts the default into an owned local Java string.
			IntPtr native_defaultValue = JNIEnv.NewString (defaultValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (native_defaultValue);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// Copies out the returned Java string and frees its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the default string's reference on every exit path.
				JNIEnv.DeleteLocalRef (native_defaultValue);
				GC.KeepAlive (key);
			}
		}

		/// <summary>
		/// Cached delegate for getAll(Object,Class).
		/// </summary>
		static Delegate? cb_getAll_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetGetAll_Ljava_lang_Object_Ljava_lang_Class_Handler ()
		{
			if (cb_getAll_Ljava_lang_Object_Ljava_lang_Class_ == null)
				cb_getAll_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetAll_Ljava_lang_Object_Ljava_lang_Class_);
			return cb_getAll_Ljava_lang_Object_Ljava_lang_Class_;
		}

		/// <summary>
		/// Java entry for getAll. The managed result is returned to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetAll_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_clazz)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAll (key, clazz));
		}
#pragma warning restore 0169

		/// <summary>
		/// Generic collective Get, returning an erased Java.Lang.Object.
		/// </summary>
		[Register ("getAll", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetGetAll_Ljava_lang_Object_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe new global::Java.Lang.Object? GetAll (global::Java.Lang.Object? key, global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				// The object-returning invoke matches the erased Object return in the signature.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAll.(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (key);
				GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Cached delegate for put(String,Object).
		/// </summary>
		static Delegate? cb_put_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetPut_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_put_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_put_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Put_Ljava_lang_String_Ljava_lang_Object_);
			return cb_put_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java entry for put(String,Object). The string result of the managed Put goes back to
		/// Java as a fresh string reference.
		/// </summary>
		static IntPtr n_Put_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Put (key!, value!));
		}
#pragma warning restore 0169

		/// <summary>
		/// Put takes a .NET string key and returns the Java method's string result as a .NET
		/// string.
		/// </summary>
		[Register ("put", "(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/String;", "GetPut_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe string? Put (string? key, global::Java.Lang.Object? value)
		{
			// The key string is created as an owned local reference; a null key passes as zero.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/String;", this, __args);
				// Copies the returned Java string and releases its reference; a null return
				// becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Cleans up the key reference and keeps value alive through the call.
				JNIEnv.DeleteLocalRef (native_key);
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Cached delegate for put(String,Object,int).
		/// </summary>
		static Delegate? cb_put_Ljava_lang_String_Ljava_lang_Object_I;
#pragma warning disable 0169
		static Delegate GetPut_Ljava_lang_String_Ljava_lang_Object_IHandler ()
		{
			if (cb_put_Ljava_lang_String_Ljava_lang_Object_I == null)
				cb_put_Ljava_lang_String_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_Put_Ljava_lang_String_Ljava_lang_Object_I);
			return cb_put_Ljava_lang_String_Ljava_lang_Object_I;
		}

		/// <summary>
		/// Java entry for the indexed put, passing index unchanged and returning the result as a
		/// new Java string.
		/// </summary>
		static IntPtr n_Put_Ljava_lang_String_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, int index)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Put (key!, value!, index));
		}
#pragma warning restore 0169

		/// <summary>
		/// Indexed Put. It differs from the two-argument Put only by the int in the third slot.
		/// </summary>
		[Register ("put", "(Ljava/lang/String;Ljava/lang/Object;I)Ljava/lang/String;", "GetPut_Ljava_lang_String_Ljava_lang_Object_IHandler")]
		public virtual unsafe string? Put (string? key, global::Java.Lang.Object? value, int index)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// The index is passed by value, so it needs no cleanup.
				__args [2] = new JniArgumentValue (index);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(Ljava/lang/String;Ljava/lang/Object;I)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the key string and keeps value reachable until Java has returned.
				JNIEnv.DeleteLocalRef (native_key);
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Cached delegate for putAll(String,Object).
		/// </summary>
		static Delegate? cb_putAll_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetPutAll_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_putAll_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_putAll_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PutAll_Ljava_lang_String_Ljava_lang_Object_);
			return cb_putAll_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java entry for putAll. It returns void, so the managed call's effect is all that reaches
		/// Java.
		/// </summary>
		static void n_PutAll_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.PutAll (key!, value!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Void PutAll wrapper with the same key and value marshalling as Add.
		/// </summary>
		[Register ("putAll", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetPutAll_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe void PutAll (string? key, global::Java.Lang.Object? value)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// The void invoke gives no result to convert, only argument cleanup.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("putAll.(Ljava/lang/String;Ljava/lang/Object;)V", this, __args);
			} finally {
				// Deletes the key's local reference and keeps value alive after the call.
				JNIEnv.DeleteLocalRef (native_key);
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Cached delegate for to(Object).
		/// </summary>
		static Delegate? cb_to_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetTo_Ljava_lang_Object_Handler ()
		{
			if (cb_to_Ljava_lang_Object_ == null)
				cb_to_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_To_Ljava_lang_Object_);
			return cb_to_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java entry for to(Object). It wraps the bean handle and calls the virtual managed To.
		/// </summary>
		static void n_To_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bean)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? bean = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_bean, JniHandleOwnership.DoNotTransfer);
			__this.To (bean);
		}
#pragma warning restore 0169

		/// <summary>
		/// Hands a Java object to Java to(Object). Only its handle is passed, so the bean must stay
		/// alive until the call ends.
		/// </summary>
		[Register ("to", "(Ljava/lang/Object;)V", "GetTo_Ljava_lang_Object_Handler")]
		public virtual unsafe void To (global::Java.Lang.Object? bean)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (bean == null ? IntPtr.Zero : ((global::Java.Lang.Object) bean).Handle);
				// Dispatches like the other void wrappers, with no result to convert.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("to.(Ljava/lang/Object;)V", this, __args);
			} finally {
				GC.KeepAlive (bean);
			}
		}

		/// <summary>
		/// Cached delegate for to(Object,String).
		/// </summary>
		static Delegate? cb_to_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetTo_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			if (cb_to_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_to_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_To_Ljava_lang_Object_Ljava_lang_String_);
			return cb_to_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for to(Object,String). The prefix is copied into .NET before the call is
		/// forwarded.
		/// </summary>
		static void n_To_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bean, IntPtr native_keyPrefix)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.BasicOptionMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? bean = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_bean, JniHandleOwnership.DoNotTransfer);
			string? keyPrefix = JNIEnv.GetString (native_keyPrefix, JniHandleOwnership.DoNotTransfer);
			__this.To (bean, keyPrefix);
		}
#pragma warning restore 0169

		/// <summary>
		/// Prefixed form of To, which adds string cleanup to the keep-alive.
		/// </summary>
		[Register ("to", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetTo_Ljava_lang_Object_Ljava_lang_String_Handler")]
		public virtual unsafe void To (global::Java.Lang.Object? bean, string? keyPrefix)
		{
			// The prefix becomes an owned local Java string; null is passed as zero.
			IntPtr native_keyPrefix = JNIEnv.NewString (keyPrefix);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (bean == null ? IntPtr.Zero : ((global::Java.Lang.Object) bean).Handle);
				__args [1] = new JniArgumentValue (native_keyPrefix);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("to.(Ljava/lang/Object;Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the prefix reference and keeps bean alive, on both normal and exceptional
				// exit.
				JNIEnv.DeleteLocalRef (native_keyPrefix);
				GC.KeepAlive (bean);
			}
		}
	}
}
