using Android.Runtime;
using Java.Interop;
using System;

namespace EU.Nets.Cynolia.Client {
	/// <include file="Documentation/eu.nets.cynolia.client/AdministrationArgs.xml" path="/docs/summary/doc/format/**[node()[local-name() != 'text']]" />
	/// <java-name>
	/// eu/nets/cynolia/client/AdministrationArgs
	/// </java-name>
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/AdministrationArgs", DoNotGenerateAcw=true)]
	public class AdministrationArgs : global::Java.Lang.Object {

		/// <summary>
		/// Binds all lookups to the Java class by its JNI name, which must match exactly. These are
		/// the arguments of CynoliaCtrl.Administration: the administration code, the operator and
		/// the optional data.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/AdministrationArgs", typeof (AdministrationArgs));

		[global::Android.Runtime.Register ("AdmCode")]
		public int AdmCode {
			get {
				// The Java field is read and written directly. No Java method runs, so no
				// Java-side checks apply on get or set.
				return _members.InstanceFields.GetInt32Value ("AdmCode.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("AdmCode.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("OperID")]
		public unsafe string? OperID {
			get {
				// Each read builds a new managed string from the field, and a null field gives
				// null.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("OperID.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The Java field keeps its own reference, so the temporary one is released even if
				// the set fails.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("OperID.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("OptionalData")]
		public unsafe string? OptionalData {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("OptionalData.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("OptionalData.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AdministrationArgs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AdministrationArgs () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound, so no second one is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {

				// This is the no-argument Java constructor, so no argument array is passed.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
