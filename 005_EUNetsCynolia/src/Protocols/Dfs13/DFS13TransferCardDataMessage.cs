/*
 * Lets managed code create and hold a Java DFS13TransferCardDataMessage object, a subclass of
 * DFS13Message, through a peer that stores its JNI handle. The public constructor builds a new
 * Java object from a GuiCommand. The protected constructor only wraps a Java reference that
 * already exists. All class and method lookups go through the shared static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13TransferCardDataMessage']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13TransferCardDataMessage", DoNotGenerateAcw=true)]
	public class DFS13TransferCardDataMessage : global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13Message {

		/// <summary>
		/// JNI class handle, looked up through _members, for other code that needs this Java class
		/// directly.
		/// </summary>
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

		/// <summary>
		///   <para>/param gCmd </para>
		/// </summary>
		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13TransferCardDataMessage']/constructor[@name='DFS13TransferCardDataMessage' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.GuiCommand']]"
		[Register (".ctor", "(Leu/nets/cynolia/threadIO/GuiCommand;)V", "")]
		public unsafe DFS13TransferCardDataMessage (global::EU.Nets.Cynolia.ThreadIO.GuiCommand gCmd)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this peer is already bound to a Java object, so no second
			// Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null gCmd reaches the Java constructor as a null reference (IntPtr.Zero).
				__args [0] = new JniArgumentValue ((gCmd == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gCmd).Handle);
				// The signature string must match the Java constructor exactly. Passing GetType()
				// lets a managed subclass get an instance of its own Java type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/threadIO/GuiCommand;)V", GetType (), __args);
				// The peer takes ownership of the local reference, which it must hold before
				// FinishCreateInstance runs the construction against this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/threadIO/GuiCommand;)V", this, __args);
			} finally {
				// Keeps gCmd reachable until the end, so its Java handle is not released while
				// __args still holds the raw value.
				global::System.GC.KeepAlive (gCmd);
			}
		}

		/// <summary>
		/// The type's single lookup table, shared by all instances, which caches the Java class,
		/// constructors and methods by signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13TransferCardDataMessage", typeof (DFS13TransferCardDataMessage));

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
		/// Wraps an existing Java reference without running any Java constructor. transfer says
		/// whether the peer takes over that reference.
		/// </summary>
		protected DFS13TransferCardDataMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
