/*
 * Binds the Java class TamperingProtect to managed code, with all state kept on the Java object
 * and reached through the shared _members table. An instance is built from two ints, a FileAccess
 * and an Android Context. SuperviseTID then hands a terminal ID and serial number to that Java
 * object. Several static getters each call a Java static method and copy back its string. Only
 * SuperviseTID has the cached delegate and n_ callback that let Java reach a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13
{
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TamperingProtect']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/TamperingProtect", DoNotGenerateAcw=true)]
	public class TamperingProtect : global::Java.Lang.Object {

		/// <summary>
		/// JNI class lookup for TamperingProtect. Every method string below is resolved through it
		/// when first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/TamperingProtect", typeof (TamperingProtect));

		/// <summary>
		/// JNI class reference for other bindings that need TamperingProtect.
		/// </summary>
		internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "jnimemberof identifiers are never trimmed.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used when the runtime wraps a TamperingProtect that already exists in Java.
		/// </summary>
		protected TamperingProtect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TamperingProtect']/constructor[@name='TamperingProtect' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='eu.nets.cynolia.log.FileAccess'] and parameter[4][@type='android.content.Context']]"
		[Register (".ctor", "(IILeu/nets/cynolia/log/FileAccess;Landroid/content/Context;)V", "")]
		public unsafe TamperingProtect (int tidSupervision, int powerCycleCheck, global::EU.Nets.Cynolia.Log.FileAccess fileAccess, global::Android.Content.Context? applicationContext) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Four slots in constructor signature order: int, int, FileAccess, Context. A null
				// reference argument becomes IntPtr.Zero, which JNI passes to Java as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (tidSupervision);
				__args [1] = new JniArgumentValue (powerCycleCheck);
				__args [2] = new JniArgumentValue (fileAccess == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
				__args [3] = new JniArgumentValue (applicationContext == null ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				// Create, register, then construct. Registering the peer before the Java
				// constructor runs lets any overridden method it calls find this instance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(IILeu/nets/cynolia/log/FileAccess;Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IILeu/nets/cynolia/log/FileAccess;Landroid/content/Context;)V", this, __args);
			} finally {
				// Both wrappers stay reachable until the Java constructor has returned, so neither
				// handle is released while Java still reads it.
				global::System.GC.KeepAlive (fileAccess);
				global::System.GC.KeepAlive (applicationContext);
			}
		}

		/// <summary>
		/// Each read calls the Java static getter again and copies the result into a new managed
		/// string, so nothing is cached and the next read sees any change on the Java side.
		/// TransferLocalRef frees the Java string's local reference.
		/// </summary>
		public static unsafe string? RejectOnLockedCynolia {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TamperingProtect']/method[@name='getRejectOnLockedCynolia' and count(parameter)=0]"
			[Register ("getRejectOnLockedCynolia", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getRejectOnLockedCynolia.()Ljava/lang/String;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	
		/// <summary>
		/// Same read-every-time pattern as RejectOnLockedCynolia, here against
		/// getRejectOnPowercycle.
		/// </summary>
		public static unsafe string? RejectOnPowercycle {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TamperingProtect']/method[@name='getRejectOnPowercycle' and count(parameter)=0]"
			[Register ("getRejectOnPowercycle", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getRejectOnPowercycle.()Ljava/lang/String;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	
		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TamperingProtect']/method[@name='getTerminalSupervisionFileName' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getTerminalSupervisionFileName", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string? GetTerminalSupervisionFileName (global::Android.Content.Context? context)
		{
			const string __id = "getTerminalSupervisionFileName.(Landroid/content/Context;)Ljava/lang/String;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The context travels as its Java handle, with null sent as IntPtr.Zero. The file
				// name is worked out entirely by the Java method.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the context wrapper alive until the Java call has returned.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TamperingProtect']/method[@name='getbaxiLockedString' and count(parameter)=0]"
		[Register ("getbaxiLockedString", "()Ljava/lang/String;", "")]
		public static unsafe string? GetbaxiLockedString ()
		{
			const string __id = "getbaxiLockedString.()Ljava/lang/String;";

			// The result's local reference is freed by GetString through TransferLocalRef, as in
			// the getters above.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached so the delegate stays reachable while Java may call superviseTID through it.
		/// </summary>
		static Delegate? cb_superviseTID_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetSuperviseTID_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_superviseTID_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_superviseTID_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_SuperviseTID_Ljava_lang_String_Ljava_lang_String_));
			return cb_superviseTID_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies both Java strings into managed strings before calling the virtual method.
		/// DoNotTransfer is used because the caller's frame owns those references.
		/// </summary>
		static void n_SuperviseTID_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_terminalID, IntPtr native_terminalSerialNumber)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.TamperingProtect> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? terminalID = global::Android.Runtime.JNIEnv.GetString (native_terminalID, JniHandleOwnership.DoNotTransfer);
			string? terminalSerialNumber = global::Android.Runtime.JNIEnv.GetString (native_terminalSerialNumber, JniHandleOwnership.DoNotTransfer);
			__this.SuperviseTID (terminalID, terminalSerialNumber);
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("superviseTID", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSuperviseTID_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SuperviseTID (string? terminalID, string? terminalSerialNumber)
		{
			const string __id = "superviseTID.(Ljava/lang/String;Ljava/lang/String;)V";

			// Both strings become Java local references before the call. The finally block deletes
			// both even if the Java method throws, so a failing call leaves neither behind.
			var native_terminalID = global::Android.Runtime.JNIEnv.NewString (terminalID);
			var native_terminalSerialNumber = global::Android.Runtime.JNIEnv.NewString (terminalSerialNumber);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The terminal ID goes first and the serial number second, matching the Java
				// signature. Swapping them would compile but pass the values to the wrong
				// parameters.
				__args [0] = new JniArgumentValue (native_terminalID);
				__args [1] = new JniArgumentValue (native_terminalSerialNumber);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_terminalID);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_terminalSerialNumber);
			}
		}
#pragma warning restore CA1416, CA1422

	}
}
