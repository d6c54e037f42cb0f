/*
 * Binds a Java utility class whose members the program calls statically: creating the utilities
 * from an application context, listing paired readers, activating a reader and checking for an
 * activated device. Each of these static calls goes through the _members cache with a
 * name-plus-signature key. The class also carries the Bluetooth address file name as a plain C#
 * constant that needs no JNI lookup. An instance constructor exists, but none of the reader
 * members shown need an instance.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Pcl {

	/// <summary>
	/// Binds the Java class eu/nets/cynolia/pcl/PclUtilitiesWrapper. Its reader and activation members
	/// are all static.
	/// </summary>
	[global::Android.Runtime.Register ("eu/nets/cynolia/pcl/PclUtilitiesWrapper", DoNotGenerateAcw=true)]
	public class PclUtilitiesWrapper : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PclUtilitiesWrapper']/field[@name='BT_ADDRESS_TEXT_FILE_NAME']"
		[Register ("BT_ADDRESS_TEXT_FILE_NAME")]
		public const string BtAddressTextFileName = (string) "pairing_addr.txt";

		/// <summary>
		/// Each read calls the static Java method again and wraps the returned list, taking
		/// ownership of its local reference.
		/// </summary>
		public static unsafe global::System.Collections.Generic.IList<global::EU.Nets.Cynolia.Pcl.PCLDevice>? PairedReaders {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PclUtilitiesWrapper']/method[@name='getPairedReaders' and count(parameter)=0]"
			[Register ("getPairedReaders", "()Ljava/util/List;", "")]
			get {
				const string __id = "getPairedReaders.()Ljava/util/List;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Android.Runtime.JavaList<global::EU.Nets.Cynolia.Pcl.PCLDevice>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PclUtilitiesWrapper']/method[@name='activateReader' and count(parameter)=0]"
		[Register ("activateReader", "()Z", "")]
		public static unsafe bool ActivateReader ()
		{
			const string __id = "activateReader.()Z";
			// The boolean is passed straight back from Java; this wrapper adds no checks of its
			// own.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PclUtilitiesWrapper']/method[@name='createPclUtilitiesInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("createPclUtilitiesInstance", "(Landroid/content/Context;)V", "")]
		public static unsafe void CreatePclUtilitiesInstance (global::Android.Content.Context? applicationContext)
		{
			const string __id = "createPclUtilitiesInstance.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context becomes IntPtr.Zero for Java; KeepAlive keeps the wrapper
				// reachable until the static call has used its handle.
				__args [0] = new JniArgumentValue (applicationContext == null ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (applicationContext);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PclUtilitiesWrapper']/method[@name='existActivatedPCLDevice' and count(parameter)=0]"
		[Register ("existActivatedPCLDevice", "()Z", "")]
		public static unsafe bool ExistActivatedPCLDevice ()
		{
			const string __id = "existActivatedPCLDevice.()Z";
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object from its handle; transfer decides whether the new peer
		/// takes over that reference.
		/// </summary>
		protected PclUtilitiesWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PclUtilitiesWrapper']/constructor[@name='PclUtilitiesWrapper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PclUtilitiesWrapper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Construction stops if a handle is already attached, so no second Java object is
			// created for this peer.
			if (Handle != IntPtr.Zero)
				return;

			// The parameterless Java constructor takes no arguments, so null is passed for the
			// argument buffer in both the start and finish steps.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Resolves and caches the JNI members of eu/nets/cynolia/pcl/PclUtilitiesWrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/pcl/PclUtilitiesWrapper", typeof (PclUtilitiesWrapper));

	}
}
