/*
 * Wraps a Java beacon identifier object so managed code can build one from bytes, numbers, a UUID
 * or a string, convert it back to those forms, and compare two of them, with each call crossing
 * into Java through JNI. A managed call packs its arguments into a stack array of
 * JniArgumentValue, names the Java member by a "name.signature" string resolved through the shared
 * _members table, and turns the returned local reference back into a managed value while taking
 * ownership of it. The reverse path runs through the static n_ callbacks: the Register attribute
 * names a Get...Handler method that hands Java a cached delegate, which finds the managed peer and
 * calls the virtual member, so a managed override answers Java callers. Arrays and strings are
 * copied into Java objects before each call and released after it, and GC.KeepAlive holds managed
 * arguments reachable until the Java call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon
{
	/// <summary>
	/// <para>An identifier for a beacon.</para>
	/// </summary>
	/// <java-name>
	/// org/altbeacon/beacon/Identifier
	/// </java-name>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/Identifier", DoNotGenerateAcw=true)]
	public class Identifier : global::Java.Lang.Object, global::Java.IO.ISerializable, global::Java.Lang.IComparable {

		/// <summary>
		/// Satisfies the Java.Lang.IComparable contract by casting the argument to Identifier and
		/// handing it to _CompareTo; an argument of any other wrapper type makes the cast throw
		/// InvalidCastException before Java is reached, while null passes the cast and reaches Java
		/// as a null reference.
		/// </summary>
		public int CompareTo (global::Java.Lang.Object another)
		{
			var lret = _CompareTo((global::AltBeaconOrg.BoundBeacon.Identifier) another);
			return lret;

		}


		/// <summary>
		/// JNI class handle taken from the shared _members table; `new` hides the base class member
		/// of the same name, so code in this class gets the Identifier class rather than
		/// java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the one static member table, so every instance resolves Java members through the
		/// same cache; the attributes only hide it from the debugger and editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class at which this binding stops, used by the runtime together with ThresholdType
		/// when deciding how to dispatch a call made on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass, read from the same member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected Identifier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/constructor[@name='Identifier' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "([B)V", "")]
		protected unsafe Identifier (byte[] value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached to this wrapper, so creating
			// a second Java object here would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed bytes into a new Java byte[] held as a local reference, which the
			// finally block must release.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
			try {
				const string __id = "([B)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Passing the runtime type of this lets a managed subclass get its own Java
				// object; SetHandle must sit between the start and finish calls so the peer is
				// registered before the Java constructor completes.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
						// The Java array is copied back into the managed one so any change the
						// Java constructor made is visible to the caller, then the local reference
						// is freed; with a null value there is no array to copy or free.
						if (value != null) {
							global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
						}
						// Keeps the managed array reachable until the Java call and copy-back are
						// over.
						global::System.GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/constructor[@name='Identifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Identifier']]"
		[global::Android.Runtime.Register (".ctor", "(Lorg/altbeacon/beacon/Identifier;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public unsafe Identifier (global::AltBeaconOrg.BoundBeacon.Identifier identifier) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the byte[] constructor: an attached peer means no new Java object is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null identifier is sent to Java as a null reference rather than being rejected
				// here.
				__args [0] = new JniArgumentValue ((identifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) identifier).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/altbeacon/beacon/Identifier;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/altbeacon/beacon/Identifier;)V", this, __args);
			} finally {
				// Holds the argument's wrapper alive so its Java handle stays valid during the
				// call.
				global::System.GC.KeepAlive (identifier);
			}
		}

		/// <summary>
		/// Cached marshaling delegate for Java calls to getByteCount, created on first request and
		/// reused after.
		/// </summary>
		static Delegate cb_getByteCount_GetByteCount_I;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the third string of the Register attribute on ByteCount rather
		/// than by a direct call, which is why the unused-member warning is switched off around it.
		/// </summary>
		static Delegate GetGetByteCountHandler ()
		{
			if (cb_getByteCount_GetByteCount_I == null)
				cb_getByteCount_GetByteCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetByteCount);
			return cb_getByteCount_GetByteCount_I;
		}
#pragma warning restore 0169

		/// <summary>
		/// Entry point when Java calls getByteCount: looks up the managed wrapper for the Java
		/// object without taking ownership of Java's reference, then reads the virtual property so
		/// a managed override supplies the count.
		/// </summary>
		static int n_GetByteCount (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Identifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.ByteCount;
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='getByteCount' and count(parameter)=0]"
		public virtual unsafe int ByteCount {
			[global::Android.Runtime.Register ("getByteCount", "()I", "GetGetByteCountHandler")]
			get {
				const string __id = "getByteCount.()I";
				// No arguments, so null is passed for the argument array.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to compareTo, built lazily by the handler below.
		/// </summary>
		static Delegate cb_compareTo__CompareTo_Lorg_altbeacon_beacon_Identifier__I;
#pragma warning disable 0169
		static Delegate Get_CompareTo_Lorg_altbeacon_beacon_Identifier_Handler ()
		{
			if (cb_compareTo__CompareTo_Lorg_altbeacon_beacon_Identifier__I == null)
				cb_compareTo__CompareTo_Lorg_altbeacon_beacon_Identifier__I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n__CompareTo_Lorg_altbeacon_beacon_Identifier_);
			return cb_compareTo__CompareTo_Lorg_altbeacon_beacon_Identifier__I;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed path for compareTo; the other identifier is looked up as a nullable
		/// wrapper because Java may pass a null reference.
		/// </summary>
		static int n__CompareTo_Lorg_altbeacon_beacon_Identifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_that)
		{
			global::AltBeaconOrg.BoundBeacon.Identifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::AltBeaconOrg.BoundBeacon.Identifier? that = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (native_that, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual _CompareTo so a managed subclass can supply the ordering.
			var __ret = __this._CompareTo (that);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Identifier']]"
		[global::Android.Runtime.Register ("compareTo", "(Lorg/altbeacon/beacon/Identifier;)I", "Get_CompareTo_Lorg_altbeacon_beacon_Identifier_Handler")]
		public virtual unsafe int _CompareTo (global::AltBeaconOrg.BoundBeacon.Identifier? that)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null comparand is sent as a null Java reference; its handling is left to the
				// Java method.
				__args [0] = new JniArgumentValue ((that == null) ? IntPtr.Zero : ((global::Java.Lang.Object) that).Handle);
				const string __id = "compareTo.(Lorg/altbeacon/beacon/Identifier;)I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (that);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='fromBytes' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("fromBytes", "([BIIZ)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Identifier FromBytes (byte[] bytes, int start, int end, bool littleEndian)
		{
			// The whole managed array is copied; start, end and littleEndian go through unchanged,
			// so choosing the byte range and its order is done on the Java side.
			IntPtr native_bytes = global::Android.Runtime.JNIEnv.NewArray (bytes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_bytes);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (end);
				__args [3] = new JniArgumentValue (littleEndian);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromBytes.([BIIZ)Lorg/altbeacon/beacon/Identifier;", __args);
				// TransferLocalRef hands the returned local reference to the new wrapper, so no
				// separate delete is needed; the `!` only silences the nullable warning.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
						// Copies back and frees the temporary Java array, as in the byte[]
						// constructor; skipped when bytes is null.
						if (bytes != null) {
							global::Android.Runtime.JNIEnv.CopyArray (native_bytes, bytes);
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_bytes);
						}
						global::System.GC.KeepAlive (bytes);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='fromInt' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("fromInt", "(I)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Identifier FromInt (int intValue)
		{
			// Both the value and the result conversion are done by Java; this method only marshals
			// the int and wraps the returned object.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (intValue);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("fromInt.(I)Lorg/altbeacon/beacon/Identifier;", __args);
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='fromLong' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("fromLong", "(JI)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Identifier FromLong (long longValue, int desiredByteLength)
		{
			// The long and the requested byte length go to Java as they are, so fitting the value
			// into that length is decided there.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (longValue);
			__args [1] = new JniArgumentValue (desiredByteLength);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("fromLong.(JI)Lorg/altbeacon/beacon/Identifier;", __args);
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='fromUuid' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
		[global::Android.Runtime.Register ("fromUuid", "(Ljava/util/UUID;)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Identifier FromUuid (global::Java.Util.UUID? uuid)
		{
			// A null uuid reaches Java as a null reference.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((uuid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uuid).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromUuid.(Ljava/util/UUID;)Lorg/altbeacon/beacon/Identifier;", __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the UUID wrapper alive until Java has read its handle.
				global::System.GC.KeepAlive (uuid);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Identifier Parse (string stringValue)
		{
			// Makes a Java string local reference from the managed string; it is freed in the
			// finally block even when the Java call throws.
			IntPtr native_stringValue = global::Android.Runtime.JNIEnv.NewString (stringValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_stringValue);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parse.(Ljava/lang/String;)Lorg/altbeacon/beacon/Identifier;", __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_stringValue);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/lang/String;I)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Identifier Parse (string stringValue, int desiredByteLength)
		{
			// Same marshaling as the one-argument Parse, with desiredByteLength passed straight to
			// Java.
			IntPtr native_stringValue = global::Android.Runtime.JNIEnv.NewString (stringValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_stringValue);
				__args [1] = new JniArgumentValue (desiredByteLength);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parse.(Ljava/lang/String;I)Lorg/altbeacon/beacon/Identifier;", __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_stringValue);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to toByteArray.
		/// </summary>
		static Delegate cb_toByteArray_ToByteArray_arrayB;
#pragma warning disable 0169
		static Delegate GetToByteArrayHandler ()
		{
			if (cb_toByteArray_ToByteArray_arrayB == null)
				cb_toByteArray_ToByteArray_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToByteArray);
			return cb_toByteArray_ToByteArray_arrayB;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed path for toByteArray: calls the virtual method and copies its managed
		/// result into a new Java array returned as a local reference.
		/// </summary>
		static IntPtr n_ToByteArray (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Identifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.ToByteArray ();
			return global::Android.Runtime.JNIEnv.NewArray (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='toByteArray' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toByteArray", "()[B", "GetToByteArrayHandler")]
		public virtual unsafe byte[] ToByteArray ()
		{
			const string __id = "toByteArray.()[B";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies the Java byte[] into a new managed array and, under
			// TransferLocalRef, releases the reference, so the caller owns an independent copy.
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Cached delegate for Java calls to toByteArrayOfSpecifiedEndianness.
		/// </summary>
		static Delegate cb_toByteArrayOfSpecifiedEndianness_ToByteArrayOfSpecifiedEndianness_Z_arrayB;
#pragma warning disable 0169
		static Delegate GetToByteArrayOfSpecifiedEndianness_ZHandler ()
		{
			if (cb_toByteArrayOfSpecifiedEndianness_ToByteArrayOfSpecifiedEndianness_Z_arrayB == null)
				cb_toByteArrayOfSpecifiedEndianness_ToByteArrayOfSpecifiedEndianness_Z_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ToByteArrayOfSpecifiedEndianness_Z);
			return cb_toByteArrayOfSpecifiedEndianness_ToByteArrayOfSpecifiedEndianness_Z_arrayB;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes Java's flag on to the virtual method, then copies the managed result back into a
		/// new Java array.
		/// </summary>
		static IntPtr n_ToByteArrayOfSpecifiedEndianness_Z (IntPtr jnienv, IntPtr native__this, bool bigEndian)
		{
			global::AltBeaconOrg.BoundBeacon.Identifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.ToByteArrayOfSpecifiedEndianness (bigEndian);
			return global::Android.Runtime.JNIEnv.NewArray (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='toByteArrayOfSpecifiedEndianness' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("toByteArrayOfSpecifiedEndianness", "(Z)[B", "GetToByteArrayOfSpecifiedEndianness_ZHandler")]
		public virtual unsafe byte[] ToByteArrayOfSpecifiedEndianness (bool bigEndian)
		{
			// The flag is handed to Java unchanged; the byte order of the result is produced by
			// the Java method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (bigEndian);
			const string __id = "toByteArrayOfSpecifiedEndianness.(Z)[B";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Cached delegate for Java calls to toHexString.
		/// </summary>
		static Delegate cb_toHexString_ToHexString_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetToHexStringHandler ()
		{
			if (cb_toHexString_ToHexString_Ljava_lang_String_ == null)
				cb_toHexString_ToHexString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToHexString);
			return cb_toHexString_ToHexString_Ljava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed path: the managed string from the virtual method becomes a new Java
		/// string local reference for Java to use.
		/// </summary>
		static IntPtr n_ToHexString (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Identifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.ToHexString ();
			return global::Android.Runtime.JNIEnv.NewString (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='toHexString' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toHexString", "()Ljava/lang/String;", "GetToHexStringHandler")]
		public virtual unsafe string ToHexString ()
		{
			const string __id = "toHexString.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Reads the returned Java string into a managed string and releases the local
			// reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java calls to toInt.
		/// </summary>
		static Delegate cb_toInt_ToInt_I;
#pragma warning disable 0169
		static Delegate GetToIntHandler ()
		{
			if (cb_toInt_ToInt_I == null)
				cb_toInt_ToInt_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ToInt);
			return cb_toInt_ToInt_I;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed path for toInt, dispatching to the virtual method so an override
		/// supplies the value.
		/// </summary>
		static int n_ToInt (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Identifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.ToInt ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='toInt' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toInt", "()I", "GetToIntHandler")]
		public virtual unsafe int ToInt ()
		{
			// The conversion to int is done entirely by Java; no range checking happens on this
			// side.
			const string __id = "toInt.()I";
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for Java calls to toUuid.
		/// </summary>
		static Delegate cb_toUuid_ToUuid_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetToUuidHandler ()
		{
			if (cb_toUuid_ToUuid_Ljava_util_UUID_ == null)
				cb_toUuid_ToUuid_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToUuid);
			return cb_toUuid_ToUuid_Ljava_util_UUID_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed path: the UUID returned by the virtual method is itself a Java object
		/// wrapper, so Java gets a local reference to it instead of a converted copy.
		/// </summary>
		static IntPtr n_ToUuid (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Identifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.ToUuid ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='toUuid' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toUuid", "()Ljava/util/UUID;", "GetToUuidHandler")]
		public virtual unsafe global::Java.Util.UUID ToUuid ()
		{
			const string __id = "toUuid.()Ljava/util/UUID;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the returned UUID and takes ownership of its local reference.
			return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Shared per-class table keyed by the JNI class name; it resolves and keeps the Java
		/// constructors and methods named by the signature strings above, and every instance and
		/// static call uses it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/Identifier", typeof (global::AltBeaconOrg.BoundBeacon.Identifier));
	}

}
