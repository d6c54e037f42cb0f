/*
 * Exposes the Java enum eu/nets/cynolia/log/enTraceLevel to .NET as a managed peer reached over
 * JNI. Each static property reads one Java static field, and each method calls one Java method.
 * All of them find their target through the shared _members table, using a JNI id made of the
 * member name and its type descriptor. The Java object that comes back is wrapped as a managed
 * EnTraceLevel. Converting from an int or a name, and listing the constants, are done in Java; the
 * managed side only marshals the arguments and the results.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace EU.Nets.Cynolia.Log;

// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']"
[global::Android.Runtime.Register ("eu/nets/cynolia/log/enTraceLevel", DoNotGenerateAcw=true)]
public sealed class EnTraceLevel : global::Java.Lang.Enum {

	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/field[@name='LOG_ALWAYS']"
	[Register ("LOG_ALWAYS")]
	public static global::EU.Nets.Cynolia.Log.EnTraceLevel LogAlways {
		get {
			// The id is the Java field name, a dot, and the field's type descriptor, which JNI
			// needs to find the static field.
			const string __id = "LOG_ALWAYS.Leu/nets/cynolia/log/enTraceLevel;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			// TransferLocalRef hands the JNI local reference to the wrapper, which then owns it;
			// the null-forgiving operator assumes the Java field is never null.
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.EnTraceLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/field[@name='LOG_DEBUG']"
	[Register ("LOG_DEBUG")]
	public static global::EU.Nets.Cynolia.Log.EnTraceLevel LogDebug {
		get {
			// Works the same way as LogAlways, reading the LOG_DEBUG static field instead.
			const string __id = "LOG_DEBUG.Leu/nets/cynolia/log/enTraceLevel;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.EnTraceLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/field[@name='LOG_ERR']"
	[Register ("LOG_ERR")]
	public static global::EU.Nets.Cynolia.Log.EnTraceLevel LogErr {
		get {
			// Works the same way as LogAlways, reading the LOG_ERR static field.
			const string __id = "LOG_ERR.Leu/nets/cynolia/log/enTraceLevel;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.EnTraceLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/field[@name='LOG_NEVER']"
	[Register ("LOG_NEVER")]
	public static global::EU.Nets.Cynolia.Log.EnTraceLevel LogNever {
		get {
			// Works the same way as LogAlways, reading the LOG_NEVER static field.
			const string __id = "LOG_NEVER.Leu/nets/cynolia/log/enTraceLevel;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.EnTraceLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/field[@name='LOG_TRACE']"
	[Register ("LOG_TRACE")]
	public static global::EU.Nets.Cynolia.Log.EnTraceLevel LogTrace {
		get {
			// Works the same way as LogAlways, reading the LOG_TRACE static field.
			const string __id = "LOG_TRACE.Leu/nets/cynolia/log/enTraceLevel;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.EnTraceLevel> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	internal static new IntPtr class_ref {
		get {
			// Returns the same JNI class handle that ThresholdClass returns, taken from the peer
			// type held in _members.
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method 'ThresholdClass' in non-statically accessible type will have unhandled exceptions when the method is trimmed.", Justification = "Reflection is only used to get to the corresponding .NET type to return. Virtual method is implemented in generated code.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Gives the base Java.Lang.Object code this type's member table, so its lookups resolve
		// against enTraceLevel and not a base class.
		get { return _members; }
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method 'ThresholdClass' in non-statically accessible type will have unhandled exceptions when the method is trimmed.", Justification = "Reflection is only used to get to the corresponding .NET type to return. Virtual method is implemented in generated code.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// ThresholdClass and ThresholdType both come from _members, so the Java class and the
		// managed type used by the base binding always stay paired.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling method 'ThresholdType' in non-statically accessible type will have unhandled exceptions when the method is trimmed.", Justification = "Reflection is only used to get to the corresponding .NET type to return. Virtual method is implemented in generated code.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used when an existing Java reference is wrapped; transfer tells the base class whether to
	/// take ownership of javaReference.
	/// </summary>
	internal EnTraceLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Created once for the type, with the Java class name and the managed type; every accessor and
	/// method in this class looks up its JNI member through it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/log/enTraceLevel", typeof (EnTraceLevel));

	// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/method[@name='getValue' and count(parameter)=0]"
	public unsafe int Value {
		[Register ("getValue", "()I", "")]
		get {
			// The descriptor "()I" means no arguments and an int result, so Value returns whatever
			// integer the Java getValue method produces.
			const string __id = "getValue.()I";
			// InvokeAbstractInt32Method dispatches virtually on this instance, so an override of
			// getValue in a Java constant's body would be the one called.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/method[@name='setFromIntValue' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("setFromIntValue", "(I)Leu/nets/cynolia/log/enTraceLevel;", "")]
	public static unsafe global::EU.Nets.Cynolia.Log.EnTraceLevel? SetFromIntValue (int code)
	{
		const string __id = "setFromIntValue.(I)Leu/nets/cynolia/log/enTraceLevel;";
		// A single stack-allocated argument slot holds the int; no JNI reference is created, so
		// there is nothing to release afterward.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (code);
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
		// The return type is nullable because the Java method may return null for a code it does
		// not map; the handle is passed as given.
		return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.EnTraceLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/log/enTraceLevel;", "")]
	public static unsafe global::EU.Nets.Cynolia.Log.EnTraceLevel? ValueOf (string name)
	{
		const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/log/enTraceLevel;";
		// Creates a Java string as a local reference; the finally block deletes it even if the
		// call throws, so repeated calls do not pile up local references.
		IntPtr native_name = JNIEnv.NewString (name);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			// The name is matched by the Java method, so it must use the Java constant spelling,
			// such as "LOG_DEBUG", and not the managed property name LogDebug.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.EnTraceLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_name);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='enTraceLevel']/method[@name='values' and count(parameter)=0]"
	[Register ("values", "()[Leu/nets/cynolia/log/enTraceLevel;", "")]
	public static unsafe global::EU.Nets.Cynolia.Log.EnTraceLevel?[]? Values ()
	{
		const string __id = "values.()[Leu/nets/cynolia/log/enTraceLevel;";
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		// GetArray turns the Java array into a managed EnTraceLevel array and takes ownership of
		// the returned local reference, so the caller has no handle to release.
		return (global::EU.Nets.Cynolia.Log.EnTraceLevel?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.Log.EnTraceLevel));
	}

}
