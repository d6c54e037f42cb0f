/*
 * Exposes a Java class from the eu.nets.cynolia.protocols.dfs13 package to managed code as
 * TldElement. It has two int properties, two instance sbyte properties, two static sbyte
 * properties, and a tag and a value held as byte arrays. Each managed getter, setter and method
 * forwards to the Java method of the same name through the shared _members table, keyed by a
 * name-plus-signature string. Calls also run the other way: the n_ methods receive calls from
 * Java, find the managed peer for the Java this reference and call the matching virtual member, so
 * a managed subclass can change what Java sees. The Get…Handler methods build those delegates on
 * first use and cache them in the cb_ fields. Byte arrays cross the boundary as new Java arrays,
 * and their contents are copied back into the managed array after each call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	/// <java-name>
	/// eu/nets/cynolia/protocols/dfs13/TldElement
	/// </java-name>
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/TldElement", DoNotGenerateAcw=true)]
	public class TldElement : global::Java.Lang.Object {

		/// <summary>
		/// Cached delegate that routes Java calls of getFieldPosition into managed code; it stays
		/// null until GetGetFieldPositionHandler first runs.
		/// </summary>
		static Delegate? cb_getFieldPosition;
#pragma warning disable 0169
		/// <summary>
		/// This method is named in the Register attribute on the FieldPosition getter, and the
		/// runtime finds it by that name rather than by a direct call. It builds the delegate once,
		/// and every later call returns the same instance.
		/// </summary>
		static Delegate GetGetFieldPositionHandler ()
		{
			if (cb_getFieldPosition == null)
				cb_getFieldPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetFieldPosition);
			return cb_getFieldPosition;
		}

		/// <summary>
		/// Runs when Java calls getFieldPosition on an object that has a managed peer. It looks up
		/// the peer from the JNI handle with DoNotTransfer, so the Java caller keeps its reference,
		/// and returns the possibly overridden FieldPosition.
		/// </summary>
		static int n_GetFieldPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FieldPosition;
		}
#pragma warning restore 0169

		static Delegate? cb_setFieldPosition_I;
#pragma warning disable 0169
		static Delegate GetSetFieldPosition_IHandler ()
		{
			if (cb_setFieldPosition_I == null)
				cb_setFieldPosition_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetFieldPosition_I);
			return cb_setFieldPosition_I;
		}

		/// <summary>
		/// Uses the same peer lookup as the getter callback, then assigns through the virtual
		/// setter so that a subclass override receives the int passed from Java.
		/// </summary>
		static void n_SetFieldPosition_I (IntPtr jnienv, IntPtr native__this, int fieldPosition)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.FieldPosition = fieldPosition;
		}
#pragma warning restore 0169

		/// <summary>
		/// Shared JNI member table for the Java class. Every instance and static call in this class
		/// resolves its Java method through it, using keys such as "getTldLength.()I".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/TldElement", typeof (TldElement));

		/// <summary>
		/// Handle of the Java class object, taken from the same peer type that JniPeerMembers
		/// exposes.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base invocation code which Java class and
		/// managed type this wrapper stands for, so it can tell an exact TldElement apart from a
		/// managed subclass when it dispatches virtual calls.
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

		/// <java-name>
		/// fieldPosition
		/// </java-name>
		public virtual unsafe int FieldPosition {
			// The third Register argument names the handler that lets Java reach a managed
			// override of this getter. The getter itself calls Java getFieldPosition with
			// signature ()I.
			[Register ("getFieldPosition", "()I", "GetGetFieldPositionHandler")]
			get {
				const string __id = "getFieldPosition.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setFieldPosition", "(I)V", "GetSetFieldPosition_IHandler")]
			set {
				const string __id = "setFieldPosition.(I)V";
				// Packs the single int argument into a one-slot buffer on the stack, which lasts
				// only for this setter call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <java-name>
		/// RS
		/// </java-name>
		public static unsafe sbyte RS {
			// The handler name is empty, so Java has no route into managed code for RS and it
			// cannot be overridden. Both accessors go straight to Java's static getRS and setRS.
			[Register ("getRS", "()B", "")]
			get {
				const string __id = "getRS.()B";
				try {
					return _members.StaticMethods.InvokeSByteMethod (__id, null);
				} finally {
				}
			}
			[Register ("setRS", "(B)V", "")]
			set {
				const string __id = "setRS.(B)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getRecordSeparator; it is created lazily by
		/// GetGetRecordSeparatorHandler.
		/// </summary>
		static Delegate? cb_getRecordSeparator;
#pragma warning disable 0169
		static Delegate GetGetRecordSeparatorHandler ()
		{
			if (cb_getRecordSeparator == null)
				cb_getRecordSeparator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_B) n_GetRecordSeparator);
			return cb_getRecordSeparator;
		}

		/// <summary>
		/// sbyte corresponds to the Java byte type B, so a value passes through unchanged; for
		/// example, -1 in Java arrives as -1 here.
		/// </summary>
		static sbyte n_GetRecordSeparator (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RecordSeparator;
		}
#pragma warning restore 0169

		static Delegate? cb_setRecordSeparator_B;
#pragma warning disable 0169
		static Delegate GetSetRecordSeparator_BHandler ()
		{
			if (cb_setRecordSeparator_B == null)
				cb_setRecordSeparator_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_V) n_SetRecordSeparator_B);
			return cb_setRecordSeparator_B;
		}

		/// <summary>
		/// Resolves the managed peer and assigns the byte from Java through the virtual
		/// RecordSeparator setter, so an override sees the call.
		/// </summary>
		static void n_SetRecordSeparator_B (IntPtr jnienv, IntPtr native__this, sbyte RecordSeparator)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RecordSeparator = RecordSeparator;
		}
#pragma warning restore 0169

		/// <java-name>
		/// recordSeparator
		/// </java-name>
		public virtual unsafe sbyte RecordSeparator {
			// Forwards to Java getRecordSeparator with signature ()B. The sbyte result keeps
			// Java's signed byte range of -128 to 127.
			[Register ("getRecordSeparator", "()B", "GetGetRecordSeparatorHandler")]
			get {
				const string __id = "getRecordSeparator.()B";
				try {
					return _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
				} finally {
				}
			}
			[Register ("setRecordSeparator", "(B)V", "GetSetRecordSeparator_BHandler")]
			set {
				const string __id = "setRecordSeparator.(B)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getTldLength, following the same lazy pattern as
		/// FieldPosition.
		/// </summary>
		static Delegate? cb_getTldLength;
#pragma warning disable 0169
		static Delegate GetGetTldLengthHandler ()
		{
			if (cb_getTldLength == null)
				cb_getTldLength = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTldLength);
			return cb_getTldLength;
		}

		/// <summary>
		/// Returns the TldLength of the managed peer, which may be overridden, to the Java caller.
		/// </summary>
		static int n_GetTldLength (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TldLength;
		}
#pragma warning restore 0169

		static Delegate? cb_setTldLength_I;
#pragma warning disable 0169
		static Delegate GetSetTldLength_IHandler ()
		{
			if (cb_setTldLength_I == null)
				cb_setTldLength_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTldLength_I);
			return cb_setTldLength_I;
		}

		/// <summary>
		/// Passes the int from Java to the virtual TldLength setter on the resolved peer.
		/// </summary>
		static void n_SetTldLength_I (IntPtr jnienv, IntPtr native__this, int tldLength)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TldLength = tldLength;
		}
#pragma warning restore 0169

		/// <java-name>
		/// tldLength
		/// </java-name>
		public virtual unsafe int TldLength {
			// Forwards to Java getTldLength with signature ()I, and the setter below forwards to
			// setTldLength (I)V. No range check happens on the managed side.
			[Register ("getTldLength", "()I", "GetGetTldLengthHandler")]
			get {
				const string __id = "getTldLength.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setTldLength", "(I)V", "GetSetTldLength_IHandler")]
			set {
				const string __id = "setTldLength.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <java-name>
		/// US
		/// </java-name>
		public static unsafe sbyte US {
			// Like RS, this static property has no Java-to-managed handler. Reads and writes go
			// straight to Java's static getUS and setUS.
			[Register ("getUS", "()B", "")]
			get {
				const string __id = "getUS.()B";
				try {
					return _members.StaticMethods.InvokeSByteMethod (__id, null);
				} finally {
				}
			}
			[Register ("setUS", "(B)V", "")]
			set {
				const string __id = "setUS.(B)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getUnitSeparator.
		/// </summary>
		static Delegate? cb_getUnitSeparator;
#pragma warning disable 0169
		static Delegate GetGetUnitSeparatorHandler ()
		{
			if (cb_getUnitSeparator == null)
				cb_getUnitSeparator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_B) n_GetUnitSeparator);
			return cb_getUnitSeparator;
		}

		/// <summary>
		/// Returns the UnitSeparator of the managed peer, which may be overridden, as a Java byte.
		/// </summary>
		static sbyte n_GetUnitSeparator (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.UnitSeparator;
		}
#pragma warning restore 0169

		static Delegate? cb_setUnitSeparator_B;
#pragma warning disable 0169
		static Delegate GetSetUnitSeparator_BHandler ()
		{
			if (cb_setUnitSeparator_B == null)
				cb_setUnitSeparator_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_V) n_SetUnitSeparator_B);
			return cb_setUnitSeparator_B;
		}

		/// <summary>
		/// Assigns the byte from Java through the virtual UnitSeparator setter of the resolved
		/// peer.
		/// </summary>
		static void n_SetUnitSeparator_B (IntPtr jnienv, IntPtr native__this, sbyte UnitSeparator)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UnitSeparator = UnitSeparator;
		}
#pragma warning restore 0169

		/// <java-name>
		/// unitSeparator
		/// </java-name>
		public virtual unsafe sbyte UnitSeparator {
			// Forwards to Java getUnitSeparator with signature ()B, and the setter forwards to
			// setUnitSeparator (B)V.
			[Register ("getUnitSeparator", "()B", "GetGetUnitSeparatorHandler")]
			get {
				const string __id = "getUnitSeparator.()B";
				try {
					return _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
				} finally {
				}
			}
			[Register ("setUnitSeparator", "(B)V", "GetSetUnitSeparator_BHandler")]
			set {
				const string __id = "setUnitSeparator.(B)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getTldTag, which return a Java byte array.
		/// </summary>
		static Delegate? cb_getTldTag;
#pragma warning disable 0169
		static Delegate GetGetTldTagHandler ()
		{
			if (cb_getTldTag == null)
				cb_getTldTag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTldTag);
			return cb_getTldTag;
		}

		/// <summary>
		/// Calls the managed GetTldTag, which may be overridden, and turns its byte[] into a new
		/// Java array with JNIEnv.NewArray. The handle of that array is what the Java caller
		/// receives.
		/// </summary>
		static IntPtr n_GetTldTag (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetTldTag ());
		}
#pragma warning restore 0169

		static Delegate? cb_getTldValue;
#pragma warning disable 0169
		static Delegate GetGetTldValueHandler ()
		{
			if (cb_getTldValue == null)
				cb_getTldValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTldValue);
			return cb_getTldValue;
		}

		/// <summary>
		/// Mirrors n_GetTldTag for the value: the managed array from GetTldValue is turned into a
		/// Java array for the caller.
		/// </summary>
		static IntPtr n_GetTldValue (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetTldValue ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps an existing Java reference. The transfer argument decides whether this wrapper
		/// takes over that reference or leaves it with the caller. The runtime uses this path when
		/// it creates a peer for an object that already exists in Java.
		/// </summary>
		protected TldElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldElement']/constructor[@name='TldElement' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TldElement () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero when the base constructor has bound a Java instance, for
			// example when Java created the object first. Returning here prevents a second Java
			// object from being created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				// Passes GetType() so that a managed subclass gets its own Java type instantiated.
				// StartCreateInstance allocates the object, SetHandle takes ownership of the local
				// reference, and FinishCreateInstance then runs the Java ()V constructor on this.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldElement']/constructor[@name='TldElement' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe TldElement (byte[] Tag) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Copies Tag into a new Java byte array before the constructor runs. The finally block
			// copies it back, so any change the Java constructor makes shows up in the caller's
			// array.
			IntPtr native_Tag = JNIEnv.NewArray (Tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_Tag);
				const string __id = "([B)V";
				try {
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
				}
			} finally {
				// The copy-back and the deletion of the local reference run only for a non-null
				// Tag. GC.KeepAlive keeps the managed array reachable until this point, even if
				// the Java call failed.
				if (Tag != null) {
					JNIEnv.CopyArray (native_Tag, Tag);
					JNIEnv.DeleteLocalRef (native_Tag);
				}
				GC.KeepAlive (Tag);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldElement']/method[@name='getTldTag' and count(parameter)=0]"
		[Register ("getTldTag", "()[B", "GetGetTldTagHandler")]
		public virtual unsafe byte[]? GetTldTag ()
		{
			const string __id = "getTldTag.()[B";
			try {
				// Java returns a local reference to a byte array. GetArray with TransferLocalRef
				// turns it into a managed byte[] and takes over the reference, so nothing is left
				// to delete here. The result is nullable because Java may return null.
				return (byte[]?) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldElement']/method[@name='getTldValue' and count(parameter)=0]"
		[Register ("getTldValue", "()[B", "GetGetTldValueHandler")]
		public virtual unsafe byte[]? GetTldValue ()
		{
			const string __id = "getTldValue.()[B";
			try {
				// Uses the same conversion as GetTldTag, applied to Java getTldValue with
				// signature ()[B.
				return (byte[]?) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of setTldTag with a byte array argument.
		/// </summary>
		static Delegate? cb_setTldTag_arrayB;
#pragma warning disable 0169
		static Delegate GetSetTldTag_arrayBHandler ()
		{
			if (cb_setTldTag_arrayB == null)
				cb_setTldTag_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTldTag_arrayB);
			return cb_setTldTag_arrayB;
		}

		/// <summary>
		/// The Java caller keeps ownership of its array, so GetArray uses DoNotTransfer. After the
		/// managed SetTldTag runs, the managed array is copied back into the Java array, so changes
		/// made by an override reach the Java caller.
		/// </summary>
		static void n_SetTldTag_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_tldTag)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? tldTag = (byte[]?) JNIEnv.GetArray (native_tldTag, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetTldTag (tldTag!);
			if (tldTag != null)
				JNIEnv.CopyArray (tldTag, native_tldTag);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldElement']/method[@name='setTldTag' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTldTag", "([B)V", "GetSetTldTag_arrayBHandler")]
		public virtual unsafe void SetTldTag (byte[] tldTag)
		{
			// Marshals the same way as the byte[] constructor: a new Java array goes in, its
			// contents are copied back into tldTag afterwards, and the local reference is deleted.
			IntPtr native_tldTag = JNIEnv.NewArray (tldTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tldTag);
				const string __id = "setTldTag.([B)V";
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			} finally {
				if (tldTag != null) {
					JNIEnv.CopyArray (native_tldTag, tldTag);
					JNIEnv.DeleteLocalRef (native_tldTag);
				}
				GC.KeepAlive (tldTag);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of setTldValue with a byte array argument.
		/// </summary>
		static Delegate? cb_setTldValue_arrayB;
#pragma warning disable 0169
		static Delegate GetSetTldValue_arrayBHandler ()
		{
			if (cb_setTldValue_arrayB == null)
				cb_setTldValue_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTldValue_arrayB);
			return cb_setTldValue_arrayB;
		}

		/// <summary>
		/// Same round trip as n_SetTldTag_arrayB, but for the value array: it reads without taking
		/// ownership, calls the virtual SetTldValue, and copies the contents back into the Java
		/// array.
		/// </summary>
		static void n_SetTldValue_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_tldValue)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.TldElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? tldValue = (byte[]?) JNIEnv.GetArray (native_tldValue, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetTldValue (tldValue!);
			if (tldValue != null)
				JNIEnv.CopyArray (tldValue, native_tldValue);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='TldElement']/method[@name='setTldValue' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTldValue", "([B)V", "GetSetTldValue_arrayBHandler")]
		public virtual unsafe void SetTldValue (byte[] tldValue)
		{
			// Converts tldValue to a Java array for setTldValue with signature ([B)V. The finally
			// block copies any Java-side changes back and releases the local reference when the
			// array is non-null.
			IntPtr native_tldValue = JNIEnv.NewArray (tldValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tldValue);
				const string __id = "setTldValue.([B)V";
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			} finally {
				if (tldValue != null) {
					JNIEnv.CopyArray (native_tldValue, tldValue);
					JNIEnv.DeleteLocalRef (native_tldValue);
				}
				GC.KeepAlive (tldValue);
			}
		}

	}
}
