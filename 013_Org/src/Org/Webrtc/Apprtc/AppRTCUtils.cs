/*
 * Exposes the static Java helpers of org/webrtc/apprtc/AppRTCUtils to managed code. Each member
 * packs its arguments into a JNI argument block and calls the matching Java static method through
 * the shared _members table, which resolves each method by its 'name.signature' key. No managed
 * state is kept beyond that table. The only constructor wraps an existing handle, so callers use
 * the static members.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Nio;

namespace Org.Webrtc.Apprtc
{
    /// <summary>
    /// DoNotGenerateAcw binds to the existing Java class instead of emitting a Java-side wrapper
    /// type for it.
    /// </summary>
    [Register ("org/webrtc/apprtc/AppRTCUtils", DoNotGenerateAcw=true)]
    public sealed class AppRTCUtils : Java.Lang.Object {

		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc.apprtc']/class[@name='AppRTCUtils']/method[@name='getThreadInfo' and count(parameter)=0]"
		public static unsafe string? ThreadInfo {
			[Register ("getThreadInfo", "()Ljava/lang/String;", "")]
			get {
				// The Java call returns a local reference; TransferLocalRef lets GetString build
				// the managed string and release that reference, so repeated reads do not
				// accumulate local references.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getThreadInfo.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc.apprtc']/class[@name='AppRTCUtils']/method[@name='assertIsTrue' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("assertIsTrue", "(Z)V", "")]
		public static unsafe void AssertIsTrue (bool condition)
		{
		    // One slot is enough because assertIsTrue has the (Z)V signature: a single Java
		    // boolean and no result.
		    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		    __args [0] = new JniArgumentValue (condition);
		    _members.StaticMethods.InvokeVoidMethod ("assertIsTrue.(Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc.apprtc']/class[@name='AppRTCUtils']/method[@name='logDeviceInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("logDeviceInfo", "(Ljava/lang/String;)V", "")]
		public static unsafe void LogDeviceInfo (string? tag)
		{
		    // NewString creates a Java string for tag held by a local reference; the finally block
		    // deletes it even when the Java call throws.
		    var native_tag = JNIEnv.NewString (tag);
		    try {
		        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		        __args [0] = new JniArgumentValue (native_tag);
		        _members.StaticMethods.InvokeVoidMethod ("logDeviceInfo.(Ljava/lang/String;)V", __args);
		    } finally {
		        JNIEnv.DeleteLocalRef (native_tag);
		    }
		}
		/// <summary>
		/// Ties the JNI class name to this type; the static calls above look up and cache their
		/// methods here by 'name.signature' keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/apprtc/AppRTCUtils", typeof (AppRTCUtils));

		/// <summary>
		/// `new` hides the inherited member of the same name and gives the handle of this Java
		/// class.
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
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		internal AppRTCUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
    }
}
