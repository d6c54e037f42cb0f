/*
 * Wraps the Java PosSdk class, whose one static method builds a PosClient from a context and a
 * client ID. The ID is turned into a Java string and passed with the context to the static Java
 * method. The result is wrapped as IPosClient, which the interface's Register attribute links to
 * IPosClientInvoker.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Squareup.Sdk.Pos {

	/// <summary>
	///   <para>Creates instances of {@link PosClient}.</para>
	/// </summary>
	[Register ("com/squareup/sdk/pos/PosSdk", DoNotGenerateAcw=true)]
	public sealed class PosSdk : global::Java.Lang.Object {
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
		/// Internal, so instances come only from wrapping an existing Java handle.
		/// </summary>
		internal PosSdk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/PosSdk", typeof (PosSdk));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='PosSdk']/method[@name='createClient' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("createClient", "(Landroid/content/Context;Ljava/lang/String;)Lcom/squareup/sdk/pos/PosClient;", "")]
		public static unsafe global::Com.Squareup.Sdk.Pos.IPosClient CreateClient (global::Android.Content.Context context, string clientId) {
			// Creates a Java string as a local reference, which the finally block must delete.
			IntPtr native_clientId = JNIEnv.NewString (clientId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed to Java as null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_clientId);
				// A static call, so no instance is passed, only the two argument slots.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createClient.(Landroid/content/Context;Ljava/lang/String;)Lcom/squareup/sdk/pos/PosClient;", __args);
				// Takes ownership of the returned local reference; a null Java result yields null
				// even though the return type is not marked nullable.
				return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the call throws, so the string's local reference is always freed.
				JNIEnv.DeleteLocalRef (native_clientId);
				GC.KeepAlive (context);
			}
		}
	}
}
