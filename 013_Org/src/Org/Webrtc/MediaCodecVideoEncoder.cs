/*
 * Exposes a Java WebRTC video encoder class to C# through JNI, along with its nested enums, a
 * properties holder and an error-callback interface. Every member forwards to the Java side
 * through a per-class JniPeerMembers table, keyed by the Java member name plus its JNI signature.
 * Support checks and codec switches are static calls that keep no managed state, so each read asks
 * Java again. References handed to Java are released in finally blocks, and managed arguments are
 * kept alive until the call returns. Java callbacks come back into C# through the invoker class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Webrtc
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']"
	[global::Android.Runtime.Register ("org/webrtc/MediaCodecVideoEncoder", DoNotGenerateAcw=true)]
	public class MediaCodecVideoEncoder : global::Java.Lang.Object {
		/// <summary>
		/// Member lookup table for the Java class org/webrtc/MediaCodecVideoEncoder; every static
		/// call, instance call and constructor below goes through it, using "name.signature"
		/// strings whose signature must match the Java declaration exactly or the lookup fails at
		/// call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/MediaCodecVideoEncoder", typeof (MediaCodecVideoEncoder));

		/// <summary>
		/// JNI class handle for the wrapped Java class, taken from the lookup table; `new` hides
		/// the base class member of the same name so callers get this class rather than
		/// java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's table makes inherited Java.Lang.Object members resolve against
		/// MediaCodecVideoEncoder instead of the base Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds, which the base consults when dispatching calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type registered in the lookup table, paired with ThresholdClass above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer says whether this wrapper takes over the
		/// reference it is given or leaves its ownership with the caller.
		/// </summary>
		protected MediaCodecVideoEncoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/constructor[@name='MediaCodecVideoEncoder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MediaCodecVideoEncoder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is passed IntPtr.Zero, so a non-zero handle here means a Java
			// peer is already attached; returning avoids creating a second Java object for the
			// same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Starts construction of the Java object with the no-argument "()V" constructor, for
			// the runtime type of this wrapper so that subclasses are handled too.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is attached between the start and finish calls, so the managed instance
			// is already bound to its Java object when construction completes; TransferLocalRef
			// hands the local reference over to the wrapper.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature that started it; no arguments are
			// passed, matching "()V".
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		public static unsafe bool IsH264HighProfileHwSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='isH264HighProfileHwSupported' and count(parameter)=0]"
			[Register ("isH264HighProfileHwSupported", "()Z", "")]
			get {
				// Each read makes a fresh static JNI call returning a Java boolean; nothing is
				// cached, so the answer can change after one of the Disable methods below runs.
				return _members.StaticMethods.InvokeBooleanMethod ("isH264HighProfileHwSupported.()Z", null);
			}
		}

		public static unsafe bool IsH264HwSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='isH264HwSupported' and count(parameter)=0]"
			[Register ("isH264HwSupported", "()Z", "")]
			get {
				// Same pattern as the property above: a static "()Z" call with a null argument
				// list, evaluated on every read.
				return _members.StaticMethods.InvokeBooleanMethod ("isH264HwSupported.()Z", null);
			}
		}

		public static unsafe bool IsH264HwSupportedUsingTextures {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='isH264HwSupportedUsingTextures' and count(parameter)=0]"
			[Register ("isH264HwSupportedUsingTextures", "()Z", "")]
			get {
				// Fresh static boolean query per read, with no managed caching.
				return _members.StaticMethods.InvokeBooleanMethod ("isH264HwSupportedUsingTextures.()Z", null);
			}
		}

		public static unsafe bool IsVp8HwSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp8HwSupported' and count(parameter)=0]"
			[Register ("isVp8HwSupported", "()Z", "")]
			get {
				// The VP8 check is forwarded unchanged to Java each time it is read.
				return _members.StaticMethods.InvokeBooleanMethod ("isVp8HwSupported.()Z", null);
			}
		}

		public static unsafe bool IsVp8HwSupportedUsingTextures {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp8HwSupportedUsingTextures' and count(parameter)=0]"
			[Register ("isVp8HwSupportedUsingTextures", "()Z", "")]
			get {
				// Static boolean query; the result comes entirely from the Java class.
				return _members.StaticMethods.InvokeBooleanMethod ("isVp8HwSupportedUsingTextures.()Z", null);
			}
		}

		public static unsafe bool IsVp9HwSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp9HwSupported' and count(parameter)=0]"
			[Register ("isVp9HwSupported", "()Z", "")]
			get {
				// The VP9 check, evaluated on the Java side on every access.
				return _members.StaticMethods.InvokeBooleanMethod ("isVp9HwSupported.()Z", null);
			}
		}

		public static unsafe bool IsVp9HwSupportedUsingTextures {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp9HwSupportedUsingTextures' and count(parameter)=0]"
			[Register ("isVp9HwSupportedUsingTextures", "()Z", "")]
			get {
				// Last of the support checks; like the others it passes no arguments and stores
				// nothing on the managed side.
				return _members.StaticMethods.InvokeBooleanMethod ("isVp9HwSupportedUsingTextures.()Z", null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='disableH264HwCodec' and count(parameter)=0]"
		[Register ("disableH264HwCodec", "()V", "")]
		public static unsafe void DisableH264HwCodec ()
		{
			// Static void call with no arguments; whatever it changes lives in the Java class, and
			// later reads of the H264 support properties query that class again.
			_members.StaticMethods.InvokeVoidMethod ("disableH264HwCodec.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='disableVp8HwCodec' and count(parameter)=0]"
		[Register ("disableVp8HwCodec", "()V", "")]
		public static unsafe void DisableVp8HwCodec ()
		{
			// Forwards to the Java static method; the managed side records nothing, so the effect
			// is only visible through later Java calls.
			_members.StaticMethods.InvokeVoidMethod ("disableVp8HwCodec.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='disableVp9HwCodec' and count(parameter)=0]"
		[Register ("disableVp9HwCodec", "()V", "")]
		public static unsafe void DisableVp9HwCodec ()
		{
			// Same forwarding as the other Disable methods, for VP9.
			_members.StaticMethods.InvokeVoidMethod ("disableVp9HwCodec.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='printStackTrace' and count(parameter)=0]"
		[Register ("printStackTrace", "()V", "")]
		public static unsafe void PrintStackTrace ()
		{
			// A static Java method with no arguments and no result; it is not the managed
			// exception stack trace.
			_members.StaticMethods.InvokeVoidMethod ("printStackTrace.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='setErrorCallback' and count(parameter)=1 and parameter[1][@type='org.webrtc.MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback']]"
		[Register ("setErrorCallback", "(Lorg/webrtc/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback;)V", "")]
		public static unsafe void SetErrorCallback (global::Org.Webrtc.MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback errorCallback)
		{
			// The try/finally makes sure the callback object stays reachable even if the Java call
			// throws.
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null callback is passed to Java as a null reference; any non-null callback is
				// cast to Java.Lang.Object to reach its JNI handle, so an implementation that does
				// not derive from Java.Lang.Object fails here with InvalidCastException.
				__args [0] = new JniArgumentValue ((errorCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorCallback).Handle);
				// One-element argument array matching the single parameter in the JNI signature.
				_members.StaticMethods.InvokeVoidMethod ("setErrorCallback.(Lorg/webrtc/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback;)V", __args);
			} finally {
				// Keeps the managed wrapper, and with it its Java handle, alive until the Java
				// call has returned.
				GC.KeepAlive (errorCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder']/method[@name='vp8HwEncoderProperties' and count(parameter)=0]"
		[Register ("vp8HwEncoderProperties", "()Lorg/webrtc/MediaCodecVideoEncoder$EncoderProperties;", "")]
		public static unsafe global::Org.Webrtc.MediaCodecVideoEncoder.EncoderProperties Vp8HwEncoderProperties ()
		{
			// The returned local reference is wrapped as an EncoderProperties and ownership passes
			// to the wrapper; a Java null result comes back as null.
			return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.EncoderProperties> (_members.StaticMethods.InvokeObjectMethod ("vp8HwEncoderProperties.()Lorg/webrtc/MediaCodecVideoEncoder$EncoderProperties;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']"
		[global::Android.Runtime.Register ("org/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType", DoNotGenerateAcw=true)]
		public sealed class BitrateAdjustmentType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/field[@name='DYNAMIC_ADJUSTMENT']"
			[Register ("DYNAMIC_ADJUSTMENT")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType DynamicAdjustment {
				get {
					// Each read fetches the Java static enum constant and wraps the returned local
					// reference, taking ownership of it.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType> (_members.StaticFields.GetObjectValue ("DYNAMIC_ADJUSTMENT.Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/field[@name='FRAMERATE_ADJUSTMENT']"
			[Register ("FRAMERATE_ADJUSTMENT")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType FramerateAdjustment {
				get {
					// Reads the FRAMERATE_ADJUSTMENT constant from Java on every access, like the
					// other constants.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType> (_members.StaticFields.GetObjectValue ("FRAMERATE_ADJUSTMENT.Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/field[@name='NO_ADJUSTMENT']"
			[Register ("NO_ADJUSTMENT")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType NoAdjustment {
				get {
					// Fetched from Java on each read; compare the result against
					// ValueOf("NO_ADJUSTMENT") rather than keeping a copy.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType> (_members.StaticFields.GetObjectValue ("NO_ADJUSTMENT.Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Own lookup table for the nested Java enum; although it is declared after the
			/// properties that use it, it is a static initializer and so is set before any of them
			/// runs.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType", typeof (BitrateAdjustmentType));

			/// <summary>
			/// JNI class handle of the nested enum class, hiding the base class member of the same
			/// name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal only: instances come from the constant properties, ValueOf or Values, which
			/// wrap existing Java enum objects.
			/// </summary>
			internal BitrateAdjustmentType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;", "")]
			public static unsafe global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType ValueOf (string name)
			{
				// Creates a Java string as a local reference; the finally block deletes it whether
				// or not the lookup succeeds.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the Java enum's static valueOf; a name matching no constant makes Java
					// throw, which surfaces as a managed exception after the finally block runs.
					// For example, ValueOf("NO_ADJUSTMENT") yields the same Java constant that
					// NoAdjustment reads.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;", __args);
					// Wraps the returned constant and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The Java string is only needed during the call, so its local reference is
					// released here.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;", "")]
			public static unsafe global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType[] Values ()
			{
				// Java returns an array of every constant in the enum; JNIEnv.GetArray copies it
				// into a managed array with the given element type, which is then cast to the
				// typed array.
				return (global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.EncoderProperties']"
		[global::Android.Runtime.Register ("org/webrtc/MediaCodecVideoEncoder$EncoderProperties", DoNotGenerateAcw=true)]
		public class EncoderProperties : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/field[@name='bitrateAdjustmentType']"
			[Register ("bitrateAdjustmentType")]
			public global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType BitrateAdjustmentType {
				get {
					// Reads the Java instance field on each access and wraps the reference it
					// returns; nothing is cached, so changes made on the Java side show up
					// immediately.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType> (_members.InstanceFields.GetObjectValue ("bitrateAdjustmentType.Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Turns the managed value into a local JNI reference for the call.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						// The Java field keeps its own reference to the object, so the local one
						// can be released in the finally block right after this call.
						_members.InstanceFields.SetValue ("bitrateAdjustmentType.Lorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;", this, new JniObjectReference (native_value));
					} finally {
						// Releases the temporary local reference even if setting the field throws.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/field[@name='codecName']"
			[Register ("codecName")]
			public string CodecName {
				get {
					// Converts the Java String held in the field into a managed string and
					// releases the local reference it came in.
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("codecName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Creates a temporary Java string from the managed value.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						// Stores the new string in the Java field; the local reference made above
						// is deleted afterwards, since the field holds its own.
						_members.InstanceFields.SetValue ("codecName.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/field[@name='colorFormat']"
			[Register ("colorFormat")]
			public int ColorFormat {
				get {
					// The int field is read by value, so no references need managing.
					return _members.InstanceFields.GetInt32Value ("colorFormat.I", this);
				}
				set {
					// Writes the int straight into the Java field with no conversion.
					_members.InstanceFields.SetValue ("colorFormat.I", this, value);
				}
			}
			/// <summary>
			/// Lookup table for the nested EncoderProperties Java class; like the one above, it is
			/// set before any member that uses it runs.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/MediaCodecVideoEncoder$EncoderProperties", typeof (EncoderProperties));

			/// <summary>
			/// JNI class handle for EncoderProperties, hiding the base member.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java EncoderProperties, such as the one returned by
			/// Vp8HwEncoderProperties.
			/// </summary>
			protected EncoderProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/constructor[@name='MediaCodecVideoEncoder.EncoderProperties' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='org.webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType']]"
			[Register (".ctor", "(Ljava/lang/String;ILorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;)V", "")]
			public unsafe EncoderProperties (string codecName, int colorFormat, global::Org.Webrtc.MediaCodecVideoEncoder.BitrateAdjustmentType bitrateAdjustmentType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle already set means a Java peer exists, so no new Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				// The codec name becomes a Java string whose local reference is deleted in the
				// finally block.
				IntPtr native_codecName = JNIEnv.NewString (codecName);
				try {
					// Three arguments, in the order the JNI signature declares them: String, int,
					// then the enum.
					var __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_codecName);
					__args [1] = new JniArgumentValue (colorFormat);
					// A null adjustment type is passed to Java as a null reference, without
					// dereferencing the wrapper.
					__args [2] = new JniArgumentValue ((bitrateAdjustmentType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitrateAdjustmentType).Handle);
					// Starts constructing the Java object with the three-argument constructor; the
					// handle is bound before the constructor runs to completion.
					var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;ILorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;)V", GetType (), __args);
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					// Finishes construction with the same signature and arguments used to start
					// it.
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;ILorg/webrtc/MediaCodecVideoEncoder$BitrateAdjustmentType;)V", this, __args);
				} finally {
					// Frees the temporary Java string whether or not construction succeeded.
					JNIEnv.DeleteLocalRef (native_codecName);
					// Keeps the enum wrapper alive until Java has received its handle.
					GC.KeepAlive (bitrateAdjustmentType);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']"
		[global::Android.Runtime.Register ("org/webrtc/MediaCodecVideoEncoder$H264Profile", DoNotGenerateAcw=true)]
		public sealed class H264Profile : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/field[@name='BASELINE']"
			[Register ("BASELINE")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile Baseline {
				get {
					// Each read fetches the BASELINE constant from the Java enum and wraps it.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile> (_members.StaticFields.GetObjectValue ("BASELINE.Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/field[@name='CONSTRAINED_BASELINE']"
			[Register ("CONSTRAINED_BASELINE")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile ConstrainedBaseline {
				get {
					// Fetched from Java on every access, like the other profile constants.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile> (_members.StaticFields.GetObjectValue ("CONSTRAINED_BASELINE.Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/field[@name='CONSTRAINED_HIGH']"
			[Register ("CONSTRAINED_HIGH")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile ConstrainedHigh {
				get {
					// Reads the static enum field each time and takes over the returned local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile> (_members.StaticFields.GetObjectValue ("CONSTRAINED_HIGH.Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/field[@name='HIGH']"
			[Register ("HIGH")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile High {
				get {
					// Static field read, wrapped into an H264Profile.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile> (_members.StaticFields.GetObjectValue ("HIGH.Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/field[@name='MAIN']"
			[Register ("MAIN")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile Main {
				get {
					// Static field read with the same ownership handling as the other constants.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile> (_members.StaticFields.GetObjectValue ("MAIN.Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Lookup table for the nested H264Profile Java enum, used by all of its members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/MediaCodecVideoEncoder$H264Profile", typeof (H264Profile));

			/// <summary>
			/// JNI class handle for H264Profile, hiding the base member.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal only: profiles are obtained from the constants, ValueOf or Values.
			/// </summary>
			internal H264Profile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public unsafe int Value {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/method[@name='getValue' and count(parameter)=0]"
				[Register ("getValue", "()I", "")]
				get {
					// Calls the Java getValue method on this constant; the call always dispatches
					// through the Java object's own class.
					return _members.InstanceMethods.InvokeAbstractInt32Method ("getValue.()I", this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;", "")]
			public static unsafe global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile ValueOf (string name)
			{
				// Temporary Java string for the name, released in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java valueOf throws for an unknown name, and that exception reaches the
					// caller after cleanup; for example, ValueOf("MAIN") returns the constant that
					// Main reads.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;", __args);
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the name's local reference on both the success and the exception
					// path.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.H264Profile']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;", "")]
			public static unsafe global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile[] Values ()
			{
				// Copies the Java array of all profile constants into a typed managed array.
				return (global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lorg/webrtc/MediaCodecVideoEncoder$H264Profile;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Webrtc.MediaCodecVideoEncoder.H264Profile));
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.webrtc']/interface[@name='MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback']"
		[Register ("org/webrtc/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback", "", "Org.Webrtc.MediaCodecVideoEncoder/IMediaCodecVideoEncoderErrorCallbackInvoker")]
		public interface IMediaCodecVideoEncoderErrorCallback : IJavaObject, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/interface[@name='MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback']/method[@name='onMediaCodecVideoEncoderCriticalError' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onMediaCodecVideoEncoderCriticalError", "(I)V", "GetOnMediaCodecVideoEncoderCriticalError_IHandler:Org.Webrtc.MediaCodecVideoEncoder/IMediaCodecVideoEncoderErrorCallbackInvoker, ValteRel.Android")]
			void OnMediaCodecVideoEncoderCriticalError (int p0);

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.webrtc']/interface[@name='MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback']"
		[Register ("org/webrtc/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback", DoNotGenerateAcw=true)]
		internal class IMediaCodecVideoEncoderErrorCallbackInvoker : global::Java.Lang.Object, IMediaCodecVideoEncoderErrorCallback {

			/// <summary>
			/// The lookup table is registered under the Java interface name, but for this invoker
			/// type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback", typeof (IMediaCodecVideoEncoderErrorCallbackInvoker));

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object, created in the
			/// constructor and released in Dispose; it is used to look up method IDs and is
			/// reported as ThresholdClass.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// JNI handle of the interface class itself, used only by Validate to check objects
			/// before they are wrapped.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes inherited Java.Lang.Object members through this invoker's lookup table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				// Reports the concrete class of the wrapped object rather than the interface
				// class.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IMediaCodecVideoEncoderErrorCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Wraps a Java handle as the interface, reusing an existing managed peer if one is
				// registered.
				return global::Java.Lang.Object.GetObject<IMediaCodecVideoEncoderErrorCallback> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor takes the handle, so an object that does not
				// implement the Java interface is rejected with InvalidCastException before
				// anything is wrapped.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "org.webrtc.MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference only if one is held; setting it to zero
				// afterwards means a second Dispose does not delete it twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				// The base class is disposed after the class reference has been cleared.
				base.Dispose (disposing);
			}

			public IMediaCodecVideoEncoderErrorCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is only valid in the current JNI
				// frame.
				var lref = JNIEnv.GetObjectClass (Handle);
				// Promoting it to a global reference lets the class handle outlive this call, for
				// later method ID lookups.
				class_ref = JNIEnv.NewGlobalRef (lref);
				// The local reference is no longer needed once the global one exists.
				JNIEnv.DeleteLocalRef (lref);
			}

			/// <summary>
			/// Cached delegate for the Java-to-managed callback, created at most once per process.
			/// </summary>
			static Delegate cb_onMediaCodecVideoEncoderCriticalError_I;
#pragma warning disable 0169
			/// <summary>
			/// Looked up by the handler name in the interface method's Register attribute; it
			/// builds the native delegate on first use and returns the cached one on every later
			/// call.
			/// </summary>
			static Delegate GetOnMediaCodecVideoEncoderCriticalError_IHandler ()
			{
				if (cb_onMediaCodecVideoEncoderCriticalError_I == null)
					cb_onMediaCodecVideoEncoderCriticalError_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnMediaCodecVideoEncoderCriticalError_I);
				return cb_onMediaCodecVideoEncoderCriticalError_I;
			}

			/// <summary>
			/// Entry point from Java: it finds the managed peer for native__this and forwards p0 to
			/// it.
			/// </summary>
			static void n_OnMediaCodecVideoEncoderCriticalError_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// DoNotTransfer leaves the incoming reference owned by the JNI call, since Java
				// releases it when the native call returns.
				global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnMediaCodecVideoEncoderCriticalError (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per invoker, filled on the first call.
			/// </summary>
			IntPtr id_onMediaCodecVideoEncoderCriticalError_I;
			public unsafe void OnMediaCodecVideoEncoderCriticalError (int p0)
			{
				// The ID is resolved against the concrete class held in class_ref, so the lookup
				// happens once per invoker instead of on every call.
				if (id_onMediaCodecVideoEncoderCriticalError_I == IntPtr.Zero)
					id_onMediaCodecVideoEncoderCriticalError_I = JNIEnv.GetMethodID (class_ref, "onMediaCodecVideoEncoderCriticalError", "(I)V");
				// The single int argument goes into a one-element JValue array on the stack.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Calls the Java implementation of the callback on the wrapped object; nothing is
				// returned.
				JNIEnv.CallVoidMethod  (Handle, id_onMediaCodecVideoEncoderCriticalError_I, __args);
			}
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.VideoCodecType']"
		[global::Android.Runtime.Register ("org/webrtc/MediaCodecVideoEncoder$VideoCodecType", DoNotGenerateAcw=true)]
		public sealed class VideoCodecType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/field[@name='VIDEO_CODEC_H264']"
			[Register ("VIDEO_CODEC_H264")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType VideoCodecH264 {
				get {
					// Each read fetches the Java enum constant and wraps it, taking over the local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType> (_members.StaticFields.GetObjectValue ("VIDEO_CODEC_H264.Lorg/webrtc/MediaCodecVideoEncoder$VideoCodecType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/field[@name='VIDEO_CODEC_VP8']"
			[Register ("VIDEO_CODEC_VP8")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType VideoCodecVp8 {
				get {
					// Fetched from Java on every access.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType> (_members.StaticFields.GetObjectValue ("VIDEO_CODEC_VP8.Lorg/webrtc/MediaCodecVideoEncoder$VideoCodecType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/field[@name='VIDEO_CODEC_VP9']"
			[Register ("VIDEO_CODEC_VP9")]
			public static global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType VideoCodecVp9 {
				get {
					// Static field read of the VP9 constant, wrapped as a VideoCodecType.
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType> (_members.StaticFields.GetObjectValue ("VIDEO_CODEC_VP9.Lorg/webrtc/MediaCodecVideoEncoder$VideoCodecType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Lookup table for the nested VideoCodecType Java enum, used by every member of this
			/// class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/MediaCodecVideoEncoder$VideoCodecType", typeof (VideoCodecType));

			/// <summary>
			/// JNI class handle for VideoCodecType, hiding the base member.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal only: codec types come from the constants, ValueOf or Values.
			/// </summary>
			internal VideoCodecType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/webrtc/MediaCodecVideoEncoder$VideoCodecType;", "")]
			public static unsafe global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType ValueOf (string name)
			{
				// The name becomes a temporary Java string, deleted in finally.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// The Java enum's valueOf throws for a name matching no constant; for example,
					// ValueOf("VIDEO_CODEC_VP8") returns the constant that VideoCodecVp8 reads.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lorg/webrtc/MediaCodecVideoEncoder$VideoCodecType;", __args);
					return global::Java.Lang.Object.GetObject<global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the Java string whether the lookup succeeded or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/webrtc/MediaCodecVideoEncoder$VideoCodecType;", "")]
			public static unsafe global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType[] Values ()
			{
				// Copies the Java array of every codec type constant into a typed managed array.
				return (global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lorg/webrtc/MediaCodecVideoEncoder$VideoCodecType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Webrtc.MediaCodecVideoEncoder.VideoCodecType));
			}
		}
	}
}
