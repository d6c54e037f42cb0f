/*
 * Binds the Java enum com.squareup.sdk.pos.CurrencyCode for .NET on Android, so each instance
 * wraps a Java object. All members share one JniPeerMembers, which finds the Java class and its
 * methods by their JNI names. ValueOf passes a managed string across JNI to the Java static
 * valueOf and wraps the enum constant it returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Squareup.Sdk.Pos {

	/// <summary>
	///   <para>The currency of a charge, named by its ISO 4217 code.</para>
	/// </summary>
	[Register ("com/squareup/sdk/pos/CurrencyCode", DoNotGenerateAcw=true)]
	public sealed partial class CurrencyCode : global::Java.Lang.Enum {
		/// <summary>
		/// Shared by every member below and keyed by the same JNI class name as the Register
		/// attribute, so the two must be changed together.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/squareup/sdk/pos/CurrencyCode", typeof (CurrencyCode));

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
		/// Used by the runtime when a Java CurrencyCode reaches managed code; transfer says whether
		/// the wrapper takes over the JNI reference.
		/// </summary>
		internal CurrencyCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.sdk.pos']/class[@name='CurrencyCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/squareup/sdk/pos/CurrencyCode;", "")]
		public static unsafe global::Com.Squareup.Sdk.Pos.CurrencyCode? ValueOf (string? name)
		{
			// JNI name and signature of the static method; they must match the Java method exactly
			// or the lookup fails at call time.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/squareup/sdk/pos/CurrencyCode;";
			// The name is the ISO 4217 code, such as "EUR"; Java throws for a code it does not know.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// One argument slot on the stack, holding the Java string reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which owns
				// it from then on.
				return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.CurrencyCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs both on success and when the Java call throws, so the temporary Java
				// string's local reference is always released.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}
	}
}
