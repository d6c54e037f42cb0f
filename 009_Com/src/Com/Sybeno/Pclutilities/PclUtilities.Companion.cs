/*
 * Gives managed code access to the Java base class PclUtilities$Companion, which every companion
 * type in these files extends. It is a Java Serializable object that holds an activation flag and
 * a name. It offers two routes to that state: direct reads and writes of the Java fields
 * mActivated and mName, and virtual calls to isActivated, setActivated and getName, which a Java
 * or managed subclass may override. Both constructors take the enclosing PclUtilities as their
 * first argument, the way JNI inner-class constructors do. Java calls back into managed overrides
 * through the n_ methods, whose delegates are cached on first use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclutilities {
	public partial class PclUtilities {

		[global::Android.Runtime.Register ("com/sybeno/pclutilities/PclUtilities$Companion", DoNotGenerateAcw=true)]
		public class Companion : global::Java.Lang.Object, global::Java.IO.ISerializable {
			/// <summary>
			/// Delegate cache for the isActivated callback; it stays null until
			/// GetIsActivatedHandler first runs.
			/// </summary>
			static Delegate cb_isActivated;

		/// <summary>
		/// Base-level lookup table. Each subclass declares its own _members, so the fields and
		/// methods below always resolve against PclUtilities$Companion.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclutilities/PclUtilities$Companion", typeof (Companion));

		/// <summary>
		/// Reads and writes the Java field mActivated directly under key "mActivated.Z", skipping
		/// isActivated/setActivated and any override of them.
		/// </summary>
		[Register ("mActivated")]
		protected bool MActivated {
			get {
				return _members.InstanceFields.GetBooleanValue ("mActivated.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mActivated.Z", this, value);
			}
		}

		[Register ("mName")]
		protected string? MName {
			get {
				// The field read returns a local reference to a Java String; TransferLocalRef lets
				// GetString release it once the managed string is built.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("mName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Builds a local Java String for the new value. The finally block deletes it after
				// the field write, because the field then holds its own reference.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("mName.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		internal static IntPtr class_ref {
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
		/// Wraps an existing Java object; transfer says whether the wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "(Lcom/sybeno/pclutilities/PclUtilities;)V", "")]
		protected unsafe Companion (global::Com.Sybeno.Pclutilities.PclUtilities? __self)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// For a Companion the declaring type is PclUtilities, so __id becomes
			// "(Lcom/sybeno/pclutilities/PclUtilities;)V"; only the outer-class argument is
			// passed.
			string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";

			// Skips creating a Java object when the Java side already built one and is attaching
			// this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// Binding the handle before FinishCreateInstance makes the finishing step find
				// this wrapper as the object's peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps __self alive until the constructor call returns so its handle is not
				// released mid-call.
				GC.KeepAlive (__self);
			}
		}

		[Register (".ctor", "(Lcom/sybeno/pclutilities/PclUtilities;Ljava/lang/String;)V", "")]
		protected unsafe Companion (global::Com.Sybeno.Pclutilities.PclUtilities? __self, string? name)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;)V";

			if (Handle != IntPtr.Zero)
				return;

			// The name string is converted before the try so the finally block can always delete
			// its local reference, even if creation throws.
			var native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
				__args [1] = new JniArgumentValue (native_name);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (__self);
			}
		}

#pragma warning disable 0169
		static Delegate GetIsActivatedHandler ()
		{
			if (cb_isActivated == null)
				cb_isActivated = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsActivated);
			return cb_isActivated;
		}

		/// <summary>
		/// Java's isActivated lands here when a managed subclass overrides Activated. The wrapper
		/// is looked up without taking ownership of the caller's reference.
		/// </summary>
		static bool n_IsActivated (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.Companion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Activated;
		}
#pragma warning restore 0169

		static Delegate cb_setActivated_Z;
#pragma warning disable 0169
		static Delegate GetSetActivated_ZHandler ()
		{
			if (cb_setActivated_Z == null)
				cb_setActivated_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetActivated_Z);
			return cb_setActivated_Z;
		}

		/// <summary>
		/// Java's setActivated(boolean) lands here; the flag is applied through the managed
		/// property, so a managed override of the setter runs.
		/// </summary>
		static void n_SetActivated_Z (IntPtr jnienv, IntPtr native__this, bool act)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.Companion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Activated = act;
		}
#pragma warning restore 0169

		/// <summary>
		/// Goes through the Java methods isActivated/setActivated, unlike MActivated, so subclass
		/// overrides apply.
		/// </summary>
		public virtual unsafe bool Activated {
			[Register ("isActivated", "()Z", "GetIsActivatedHandler")]
			get {
				const string __id = "isActivated.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setActivated", "(Z)V", "GetSetActivated_ZHandler")]
			set {
				const string __id = "setActivated.(Z)V";
				// A single-slot argument array carries the boolean; "(Z)V" means one boolean in
				// and nothing back.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Returns a new local Java String built from the managed Name, which Java then owns.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.Companion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only here: there is no setName binding, so the name is changed through MName or a
		/// constructor.
		/// </summary>
		public virtual unsafe string? Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
	}
}
