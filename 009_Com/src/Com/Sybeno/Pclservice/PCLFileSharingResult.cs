/*
 * Exposes the Java enum com.sybeno.pclservice.PCLFileSharingResult to managed code as a sealed
 * subclass of Java.Lang.Enum, so each constant, its integer value and the enum's valueOf and
 * values methods are reached through JNI. A single static JniPeerMembers instance holds the Java
 * class reference and resolves method IDs. Every static property getter follows the same pattern:
 * it resolves the static field ID once into its own cache field, reads the field as a local
 * reference, and wraps it while handing that reference to the wrapper. No managed state is kept
 * per constant beyond those cached IDs, so every property read crosses into the JVM again.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Sybeno.Pclservice {

	/// <summary>
	/// DoNotGenerateAcw=true tells the Android build that the Java class already exists, so no
	/// Java-side wrapper class is created for this type. The registered name is the JNI class path
	/// that every lookup in this class resolves against.
	/// </summary>
	[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharingResult", DoNotGenerateAcw=true)]
	public sealed class PCLFileSharingResult : global::Java.Lang.Enum {

		/// <summary>
		/// Shared JNI metadata for the Java class: it resolves and caches the class reference and
		/// the method IDs that Value, ValueOf and Values look up by their name-and-signature keys.
		/// Being static readonly, it is created once with the type and used by every member below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharingResult", typeof (PCLFileSharingResult));

		/// <summary>
		/// Raw JNI handle of the Java class. The constant getters pass it to GetStaticFieldID and
		/// GetStaticObjectField, which work on the class rather than on an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Lets the Java.Lang.Object base class reach the same shared metadata for instance calls
		/// such as getValue. It is hidden from the debugger and the editor because it is plumbing
		/// rather than API.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// managed type this wrapper stands for. Both point at PCLFileSharingResult itself, and
		/// since the class is sealed, no managed subclass can change them.
		/// </summary>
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
		/// Used when the runtime wraps an existing Java reference of this class, as GetObject does
		/// in the getters below; transfer says whether the wrapper takes over the incoming
		/// reference or leaves it to the caller. The constructor is internal, so outside code
		/// obtains instances only through the static properties, ValueOf or Values.
		/// </summary>
		internal PCLFileSharingResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI field ID for the PCLFileSharingResultOk constant; IntPtr.Zero means it has
		/// not been looked up yet. Each constant below has its own cache field that follows the
		/// same rule.
		/// </summary>
		static IntPtr PCLFileSharingResultOk_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultOk']"
		[global::Android.Runtime.Register ("PCLFileSharingResultOk")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultOk {
			get {
				// Lazy lookup: the field ID is resolved on the first read and reused afterwards,
				// because a JNI field ID stays valid while the class is loaded. There is no lock,
				// so two threads reading first may both resolve it, and each stores an ID for the
				// same field.
				if (PCLFileSharingResultOk_jfieldId == IntPtr.Zero)
					PCLFileSharingResultOk_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultOk", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				// Reads the constant from the Java static field. The result is a JNI local
				// reference, valid only on this thread until it is released.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultOk_jfieldId);
				// TransferLocalRef hands that local reference to GetObject, which releases it
				// after producing the managed wrapper. Because of this, calling the getter in a
				// loop does not pile up local references.
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the PCLFileSharingResultInstallationError field ID. The getter below resolves
		/// it with the same lazy lookup, then reads and wraps the constant.
		/// </summary>
		static IntPtr PCLFileSharingResultInstallationError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInstallationError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInstallationError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInstallationError {
			get {
				if (PCLFileSharingResultInstallationError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInstallationError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInstallationError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInstallationError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for PCLFileSharingResultPostponedJob. It stays zero until the property is
		/// first read.
		/// </summary>
		static IntPtr PCLFileSharingResultPostponedJob_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultPostponedJob']"
		[global::Android.Runtime.Register ("PCLFileSharingResultPostponedJob")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultPostponedJob {
			get {
				if (PCLFileSharingResultPostponedJob_jfieldId == IntPtr.Zero)
					PCLFileSharingResultPostponedJob_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultPostponedJob", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultPostponedJob_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for PCLFileSharingResultInvalidHandlerError. The string passed to
		/// GetStaticFieldID must match the Java field name exactly, and the Register attribute
		/// repeats it. Renaming the C# property alone is harmless, but changing either string makes
		/// the lookup fail on first read.
		/// </summary>
		static IntPtr PCLFileSharingResultInvalidHandlerError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInvalidHandlerError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInvalidHandlerError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInvalidHandlerError {
			get {
				if (PCLFileSharingResultInvalidHandlerError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInvalidHandlerError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInvalidHandlerError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInvalidHandlerError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultUnknown_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultUnknown']"
		[global::Android.Runtime.Register ("PCLFileSharingResultUnknown")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultUnknown {
			get {
				if (PCLFileSharingResultUnknown_jfieldId == IntPtr.Zero)
					PCLFileSharingResultUnknown_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultUnknown", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultUnknown_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for PCLFileSharingResultConnectionError, zero until the property below is
		/// first read.
		/// </summary>
		static IntPtr PCLFileSharingResultConnectionError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultConnectionError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultConnectionError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultConnectionError {
			get {
				if (PCLFileSharingResultConnectionError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultConnectionError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultConnectionError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultConnectionError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultErrno_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultErrno']"
		[global::Android.Runtime.Register ("PCLFileSharingResultErrno")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultErrno {
			get {
				if (PCLFileSharingResultErrno_jfieldId == IntPtr.Zero)
					PCLFileSharingResultErrno_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultErrno", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultErrno_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each read of a property such as PCLFileSharingResultFileSystemError makes one JNI static
		/// field read and one wrapper lookup. A caller that compares results often can keep the
		/// returned instance instead of reading the property again.
		/// </summary>
		static IntPtr PCLFileSharingResultFileSystemError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultFileSystemError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultFileSystemError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultFileSystemError {
			get {
				if (PCLFileSharingResultFileSystemError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultFileSystemError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultFileSystemError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultFileSystemError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultInterruptedError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInterruptedError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInterruptedError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInterruptedError {
			get {
				if (PCLFileSharingResultInterruptedError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInterruptedError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInterruptedError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInterruptedError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID for PCLFileSharingResultInternalResourceError. Because each constant has its
		/// own cache field, looking up one constant never resolves the others.
		/// </summary>
		static IntPtr PCLFileSharingResultInternalResourceError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInternalResourceError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInternalResourceError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInternalResourceError {
			get {
				if (PCLFileSharingResultInternalResourceError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInternalResourceError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInternalResourceError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInternalResourceError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultInvalidCallError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInvalidCallError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInvalidCallError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInvalidCallError {
			get {
				if (PCLFileSharingResultInvalidCallError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInvalidCallError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInvalidCallError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInvalidCallError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID for PCLFileSharingResultInvalidPackageError. The descriptor
		/// Lcom/sybeno/pclservice/PCLFileSharingResult; is the JNI form of an object field whose
		/// type is this enum class: an L, then the slash-separated class path, then a semicolon.
		/// </summary>
		static IntPtr PCLFileSharingResultInvalidPackageError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInvalidPackageError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInvalidPackageError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInvalidPackageError {
			get {
				if (PCLFileSharingResultInvalidPackageError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInvalidPackageError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInvalidPackageError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInvalidPackageError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultInvalidPackageListError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInvalidPackageListError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInvalidPackageListError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInvalidPackageListError {
			get {
				if (PCLFileSharingResultInvalidPackageListError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInvalidPackageListError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInvalidPackageListError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInvalidPackageListError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// PCLFileSharingResultInvalidParameterError uses the same cache-then-read pattern. Its
		/// getter has no managed fallback if the Java field is absent.
		/// </summary>
		static IntPtr PCLFileSharingResultInvalidParameterError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInvalidParameterError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInvalidParameterError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInvalidParameterError {
			get {
				if (PCLFileSharingResultInvalidParameterError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInvalidParameterError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInvalidParameterError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInvalidParameterError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultInvalidRightsError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInvalidRightsError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInvalidRightsError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInvalidRightsError {
			get {
				if (PCLFileSharingResultInvalidRightsError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInvalidRightsError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInvalidRightsError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInvalidRightsError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultNothingToInstallError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultNothingToInstallError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultNothingToInstallError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultNothingToInstallError {
			get {
				if (PCLFileSharingResultNothingToInstallError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultNothingToInstallError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultNothingToInstallError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultNothingToInstallError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultProtocolError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultProtocolError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultProtocolError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultProtocolError {
			get {
				if (PCLFileSharingResultProtocolError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultProtocolError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultProtocolError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultProtocolError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the PCLFileSharingResultRefusedError field ID. If GetStaticFieldID throws, the
		/// assignment never happens, so the cache stays zero and the next read retries the lookup.
		/// </summary>
		static IntPtr PCLFileSharingResultRefusedError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultRefusedError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultRefusedError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultRefusedError {
			get {
				if (PCLFileSharingResultRefusedError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultRefusedError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultRefusedError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultRefusedError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultServerError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultServerError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultServerError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultServerError {
			get {
				if (PCLFileSharingResultServerError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultServerError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultServerError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultServerError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for PCLFileSharingResultTerminalDisconnected. It is read like the others,
		/// and the getter returns the Java constant wrapped as this managed type.
		/// </summary>
		static IntPtr PCLFileSharingResultTerminalDisconnected_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultTerminalDisconnected']"
		[global::Android.Runtime.Register ("PCLFileSharingResultTerminalDisconnected")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultTerminalDisconnected {
			get {
				if (PCLFileSharingResultTerminalDisconnected_jfieldId == IntPtr.Zero)
					PCLFileSharingResultTerminalDisconnected_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultTerminalDisconnected", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultTerminalDisconnected_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultAbortedError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultAbortedError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultAbortedError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultAbortedError {
			get {
				if (PCLFileSharingResultAbortedError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultAbortedError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultAbortedError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultAbortedError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultCommunicationError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultCommunicationError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultCommunicationError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultCommunicationError {
			get {
				if (PCLFileSharingResultCommunicationError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultCommunicationError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultCommunicationError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultCommunicationError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultIdentificationError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultIdentificationError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultIdentificationError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultIdentificationError {
			get {
				if (PCLFileSharingResultIdentificationError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultIdentificationError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultIdentificationError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultIdentificationError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for PCLFileSharingResultInjectionError, following the same rule that zero
		/// means not yet resolved.
		/// </summary>
		static IntPtr PCLFileSharingResultInjectionError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultInjectionError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultInjectionError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultInjectionError {
			get {
				if (PCLFileSharingResultInjectionError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultInjectionError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultInjectionError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultInjectionError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PCLFileSharingResultTimeoutError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultTimeoutError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultTimeoutError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultTimeoutError {
			get {
				if (PCLFileSharingResultTimeoutError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultTimeoutError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultTimeoutError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultTimeoutError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for PCLFileSharingResultCompressionError. Values returns the constants in
		/// Java declaration order, which is not necessarily the order of these properties.
		/// </summary>
		static IntPtr PCLFileSharingResultCompressionError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharingResult']/field[@name='PCLFileSharingResultCompressionError']"
		[global::Android.Runtime.Register ("PCLFileSharingResultCompressionError")]
		public static Com.Sybeno.Pclservice.PCLFileSharingResult PCLFileSharingResultCompressionError {
			get {
				if (PCLFileSharingResultCompressionError_jfieldId == IntPtr.Zero)
					PCLFileSharingResultCompressionError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCLFileSharingResultCompressionError", "Lcom/sybeno/pclservice/PCLFileSharingResult;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCLFileSharingResultCompressionError_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Value calls the Java getValue() method on this constant and returns its int. The mapping
		/// from constants to numbers is defined in the Java class, so read it there rather than
		/// assuming it matches Ordinal or the order of these properties.
		/// </summary>
		public unsafe int Value {
			[global::Android.Runtime.Register ("getValue", "()I", "")]
			get {
				const string __id = "getValue.()I";
				// The call is a virtual call through the Java object, so a method body defined on
				// a specific Java constant would be the one that runs. Passing null means no
				// arguments.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Returns the constant whose Java name equals name exactly, with case counting. For
		/// example, ValueOf("PCLFileSharingResultOk") refers to the same Java constant as the
		/// PCLFileSharingResultOk property. Java's Enum.valueOf throws IllegalArgumentException for
		/// a name with no match, and that reaches the caller as a Java exception.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/sybeno/pclservice/PCLFileSharingResult;", "")]
		public static unsafe Com.Sybeno.Pclservice.PCLFileSharingResult ValueOf (string name)
		{
			// The key includes the full JNI signature: one java.lang.String parameter and a return
			// of this enum type.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/sybeno/pclservice/PCLFileSharingResult;";
			// Copies the managed string into a new Java string local reference. That reference
			// must be released on every path, which is why a try/finally follows.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// One-slot argument buffer on the stack, which is why the method is unsafe. It
				// only needs to live for the duration of the JNI call below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Static invocation, so no instance is passed. The returned value wraps a local
				// reference to the found constant.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Ownership of that local reference passes to GetObject, which releases it once
				// the wrapper exists.
				return global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PCLFileSharingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after the call returns or throws and deletes the Java string, so repeated
				// calls do not fill the thread's local reference table.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Returns all constants in Java declaration order. Java's values() builds a fresh array on
		/// each call, so a caller may change the returned array without affecting later calls.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/sybeno/pclservice/PCLFileSharingResult;", "")]
		public static unsafe Com.Sybeno.Pclservice.PCLFileSharingResult[] Values ()
		{
			// The signature ()[L...; means no parameters and a return value that is an array of
			// this enum type.
			const string __id = "values.()[Lcom/sybeno/pclservice/PCLFileSharingResult;";
			// Static call with no arguments; __rm holds a local reference to the Java array.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray converts the Java array into a managed array of wrappers of this type, and
			// TransferLocalRef makes it release the array reference afterwards. The cast is needed
			// because GetArray returns a general Array.
			return (Com.Sybeno.Pclservice.PCLFileSharingResult[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Sybeno.Pclservice.PCLFileSharingResult));
		}
	}
}
