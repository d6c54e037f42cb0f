/*
 * Wraps a Java options builder as a managed peer and forwards its handler calls over JNI, using
 * the same scheme as IniFormatter. Options can be supplied in two ways: through SetOptions, a
 * plain method because no getter is bound, or through the NewInstance overload that takes them.
 * Each method Java may call back pairs a cached delegate connector with an n_ entry point, so Java
 * reaches managed overrides; managed calls go through the shared _members table. String arguments
 * exist only as temporary Java local references, and object arguments are kept reachable until the
 * Java call returns.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Org.Ini4j;
using System;
using System.ComponentModel;
using System.Diagnostics;
namespace Org.Ini4j.Spi
{
	[global::Android.Runtime.Register ("org/ini4j/spi/OptionsBuilder", DoNotGenerateAcw=true)]
	public class OptionsBuilder : global::Java.Lang.Object, global::Org.Ini4j.Spi.IOptionsHandler {

		/// <summary>
		/// One table per class. It resolves and caches the Java method IDs named by each __id
		/// string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/OptionsBuilder", typeof (OptionsBuilder));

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
		/// Used when a Java reference already exists and needs a managed peer; no Java object is
		/// created.
		/// </summary>
		protected OptionsBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe OptionsBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle that is already set means Java created this object first; creating another
			// would orphan one of them.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The peer takes ownership of the local reference returned by StartCreateInstance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cached after first use so the delegate given to JNI stays referenced for the life of the
		/// process.
		/// </summary>
		static Delegate? cb_endOptions;
		static Delegate GetEndOptionsHandler ()
		{
			if (cb_endOptions == null)
				cb_endOptions = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EndOptions);
			return cb_endOptions;
		}

		static void n_EndOptions (IntPtr jnienv, IntPtr native__this)
		{
			// The peer is looked up without taking ownership of native__this, which belongs to the
			// JNI caller.
			global::Org.Ini4j.Spi.OptionsBuilder __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EndOptions ();
		}

		[Register ("endOptions", "()V", "GetEndOptionsHandler")]
		public virtual unsafe void EndOptions ()
		{
			const string __id = "endOptions.()V";
			// Non-virtual for managed subclasses, so an override calling base.EndOptions() reaches
			// Java rather than recursing.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_handleComment_Ljava_lang_String_;
		static Delegate GetHandleComment_Ljava_lang_String_Handler ()
		{
			if (cb_handleComment_Ljava_lang_String_ == null)
				cb_handleComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleComment_Ljava_lang_String_);
			return cb_handleComment_Ljava_lang_String_;
		}

		static void n_HandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_comment)
		{
			global::Org.Ini4j.Spi.OptionsBuilder __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The comment text is copied out of Java before the managed handler runs.
			string? comment = JNIEnv.GetString (native_comment, JniHandleOwnership.DoNotTransfer);
			__this.HandleComment (comment);
		}

		[Register ("handleComment", "(Ljava/lang/String;)V", "GetHandleComment_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleComment (string? comment)
		{
			const string __id = "handleComment.(Ljava/lang/String;)V";
			// A temporary Java string, freed in the finally block below whether or not the call
			// throws.
			IntPtr native_comment = JNIEnv.NewString (comment);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_comment);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_comment);
			}
		}

		static Delegate? cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_HandleOption_Ljava_lang_String_Ljava_lang_String_);
			return cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_HandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			global::Org.Ini4j.Spi.OptionsBuilder __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// name and value are converted separately, in the order Java passed them.
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.HandleOption (name, value);
		}

		[Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleOption (string? name, string? value)
		{
			const string __id = "handleOption.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_name = JNIEnv.NewString (name);
			// A second local reference; both are deleted after the call.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Protected, so only subclasses can use this parameterless factory. It wraps the returned
		/// local reference, taking ownership of it.
		/// </summary>
		[Register ("newInstance", "()Lorg/ini4j/spi/OptionsBuilder;", "")]
		protected static unsafe global::Org.Ini4j.Spi.OptionsBuilder NewInstance ()
		{
			const string __id = "newInstance.()Lorg/ini4j/spi/OptionsBuilder;";
			// No arguments, so null replaces the argument buffer.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		[Register ("newInstance", "(Lorg/ini4j/Options;)Lorg/ini4j/spi/OptionsBuilder;", "")]
		public static unsafe global::Org.Ini4j.Spi.OptionsBuilder NewInstance (global::Org.Ini4j.Options opts)
		{
			const string __id = "newInstance.(Lorg/ini4j/Options;)Lorg/ini4j/spi/OptionsBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null opts reaches Java as null.
				__args [0] = new JniArgumentValue ((opts == null) ? IntPtr.Zero : ((global::Java.Lang.Object) opts).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps opts alive while Java holds only its raw handle.
				global::System.GC.KeepAlive (opts);
			}
		}

		static Delegate? cb_setOptions_Lorg_ini4j_Options_;
		static Delegate GetSetOptions_Lorg_ini4j_Options_Handler ()
		{
			if (cb_setOptions_Lorg_ini4j_Options_ == null)
				cb_setOptions_Lorg_ini4j_Options_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOptions_Lorg_ini4j_Options_);
			return cb_setOptions_Lorg_ini4j_Options_;
		}

		static void n_SetOptions_Lorg_ini4j_Options_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Spi.OptionsBuilder __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java argument arrives as a null Options.
			global::Org.Ini4j.Options? value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Options> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.SetOptions (value);
		}

		[Register ("setOptions", "(Lorg/ini4j/Options;)V", "GetSetOptions_Lorg_ini4j_Options_Handler")]
		public virtual unsafe void SetOptions (global::Org.Ini4j.Options? value)
		{
			const string __id = "setOptions.(Lorg/ini4j/Options;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Prevents collection of the argument's peer before the Java call finishes.
				global::System.GC.KeepAlive (value);
			}
		}

		static Delegate? cb_startOptions;
		static Delegate GetStartOptionsHandler ()
		{
			if (cb_startOptions == null)
				cb_startOptions = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartOptions);
			return cb_startOptions;
		}

		static void n_StartOptions (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Spi.OptionsBuilder __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java's startOptions reaches the managed StartOptions through this entry point.
			__this.StartOptions ();
		}

		[Register ("startOptions", "()V", "GetStartOptionsHandler")]
		public virtual unsafe void StartOptions ()
		{
			const string __id = "startOptions.()V";
			// Same dispatch rule as the other handlers: virtual for this exact type, non-virtual
			// for a managed subclass.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
