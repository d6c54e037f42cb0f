/*
 * Binds a Java class that holds a value of its nested Java enum EnTldType. EnTldType reads each of
 * its six constants from a static Java field on every access and wraps it, and forwards Value,
 * ValueOf and Values to the Java enum. TldType's getter and setter for that enum are virtual and
 * name handler methods in their Register attributes. Through those handlers, Java calls reach the
 * n_ static bridges, which find the managed wrapper and call the possibly overridden method. Each
 * class routes every call through its own peer-member table keyed by its JNI class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13
{
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/TldType", DoNotGenerateAcw=true)]
	public class TldType : global::Java.Lang.Object
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']"
		[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/TldType$EnTldType", DoNotGenerateAcw=true)]
		public sealed class EnTldType : global::Java.Lang.Enum
		{

			/// <summary>
			/// The '$' in the JNI name marks EnTldType as nested inside TldType; lookups on the
			/// enum fail if this does not match the Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/TldType$EnTldType", typeof (EnTldType));

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/field[@name='COMMAND']"
			[Register ("COMMAND")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType Command {
				// The field-id string joins the field name and its JNI type after a dot. GetObject
				// takes over the local reference returned by the field read and maps it to a
				// managed wrapper, so every read yields a wrapper for the same Java constant
				// object.
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (_members.StaticFields.GetObjectValue ("COMMAND.Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/field[@name='INFO']"
			[Register ("INFO")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType Info {
				get {
					// Same pattern as Command, differing only in the field name; the type part
					// must still name the nested enum class.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (_members.StaticFields.GetObjectValue ("INFO.Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/field[@name='NOT_SET']"
			[Register ("NOT_SET")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType NotSet {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (_members.StaticFields.GetObjectValue ("NOT_SET.Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/field[@name='REQUEST']"
			[Register ("REQUEST")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType Request {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (_members.StaticFields.GetObjectValue ("REQUEST.Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/field[@name='RESPONSE']"
			[Register ("RESPONSE")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType Response {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (_members.StaticFields.GetObjectValue ("RESPONSE.Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/field[@name='STATUS']"
			[Register ("STATUS")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType Status {
				get {
					// Like the other constants, nothing is cached on the managed side, so each
					// access performs a fresh JNI static field read.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (_members.StaticFields.GetObjectValue ("STATUS.Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI handle of the nested enum class, taken from its own peer table rather than
			/// TldType's.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Internal and reference-only, because enum constants are only created on the Java
			/// side and wrapped when read.
			/// </summary>
			internal EnTldType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/method[@name='getValue' and count(parameter)=0]"
			public unsafe int Value {
				[Register ("getValue", "()I", "")]
				get {
					const string __id = "getValue.()I";
					// Calls the Java getValue on this constant; the integer comes entirely from
					// the Java enum, and nothing is stored here.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType ValueOf (string? name)
			{
				// The name becomes a Java string local reference, released in the finally block
				// even if valueOf throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;";
					// Java's valueOf throws for a name that matches no constant, and that
					// exception propagates out of this call. On success, the returned local
					// reference is taken over by GetObject.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/enum[@name='EnTldType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType[] Values ()
			{
				const string __id = "values.()[Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Java's values returns a fresh array on each call. GetArray takes over that array
				// reference and fills a new managed array of EnTldType wrappers, so changing the
				// result does not affect later calls.
				return (EnTldType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (EnTldType));
			}

		}

		/// <summary>
		/// TldType's own peer table, distinct from the one in EnTldType; the members below use this
		/// one.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/TldType", typeof (TldType));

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
		/// Wraps an existing Java TldType reference without calling any Java constructor.
		/// </summary>
		protected TldType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/constructor[@name='TldType' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TldType ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already set, so only one Java object backs this
			// wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// No-argument creation, so no argument block is needed; the handle is set between the
			// start and finish calls, as in the exception constructors.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getTldType bridge; it stays null until the
		/// handler below first builds it.
		/// </summary>
		static Delegate? cb_getTldType;
#pragma warning disable 0169
		/// <summary>
		/// Named in GetTldType's Register attribute as its handler. On first use it wraps
		/// n_GetTldType in a delegate and stores it, and later calls reuse the stored delegate.
		/// </summary>
		static Delegate GetGetTldTypeHandler ()
		{
			if (cb_getTldType == null)
				cb_getTldType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTldType);
			return cb_getTldType;
		}

		/// <summary>
		/// Entry point for Java calls to getTldType. DoNotTransfer leaves the incoming this
		/// reference with Java, and the virtual GetTldType call lets a managed override run.
		/// ToLocalJniHandle turns the result into a new local reference that Java receives as the
		/// return value.
		/// </summary>
		static IntPtr n_GetTldType (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldType __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetTldType ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/method[@name='getTldType' and count(parameter)=0]"
		[Register ("getTldType", "()Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;", "GetGetTldTypeHandler")]
		public virtual unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType GetTldType ()
		{
			const string __id = "getTldType.()Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;";

			// Invokes Java getTldType through the peer table; the returned local reference is
			// passed to GetObject, which wraps it as EnTldType.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Cached delegate for the setTldType bridge, built on first request in the same way as
		/// cb_getTldType.
		/// </summary>
		static Delegate? cb_setTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_;
#pragma warning disable 0169
		/// <summary>
		/// Named in SetTldType's Register attribute as its handler; it builds the delegate once and
		/// returns the cached one afterwards.
		/// </summary>
		static Delegate GetSetTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_Handler ()
		{
			if (cb_setTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_ == null)
				cb_setTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_);
			return cb_setTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_;
		}

		/// <summary>
		/// Entry point for Java calls to setTldType. Both the receiver and the argument are wrapped
		/// with DoNotTransfer because Java still owns those references. The argument may be null,
		/// and the virtual SetTldType call lets a managed override run.
		/// </summary>
		static void n_SetTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tldType)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldType __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType? tldType = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType> (native_tldType, JniHandleOwnership.DoNotTransfer);
			__this.SetTldType (tldType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldType']/method[@name='setTldType' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.protocols.dfs13.TldType.EnTldType']]"
		[Register ("setTldType", "(Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;)V", "GetSetTldType_Leu_nets_cynolia_protocols_dfs13_TldType_EnTldType_Handler")]
		public virtual unsafe void SetTldType (global::EU.Nets.Cynolia.Protocols.Dfs13.TldType.EnTldType? tldType)
		{
			const string __id = "setTldType.(Leu/nets/cynolia/protocols/dfs13/TldType$EnTldType;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null tldType is passed as a null Java reference; otherwise the cast to
				// Java.Lang.Object exposes the wrapper's Handle.
				__args [0] = new JniArgumentValue ((tldType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tldType).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the tldType wrapper, and so the handle passed to Java, alive until the JNI
				// call has returned.
				GC.KeepAlive (tldType);
			}
		}

	}
}
