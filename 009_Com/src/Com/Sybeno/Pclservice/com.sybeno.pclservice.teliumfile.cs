/*
 * Wraps a Java serializable object that carries a name, path, size and directory flag, so C# can
 * create one and read those values. It can also read or write the object's protected directory
 * field directly. Every call goes over JNI through the shared _members cache. The four-argument
 * constructor passes managed values to the Java constructor and links the new Java object to this
 * wrapper. The getters are virtual and registered with callback handlers, so when Java calls
 * getName, getPath, getSize or isDirectory on an instance of a managed subclass, the managed
 * override runs.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='TeliumFile']"
	[global::Android.Runtime.Register ("com/sybeno/pclservice/TeliumFile", DoNotGenerateAcw=true)]
	public class TeliumFile : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Shared cache of the Java class and its member IDs; every constructor, field access and
		/// method call below resolves through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/sybeno/pclservice/TeliumFile", typeof (TeliumFile));

		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "It is expected that `JniPeerMembers` will preserve all Java members attached to the Java type used for binding.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2073:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "It is expected that `JniPeerMembers` will preserve all Java members attached to the Java type used for binding.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object instead of creating one. Being protected, it is
		/// also available to derived classes that take over a reference.
		/// </summary>
		protected TeliumFile (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='TeliumFile']/field[@name='directory']"
		[global::Android.Runtime.Register ("directory")]
		protected global::Java.Lang.Boolean Directory {
			// Reads the Java field directly rather than calling isDirectory, so an override of
			// IsDirectory does not change what this returns. The ! does not guard against the
			// field holding null.
			get {
				const string __id = "directory.Ljava/lang/Boolean;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
			// The setter turns the managed Boolean into a fresh local reference and stores it in
			// the Java field.
			set {
				const string __id = "directory.Ljava/lang/Boolean;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Deleting the local reference afterwards does not clear the field, since the
					// Java object stays reachable through the field itself.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='TeliumFile']/constructor[@name='TeliumFile' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Integer'] and parameter[4][@type='java.lang.Boolean']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Boolean;)V", "")]
		public unsafe TeliumFile (string? name, string? path, global::Java.Lang.Integer? size, global::Java.Lang.Boolean? directory) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, no second Java object is created and the arguments
			// are not used.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// Both strings become JNI local references that the finally block frees, including
			// when the constructor call throws.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			IntPtr native_path = global::Android.Runtime.JNIEnv.NewString (path);
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Boolean;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_path);
				// A null Integer or Boolean is passed as a zero handle, which Java sees as null.
				// Otherwise the wrapper's existing handle is passed as is, without creating a new
				// reference.
				__args [2] = new global::Java.Interop.JniArgumentValue ((size == null) ? IntPtr.Zero : ((global::Java.Lang.Object) size).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue ((directory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) directory).Handle);
				// StartCreateInstance is given this.GetType() along with the signature and
				// arguments. SetHandle runs between it and FinishCreateInstance, so the finish
				// step already sees this wrapper bound to the new Java object; that order must be
				// kept.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_path);
				// Keeps the managed Integer and Boolean wrappers alive until the JNI calls above
				// are done, so the raw handles taken from them stay valid during the call.
				global::System.GC.KeepAlive (size);
				global::System.GC.KeepAlive (directory);
			}
		}

		/// <summary>
		/// Delegate through which Java calls reach the managed Name getter. It is created on the
		/// first handler request and reused afterwards.
		/// </summary>
		static Delegate? cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Entry point Java calls for getName. It wraps the Java object with DoNotTransfer, so the
		/// caller's reference is not taken over, and reads the managed Name, which may be a
		/// subclass override. The result goes back as a new Java string local reference.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TeliumFile> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		static Delegate? cb_getPath;
#pragma warning disable 0169
		static Delegate GetGetPathHandler ()
		{
			if (cb_getPath == null)
				cb_getPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPath);
			return cb_getPath;
		}

		static IntPtr n_GetPath (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TeliumFile> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Same route as n_GetName, but for getPath, returning the managed Path as a Java
			// string.
			return global::Android.Runtime.JNIEnv.NewString (__this.Path);
		}
#pragma warning restore 0169

		static Delegate? cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSize);
			return cb_getSize;
		}

		static IntPtr n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TeliumFile> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Returns a local handle to the Java object behind the managed Size, which is what
			// Java receives from getSize.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Size);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='TeliumFile']/method[@name='getName' and count(parameter)=0]"
		public virtual unsafe string? Name {
			// The handler name in this attribute ties the getter to GetGetNameHandler, which is
			// how Java-side calls reach an override of Name.
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				// A virtual Java call, so the object's own getName runs. GetString then converts
				// the result and releases its local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='TeliumFile']/method[@name='getPath' and count(parameter)=0]"
		public virtual unsafe string? Path {
			[global::Android.Runtime.Register ("getPath", "()Ljava/lang/String;", "GetGetPathHandler")]
			get {
				const string __id = "getPath.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='TeliumFile']/method[@name='getSize' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Integer? Size {
			[global::Android.Runtime.Register ("getSize", "()Ljava/lang/Integer;", "GetGetSizeHandler")]
			get {
				const string __id = "getSize.()Ljava/lang/Integer;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Unlike IsDirectory, no ! is applied here, and the property type is nullable, so
				// callers must handle a null Size.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_isDirectory;
#pragma warning disable 0169
		static Delegate GetIsDirectoryHandler ()
		{
			if (cb_isDirectory == null)
				cb_isDirectory = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_IsDirectory);
			return cb_isDirectory;
		}

		static IntPtr n_IsDirectory (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TeliumFile> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Calls the managed IsDirectory method rather than reading the Directory field, so an
			// override of IsDirectory decides what Java sees.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.IsDirectory ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='TeliumFile']/method[@name='isDirectory' and count(parameter)=0]"
		[global::Android.Runtime.Register ("isDirectory", "()Ljava/lang/Boolean;", "GetIsDirectoryHandler")]
		public virtual unsafe global::Java.Lang.Boolean IsDirectory ()
		{
			const string __id = "isDirectory.()Ljava/lang/Boolean;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The ! suppresses the nullable warning but does not ensure that Java returned a
			// non-null Boolean.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}

	}
}
