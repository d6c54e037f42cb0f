/*
 * Exposes the Java enum com.sybeno.pclservice.NetworkType to C# as a sealed wrapper whose
 * instances are peers of Java objects. Each constant property reads the matching Java static field
 * on every access. ValueOf and Values call the Java enum's static lookup methods. All of these go
 * through the single _members table bound to the Java class, which finds fields and methods by
 * name plus JNI signature. Returned handles are local JNI references handed to the wrapper with
 * TransferLocalRef, so the wrapper takes ownership of them.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

namespace Com.Sybeno.Pclservice {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']"
	[global::Android.Runtime.Register ("com/sybeno/pclservice/NetworkType", DoNotGenerateAcw=true)]
	public sealed class NetworkType : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='DEFAULT_IP']"
		[Register ("DEFAULT_IP")]
		public static global::Com.Sybeno.Pclservice.NetworkType DefaultIp {
			get {
				// The key is the Java field name, a dot, then the field's JNI type descriptor. The
				// field value comes back as a local reference that GetObject takes over, so
				// callers get a managed wrapper and never touch the raw handle. Each constant
				// getter below repeats this with its own field name.
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("DEFAULT_IP.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='ETHERNET']"
		[Register ("ETHERNET")]
		public static global::Com.Sybeno.Pclservice.NetworkType Ethernet {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("ETHERNET.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='GPRS']"
		[Register ("GPRS")]
		public static global::Com.Sybeno.Pclservice.NetworkType Gprs {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("GPRS.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='GSM']"
		[Register ("GSM")]
		public static global::Com.Sybeno.Pclservice.NetworkType Gsm {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("GSM.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='MODEM']"
		[Register ("MODEM")]
		public static global::Com.Sybeno.Pclservice.NetworkType Modem {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("MODEM.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='MODEM_ISP']"
		[Register ("MODEM_ISP")]
		public static global::Com.Sybeno.Pclservice.NetworkType ModemIsp {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("MODEM_ISP.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='PCL']"
		[Register ("PCL")]
		public static global::Com.Sybeno.Pclservice.NetworkType Pcl {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("PCL.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='WIFI']"
		[Register ("WIFI")]
		public static global::Com.Sybeno.Pclservice.NetworkType Wifi {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("WIFI.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/field[@name='X25']"
		[Register ("X25")]
		public static global::Com.Sybeno.Pclservice.NetworkType X25 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (_members.StaticFields.GetObjectValue ("X25.Lcom/sybeno/pclservice/NetworkType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handle of the Java class com/sybeno/pclservice/NetworkType, taken from the shared
		/// peer-member table so that every accessor resolves against the same class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the Java.Interop base machinery reach the same member table this class uses for its
		/// own field and method calls.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this binding is
		/// tied to. Both are read from _members, so they stay consistent with class_ref.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer says whether the wrapper takes ownership
		/// of it. Because it is internal, other assemblies obtain instances through the constant
		/// getters, ValueOf or Values rather than by calling this constructor.
		/// </summary>
		internal NetworkType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/sybeno/pclservice/NetworkType;", "")]
		public static unsafe global::Com.Sybeno.Pclservice.NetworkType ValueOf (string? name)
		{
			// The managed string must first become a Java string local reference, because the JNI
			// call takes a Java object argument. The finally block deletes that reference whether
			// or not the call throws.
			var native_name = JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/sybeno/pclservice/NetworkType;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Calls the Java enum's static valueOf, which matches the Java constant name
				// exactly. ValueOf("WIFI") yields the same Java constant as the Wifi property,
				// while ValueOf("Wifi") matches no constant. By Java enum rules that raises
				// IllegalArgumentException, which surfaces here as an exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.NetworkType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='NetworkType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/sybeno/pclservice/NetworkType;", "")]
		public static unsafe global::Com.Sybeno.Pclservice.NetworkType[] Values ()
		{
			const string __id = "values.()[Lcom/sybeno/pclservice/NetworkType;";
			try {
				// Java's values() returns a fresh array of all constants. GetArray copies it into
				// a managed NetworkType[], and TransferLocalRef releases the Java array reference
				// afterwards.
				return (global::Com.Sybeno.Pclservice.NetworkType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sybeno.Pclservice.NetworkType));
			} finally {
			}
		}

		/// <summary>
		/// Binds the JNI class name to the managed type. Every getter, method call and class_ref
		/// above resolves through this one instance, which is set once when the type is
		/// initialized.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/NetworkType", typeof (NetworkType));
	}
}
