/*
 * Exposes a Java beacon class and its nested builder to managed code by forwarding properties and
 * method calls to the underlying Java object through JNI. Each instance wraps a Java handle, and
 * each call looks up its Java member in the shared _members table by a name-plus-signature string,
 * converting arguments and results between managed and Java types and freeing any local references
 * it creates. Members registered with a connector can be overridden in managed subclasses: Java
 * then enters through a static n_ callback, which finds the managed peer for the Java object and
 * runs the virtual member. Properties named after Java fields (mRssi, mIdentifiers and the rest)
 * read and write those fields directly, while the other members call Java getters, setters and
 * methods. The nested Builder follows the same pattern, with each setter returning a builder so
 * calls can be chained before Build returns the finished beacon.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon {
	/// <summary>
	/// <para>This class represents a Received Beacon Packet that was parsed by the library, and it has all of
	/// the fields you would expect an Beacon Packet to have.  For example, it has a <code>getId1, getId2,
	/// </code> and <code>getId3</code> method that have values for the beacon identifiers.</para>
	/// <para>To get the estimated distance to a beacon, call <code>getDistance()</code></para><java-name>
	///  org/altbeacon/beacon/Beacon 
	/// </java-name></summary>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/Beacon", DoNotGenerateAcw=true)]
	public class Beacon : global::Java.Lang.Object, global::Android.OS.IParcelable, global::Java.IO.ISerializable {
		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='CREATOR']"
		[global::Android.Runtime.Register ("CREATOR")]
#pragma warning disable 0169, 618
		[global::System.Obsolete ("deprecated")]
		public static global::Android.OS.IParcelableCreator? Creator {
			// Reads the static CREATOR field on every access, with no managed caching. The local
			// reference from GetObjectValue goes to GetObject with TransferLocalRef, so the
			// wrapper takes ownership and nothing is deleted here; a null field gives null.
			get {
				 return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0169, 618


		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='beaconDataFactory']"
		[global::Android.Runtime.Register ("beaconDataFactory")]
		protected static global::AltBeaconOrg.BoundBeacon.Client.IBeaconDataFactory? BeaconDataFactory {
			// Looked up by field name plus JNI type signature, so renaming or retyping the Java
			// field breaks this lookup at run time, not at compile time.
			get {
				 return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Client.IBeaconDataFactory> (_members.StaticFields.GetObjectValue ("beaconDataFactory.Lorg/altbeacon/beacon/client/BeaconDataFactory;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a fresh local reference for the value, or a zero handle
				// for null, which stores Java null in the static field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("beaconDataFactory.Lorg/altbeacon/beacon/client/BeaconDataFactory;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Released in finally so the reference is freed even if SetValue throws; once
					// stored, the Java field keeps the object reachable without it.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate Java uses to reach n_GetDataFields. It stays null until the connector first
		/// asks for it and is then reused for the life of the process.
		/// </summary>
		static Delegate? cb_getDataFields_GetDataFields_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DataFields. The runtime calls it when a
		/// managed subclass overrides DataFields, and CreateDelegate wraps n_GetDataFields so a
		/// managed exception is passed back to Java rather than escaping across the native
		/// boundary.
		/// </summary>
		static Delegate GetGetDataFieldsHandler ()
		{
			// The test and assignment take no lock, so two threads may each build a delegate; both
			// point at the same static method, and the last one stored is kept.
			if (cb_getDataFields_GetDataFields_Ljava_util_List_ == null)
				cb_getDataFields_GetDataFields_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDataFields);
			return cb_getDataFields_GetDataFields_Ljava_util_List_;
		}

		static IntPtr n_GetDataFields (IntPtr jnienv, IntPtr native__this)
		{
			// native__this belongs to the Java caller, hence DoNotTransfer. GetObject returns the
			// managed peer registered for that Java object, which is the subclass instance whose
			// override should run.
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed list is turned into a Java list local reference; returning it hands that
			// reference to the JNI caller, so it must not be deleted here.
			return global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (__this.DataFields);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getDataFields on every read and wraps whatever list comes back, so holding on
		/// to one result does not pick up a list Java later replaces.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Long> DataFields {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getDataFields' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDataFields", "()Ljava/util/List;", "GetGetDataFieldsHandler")]
			get {
				// Cache key into _members: the Java method name, a dot, then its JNI signature;
				// here no parameters and a java.util.List result.
				const string __id = "getDataFields.()Ljava/util/List;";
				// InvokeVirtual uses a virtual Java call when this object's type is Beacon itself
				// and a non-virtual call to this class's Java method for managed subclasses, so an
				// override that calls base.DataFields reaches the Java code instead of re-entering
				// itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the returned reference to the JavaList wrapper, which
				// releases it later; the null-forgiving operator only quiets the compiler and adds
				// no check.
				return global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Delegate for the getDistance callback; filled on the first connector call.
		/// </summary>
		static Delegate? cb_getDistance_GetDistance_D;
#pragma warning disable 0169
		/// <summary>
		/// Handler for Java getDistance on managed subclasses overriding Distance. The double
		/// result is a plain value, so unlike the object callbacks there is no reference to hand
		/// back.
		/// </summary>
		static Delegate GetGetDistanceHandler ()
		{
			if (cb_getDistance_GetDistance_D == null)
				cb_getDistance_GetDistance_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetDistance);
			return cb_getDistance_GetDistance_D;
		}

		static double n_GetDistance (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer so that Java receives the value computed by the override, not
			// by the Java method.
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Distance;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getDistance each time rather than reading the mDistance field; MDistance
		/// exposes that field separately as a nullable boxed Double.
		/// </summary>
		public virtual unsafe double Distance {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getDistance' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDistance", "()D", "GetGetDistanceHandler")]
			get {
				const string __id = "getDistance.()D";
				// A JNI double comes back as a value, so no reference needs releasing.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Getter and setter of FirstCycleDetectionTimestamp each have their own delegate and
		/// callback, because Java registers getFirstCycleDetectionTimestamp and
		/// setFirstCycleDetectionTimestamp as two separate native methods.
		/// </summary>
		static Delegate? cb_getFirstCycleDetectionTimestamp_GetFirstCycleDetectionTimestamp_J;
#pragma warning disable 0169
		static Delegate GetGetFirstCycleDetectionTimestampHandler ()
		{
			if (cb_getFirstCycleDetectionTimestamp_GetFirstCycleDetectionTimestamp_J == null)
				cb_getFirstCycleDetectionTimestamp_GetFirstCycleDetectionTimestamp_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetFirstCycleDetectionTimestamp);
			return cb_getFirstCycleDetectionTimestamp_GetFirstCycleDetectionTimestamp_J;
		}

		static long n_GetFirstCycleDetectionTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java long and C# long are both 64-bit, so the timestamp crosses unchanged.
			return __this.FirstCycleDetectionTimestamp;
		}
#pragma warning restore 0169

		static Delegate? cb_setFirstCycleDetectionTimestamp_SetFirstCycleDetectionTimestamp_J_V;
#pragma warning disable 0169
		static Delegate GetSetFirstCycleDetectionTimestamp_JHandler ()
		{
			if (cb_setFirstCycleDetectionTimestamp_SetFirstCycleDetectionTimestamp_J_V == null)
				cb_setFirstCycleDetectionTimestamp_SetFirstCycleDetectionTimestamp_J_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetFirstCycleDetectionTimestamp_J);
			return cb_setFirstCycleDetectionTimestamp_SetFirstCycleDetectionTimestamp_J_V;
		}

		static void n_SetFirstCycleDetectionTimestamp_J (IntPtr jnienv, IntPtr native__this, long firstCycleDetectionTimestamp)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigns through the virtual property so an override of the set accessor receives the
			// value Java passed.
			__this.FirstCycleDetectionTimestamp = firstCycleDetectionTimestamp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Goes through the Java getter and setter; MFirstCycleDetectionTimestamp reads and writes
		/// the mFirstCycleDetectionTimestamp field directly and bypasses both.
		/// </summary>
		public virtual unsafe long FirstCycleDetectionTimestamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getFirstCycleDetectionTimestamp' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFirstCycleDetectionTimestamp", "()J", "GetGetFirstCycleDetectionTimestampHandler")]
			get {
				const string __id = "getFirstCycleDetectionTimestamp.()J";
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setFirstCycleDetectionTimestamp' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("setFirstCycleDetectionTimestamp", "(J)V", "GetSetFirstCycleDetectionTimestamp_JHandler")]
			set {
				const string __id = "setFirstCycleDetectionTimestamp.(J)V";
				// The one argument sits in a stack buffer that lives only for this call, which is
				// why nothing is freed afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// A void Java method; a Java exception thrown by the setter surfaces here as a
				// managed exception and the value may not have been stored.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Static, and registered with an empty connector, so no managed override can replace it.
		/// Both accessors call static Java methods and act on the class rather than on any one
		/// beacon.
		/// </summary>
		public static unsafe bool HardwareEqualityEnforced {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getHardwareEqualityEnforced' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getHardwareEqualityEnforced", "()Z", "")]
			get {
				const string __id = "getHardwareEqualityEnforced.()Z";
				// Static calls take no instance, so the virtual or non-virtual choice made for
				// instance members does not arise.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setHardwareEqualityEnforced' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setHardwareEqualityEnforced", "(Z)V", "")]
			set {
				const string __id = "setHardwareEqualityEnforced.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool becomes a JNI boolean argument; no references are created or freed.
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mBeaconTypeCode']"
		[global::Android.Runtime.Register ("mBeaconTypeCode")]
		public int BeaconTypeCode {
			// Reads mBeaconTypeCode by name and signature I (Java int) straight from the Java
			// object; no Java method runs, so neither a Java nor a managed override takes part.
			get {
				const string __id = "mBeaconTypeCode.I";

				try {
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				} finally {
				}
			}
			// Writes the int directly into the Java field, skipping any setter logic on either
			// side.
			set {
				const string __id = "mBeaconTypeCode.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mBluetoothAddress']"
		[global::Android.Runtime.Register ("mBluetoothAddress")]
		public string? BluetoothAddress {
			// GetObjectValue yields a local reference to the Java String; GetString with
			// TransferLocalRef converts it to managed text and frees the reference. A null field
			// gives null.
			get {
				const string __id = "mBluetoothAddress.Ljava/lang/String;";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Writes the field directly; there is no Java setter for the address on Beacon itself,
			// the builder's SetBluetoothAddress being the other route.
			set {
				const string __id = "mBluetoothAddress.Ljava/lang/String;";

				// NewString creates a Java String local reference from the managed text, or a zero
				// handle for null, which clears the field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Once SetValue has stored the string, the field keeps it reachable, so the
					// local reference can be freed; finally does so even if SetValue throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mBluetoothName']"
		[global::Android.Runtime.Register ("mBluetoothName")]
		public string? BluetoothName {
			// Reads mBluetoothName and converts it anew on every access, so a cached managed copy
			// would miss later changes made by Java code.
			get {
				const string __id = "mBluetoothName.Ljava/lang/String;";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Same reference handling as the address setter, targeting mBluetoothName.
			set {
				const string __id = "mBluetoothName.Ljava/lang/String;";

				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mDataFields']"
		[global::Android.Runtime.Register ("mDataFields")]
		protected global::System.Collections.IList? MDataFields {
			// Protected, untyped view of the mDataFields field; DataFields instead calls
			// getDataFields and returns IList of Long.
			get {
				const string __id = "mDataFields.Ljava/util/List;";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// FromJniHandle wraps the Java list and owns the returned reference through
					// TransferLocalRef.
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "mDataFields.Ljava/util/List;";

				// JavaList.ToLocalJniHandle gives a Java list local reference for the managed
				// list, zero for null.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// The field holds its own reference after SetValue, so the local one is
					// released here.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mDistance']"
		[global::Android.Runtime.Register ("mDistance")]
		protected global::Java.Lang.Double? MDistance {
			// The field is a boxed java.lang.Double, so it may hold null; GetObject returns null
			// for a zero reference and a Double wrapper otherwise.
			get {
				const string __id = "mDistance.Ljava/lang/Double;";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "mDistance.Ljava/lang/Double;";

				// A null value becomes a zero handle and stores Java null in mDistance.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mExtraDataFields']"
		[global::Android.Runtime.Register ("mExtraDataFields")]
		public global::System.Collections.IList? ExtraDataFields {
			// Reads mExtraDataFields directly; SetExtraDataFields below goes through the Java
			// setter method instead of writing the field.
			get {
				const string __id = "mExtraDataFields.Ljava/util/List;";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "mExtraDataFields.Ljava/util/List;";

				// The managed list is turned into a Java list local reference before it is stored.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mFirstCycleDetectionTimestamp']"
		[global::Android.Runtime.Register ("mFirstCycleDetectionTimestamp")]
		protected long MFirstCycleDetectionTimestamp {
			// Signature J marks a Java long; the value is read straight from the field as 64 bits.
			get {
				const string __id = "mFirstCycleDetectionTimestamp.J";

				try {
					var __v = _members.InstanceFields.GetInt64Value (__id, this);
					return __v;
				} finally {
				}
			}
			// Writes the field with no Java setter call, unlike FirstCycleDetectionTimestamp.
			set {
				const string __id = "mFirstCycleDetectionTimestamp.J";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mIdentifiers']"
		[global::Android.Runtime.Register ("mIdentifiers")]
		public global::System.Collections.IList? Identifiers {
			// Exposes mIdentifiers as an untyped list; GetIdentifier(i) and Id1 to Id3 reach
			// identifiers through Java methods instead.
			get {
				const string __id = "mIdentifiers.Ljava/util/List;";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "mIdentifiers.Ljava/util/List;";

				// Converts the managed list to a Java list reference that is freed in finally once
				// the field holds it.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mLastCycleDetectionTimestamp']"
		[global::Android.Runtime.Register ("mLastCycleDetectionTimestamp")]
		protected long MLastCycleDetectionTimestamp {
			// Raw read of mLastCycleDetectionTimestamp; the public LastCycleDetectionTimestamp
			// calls the Java getter instead.
			get {
				const string __id = "mLastCycleDetectionTimestamp.J";

				try {
					var __v = _members.InstanceFields.GetInt64Value (__id, this);
					return __v;
				} finally {
				}
			}
			// Stores the 64-bit value directly, no Java method involved.
			set {
				const string __id = "mLastCycleDetectionTimestamp.J";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mManufacturer']"
		[global::Android.Runtime.Register ("mManufacturer")]
		public int Manufacturer {
			// Reads mManufacturer as a Java int through signature I.
			get {
				const string __id = "mManufacturer.I";

				try {
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				} finally {
				}
			}
			// Direct field write; the builder's SetManufacturer is the method-based route.
			set {
				const string __id = "mManufacturer.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mMultiFrameBeacon']"
		[global::Android.Runtime.Register ("mMultiFrameBeacon")]
		public bool MultiFrameBeacon {
			// Reads mMultiFrameBeacon directly, whereas IsMultiFrameBeacon calls
			// isMultiFrameBeacon, which a managed subclass can override, so the two can differ
			// when an override exists.
			get {
				const string __id = "mMultiFrameBeacon.Z";

				try {
					var __v = _members.InstanceFields.GetBooleanValue (__id, this);
					return __v;
				} finally {
				}
			}
			// Signature Z is a Java boolean; the value is written as-is.
			set {
				const string __id = "mMultiFrameBeacon.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mParserIdentifier']"
		[global::Android.Runtime.Register ("mParserIdentifier")]
		public string? ParserIdentifier {
			// Reads mParserIdentifier; a null Java string yields null.
			get {
				const string __id = "mParserIdentifier.Ljava/lang/String;";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "mParserIdentifier.Ljava/lang/String;";

				// NewString makes the Java copy of the text; null clears the field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mRssi']"
		[global::Android.Runtime.Register ("mRssi")]
		public int Rssi {
			// Reads mRssi directly; SetRssi below calls Java setRssi, while this property's setter
			// only writes the field.
			get {
				const string __id = "mRssi.I";

				try {
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				} finally {
				}
			}
			// Direct write to mRssi, so nothing that Java setRssi does alongside the assignment
			// happens here.
			set {
				const string __id = "mRssi.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mServiceUuid']"
		[global::Android.Runtime.Register ("mServiceUuid")]
		public int ServiceUuid {
			// Int-valued mServiceUuid; the 128-bit form is a byte array field reached through
			// MServiceUuid128Bit and GetServiceUuid128Bit.
			get {
				const string __id = "mServiceUuid.I";

				try {
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				} finally {
				}
			}
			// Writes the int into the field without calling a Java setter.
			set {
				const string __id = "mServiceUuid.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mServiceUuid128Bit']"
		[global::Android.Runtime.Register ("mServiceUuid128Bit")]
		protected global::System.Collections.Generic.IList<byte>? MServiceUuid128Bit {
			// Signature [B is a Java byte array; JavaArray of byte wraps the returned reference as
			// an IList of byte and takes ownership of it.
			get {
				const string __id = "mServiceUuid128Bit.[B";

				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "mServiceUuid128Bit.[B";

				// ToLocalJniHandle turns the managed list into a Java byte array reference, zero
				// for null.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='mTxPower']"
		[global::Android.Runtime.Register ("mTxPower")]
		public int TxPower {
			// Reads mTxPower, signature I.
			get {
				const string __id = "mTxPower.I";

				try {
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				} finally {
				}
			}
			// Direct field write; CalculateDistance takes txPower as an argument rather than
			// reading this field.
			set {
				const string __id = "mTxPower.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/field[@name='sDistanceCalculator']"
		[global::Android.Runtime.Register ("sDistanceCalculator")]
		public static global::AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculator? DistanceCalculator {
			// Reads the static sDistanceCalculator field; SetDistanceCalculator reaches the
			// calculator through a Java static method instead.
			get {
				 return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculator> (_members.StaticFields.GetObjectValue ("sDistanceCalculator.Lorg/altbeacon/beacon/distance/DistanceCalculator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null calculator becomes a zero handle and stores Java null.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("sDistanceCalculator.Lorg/altbeacon/beacon/distance/DistanceCalculator;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Shared table of the Java class reference and field and method IDs, filled on first use
		/// of each name-plus-signature key; typeof(Beacon) tells it which managed type is the bound
		/// one when choosing virtual or non-virtual calls.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/Beacon", typeof (Beacon));

		/// <summary>
		/// Raw JNI handle of the Java class as held by _members; callers must not delete it, since
		/// the table keeps using it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's member table, so inherited members resolve
		/// against this Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "CallSelector implementation detail.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle the base class compares against to decide whether a call dispatches
		/// virtually or goes non-virtually to this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "CallSelector implementation detail.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; the runtime uses it when a Java reference of this class
		/// reaches managed code without a registered peer, and transfer says whether the wrapper
		/// takes over the reference.
		/// </summary>
		protected Beacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/constructor[@name='Beacon' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		protected unsafe Beacon () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Non-zero when the Java side created the object first and the runtime is running this
			// constructor on an already bound peer; making another Java instance would pair the
			// peer with a second object, so construction stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets a managed subclass be created as its own Java
			// counterpart class rather than as the plain Java beacon.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The handle is registered before FinishCreateInstance runs the Java constructor, so
			// callbacks made during construction can find this managed peer.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/constructor[@name='Beacon' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		[global::System.Obsolete ("deprecated")]
		protected unsafe Beacon (global::Android.OS.Parcel? @in) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null parcel goes to Java as a zero handle, meaning null; whether that is
				// accepted is up to the Java constructor.
				__args [0] = new JniArgumentValue ((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Parcel;)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Parcel;)V", this, __args);
			} finally {
				// Keeps the parcel wrapper alive until the Java constructor returns, because only
				// its raw handle was passed and a collected wrapper could release the Java
				// reference mid-call.
				global::System.GC.KeepAlive (@in);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/constructor[@name='Beacon' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Beacon']]"
		[global::Android.Runtime.Register (".ctor", "(Lorg/altbeacon/beacon/Beacon;)V", "")]
		protected unsafe Beacon (global::AltBeaconOrg.BoundBeacon.Beacon? otherBeacon) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only otherBeacon's handle crosses, so which values are copied into the new
				// beacon is decided by the Java constructor.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) otherBeacon) == null ? IntPtr.Zero : ((global::Java.Lang.Object) otherBeacon).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Lorg/altbeacon/beacon/Beacon;)V", ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/altbeacon/beacon/Beacon;)V", this, __args);
			} finally {
				// Holds otherBeacon alive for the same reason as the parcel in the constructor
				// above.
				global::System.GC.KeepAlive (otherBeacon);
			}
		}

		/// <summary>
		/// Delegate for the getId1 callback, built on first request.
		/// </summary>
		static Delegate? cb_getId1_GetId1_Lorg_altbeacon_beacon_Identifier_;
#pragma warning disable 0169
		static Delegate GetGetId1Handler ()
		{
			if (cb_getId1_GetId1_Lorg_altbeacon_beacon_Identifier_ == null)
				cb_getId1_GetId1_Lorg_altbeacon_beacon_Identifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetId1);
			return cb_getId1_GetId1_Lorg_altbeacon_beacon_Identifier_;
		}

		/// <summary>
		/// Entered when Java calls getId1 on a managed subclass that overrides Id1.
		/// </summary>
		static IntPtr n_GetId1 (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands Java a new local reference to the Identifier, or null for a
			// null result.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Id1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getId1 on every read; the result is nullable because Java may return null.
		/// </summary>
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Identifier? Id1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getId1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getId1", "()Lorg/altbeacon/beacon/Identifier;", "GetGetId1Handler")]
			get {
				const string __id = "getId1.()Lorg/altbeacon/beacon/Identifier;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject reuses the managed wrapper already registered for the returned Java
				// object, or creates one that owns the reference.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same delegate caching as Id1, for getId2.
		/// </summary>
		static Delegate? cb_getId2_GetId2_Lorg_altbeacon_beacon_Identifier_;
#pragma warning disable 0169
		static Delegate GetGetId2Handler ()
		{
			if (cb_getId2_GetId2_Lorg_altbeacon_beacon_Identifier_ == null)
				cb_getId2_GetId2_Lorg_altbeacon_beacon_Identifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetId2);
			return cb_getId2_GetId2_Lorg_altbeacon_beacon_Identifier_;
		}

		static IntPtr n_GetId2 (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java receives a local reference it owns; null returns Java null.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Id2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the second identifier through getId2, so a managed override of Id2 also changes
		/// what Java callers of getId2 see.
		/// </summary>
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Identifier? Id2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getId2' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getId2", "()Lorg/altbeacon/beacon/Identifier;", "GetGetId2Handler")]
			get {
				const string __id = "getId2.()Lorg/altbeacon/beacon/Identifier;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for getId3, cached after the first request.
		/// </summary>
		static Delegate? cb_getId3_GetId3_Lorg_altbeacon_beacon_Identifier_;
#pragma warning disable 0169
		static Delegate GetGetId3Handler ()
		{
			if (cb_getId3_GetId3_Lorg_altbeacon_beacon_Identifier_ == null)
				cb_getId3_GetId3_Lorg_altbeacon_beacon_Identifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetId3);
			return cb_getId3_GetId3_Lorg_altbeacon_beacon_Identifier_;
		}

		static IntPtr n_GetId3 (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's Identifier is converted to a Java reference for the return.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Id3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Third identifier from Java getId3; GetIdentifier(i) is the index-based route.
		/// </summary>
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Identifier? Id3 {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getId3' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getId3", "()Lorg/altbeacon/beacon/Identifier;", "GetGetId3Handler")]
			get {
				const string __id = "getId3.()Lorg/altbeacon/beacon/Identifier;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for isExtraBeaconData.
		/// </summary>
		static Delegate? cb_isExtraBeaconData_IsExtraBeaconData_Z;
#pragma warning disable 0169
		static Delegate GetIsExtraBeaconDataHandler ()
		{
			if (cb_isExtraBeaconData_IsExtraBeaconData_Z == null)
				cb_isExtraBeaconData_IsExtraBeaconData_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsExtraBeaconData);
			return cb_isExtraBeaconData_IsExtraBeaconData_Z;
		}

		static bool n_IsExtraBeaconData (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property so Java sees an override's answer.
			return __this.IsExtraBeaconData;
		}
#pragma warning restore 0169

		/// <summary>
		/// Asked of Java on every read; the ExtraDataFields field can be read separately, but this
		/// flag comes only from isExtraBeaconData.
		/// </summary>
		public virtual unsafe bool IsExtraBeaconData {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='isExtraBeaconData' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isExtraBeaconData", "()Z", "GetIsExtraBeaconDataHandler")]
			get {
				const string __id = "isExtraBeaconData.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate for isMultiFrameBeacon.
		/// </summary>
		static Delegate? cb_isMultiFrameBeacon_IsMultiFrameBeacon_Z;
#pragma warning disable 0169
		static Delegate GetIsMultiFrameBeaconHandler ()
		{
			if (cb_isMultiFrameBeacon_IsMultiFrameBeacon_Z == null)
				cb_isMultiFrameBeacon_IsMultiFrameBeacon_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMultiFrameBeacon);
			return cb_isMultiFrameBeacon_IsMultiFrameBeacon_Z;
		}

		static bool n_IsMultiFrameBeacon (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The peer's virtual IsMultiFrameBeacon decides the boolean Java receives.
			return __this.IsMultiFrameBeacon;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method-based counterpart of the MultiFrameBeacon field property; an override here does
		/// not change the stored field.
		/// </summary>
		public virtual unsafe bool IsMultiFrameBeacon {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='isMultiFrameBeacon' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isMultiFrameBeacon", "()Z", "GetIsMultiFrameBeaconHandler")]
			get {
				const string __id = "isMultiFrameBeacon.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate for getLastCycleDetectionTimestamp; the setter has its own below.
		/// </summary>
		static Delegate? cb_getLastCycleDetectionTimestamp_GetLastCycleDetectionTimestamp_J;
#pragma warning disable 0169
		static Delegate GetGetLastCycleDetectionTimestampHandler ()
		{
			if (cb_getLastCycleDetectionTimestamp_GetLastCycleDetectionTimestamp_J == null)
				cb_getLastCycleDetectionTimestamp_GetLastCycleDetectionTimestamp_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetLastCycleDetectionTimestamp);
			return cb_getLastCycleDetectionTimestamp_GetLastCycleDetectionTimestamp_J;
		}

		static long n_GetLastCycleDetectionTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's 64-bit timestamp to Java.
			return __this.LastCycleDetectionTimestamp;
		}
#pragma warning restore 0169

		static Delegate? cb_setLastCycleDetectionTimestamp_SetLastCycleDetectionTimestamp_J_V;
#pragma warning disable 0169
		static Delegate GetSetLastCycleDetectionTimestamp_JHandler ()
		{
			if (cb_setLastCycleDetectionTimestamp_SetLastCycleDetectionTimestamp_J_V == null)
				cb_setLastCycleDetectionTimestamp_SetLastCycleDetectionTimestamp_J_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetLastCycleDetectionTimestamp_J);
			return cb_setLastCycleDetectionTimestamp_SetLastCycleDetectionTimestamp_J_V;
		}

		/// <summary>
		/// Java's setLastCycleDetectionTimestamp lands here and assigns through the virtual setter.
		/// </summary>
		static void n_SetLastCycleDetectionTimestamp_J (IntPtr jnienv, IntPtr native__this, long lastCycleDetectionTimestamp)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LastCycleDetectionTimestamp = lastCycleDetectionTimestamp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java getter and setter; MLastCycleDetectionTimestamp bypasses them by touching
		/// the field.
		/// </summary>
		public virtual unsafe long LastCycleDetectionTimestamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getLastCycleDetectionTimestamp' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLastCycleDetectionTimestamp", "()J", "GetGetLastCycleDetectionTimestampHandler")]
			get {
				const string __id = "getLastCycleDetectionTimestamp.()J";
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setLastCycleDetectionTimestamp' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("setLastCycleDetectionTimestamp", "(J)V", "GetSetLastCycleDetectionTimestamp_JHandler")]
			set {
				const string __id = "setLastCycleDetectionTimestamp.(J)V";
				// One stack slot for the long argument, valid only during the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Delegate for getMeasurementCount.
		/// </summary>
		static Delegate? cb_getMeasurementCount_GetMeasurementCount_I;
#pragma warning disable 0169
		static Delegate GetGetMeasurementCountHandler ()
		{
			if (cb_getMeasurementCount_GetMeasurementCount_I == null)
				cb_getMeasurementCount_GetMeasurementCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMeasurementCount);
			return cb_getMeasurementCount_GetMeasurementCount_I;
		}

		static int n_GetMeasurementCount (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java receives the managed peer's count.
			return __this.MeasurementCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// No setter exists; SetRssiMeasurementCount is a separate method, and this property's
		/// value comes only from Java getMeasurementCount.
		/// </summary>
		public virtual unsafe int MeasurementCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getMeasurementCount' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMeasurementCount", "()I", "GetGetMeasurementCountHandler")]
			get {
				const string __id = "getMeasurementCount.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate for getPacketCount; setPacketCount has its own.
		/// </summary>
		static Delegate? cb_getPacketCount_GetPacketCount_I;
#pragma warning disable 0169
		static Delegate GetGetPacketCountHandler ()
		{
			if (cb_getPacketCount_GetPacketCount_I == null)
				cb_getPacketCount_GetPacketCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPacketCount);
			return cb_getPacketCount_GetPacketCount_I;
		}

		static int n_GetPacketCount (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property so a subclass override answers Java.
			return __this.PacketCount;
		}
#pragma warning restore 0169

		static Delegate? cb_setPacketCount_SetPacketCount_I_V;
#pragma warning disable 0169
		static Delegate GetSetPacketCount_IHandler ()
		{
			if (cb_setPacketCount_SetPacketCount_I_V == null)
				cb_setPacketCount_SetPacketCount_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPacketCount_I);
			return cb_setPacketCount_SetPacketCount_I_V;
		}

		/// <summary>
		/// Called for Java setPacketCount on a managed subclass; assignment goes through the
		/// virtual setter.
		/// </summary>
		static void n_SetPacketCount_I (IntPtr jnienv, IntPtr native__this, int packetCount)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PacketCount = packetCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both accessors call Java methods; there is no field-backed twin for the packet count.
		/// </summary>
		public virtual unsafe int PacketCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getPacketCount' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPacketCount", "()I", "GetGetPacketCountHandler")]
			get {
				const string __id = "getPacketCount.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setPacketCount' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setPacketCount", "(I)V", "GetSetPacketCount_IHandler")]
			set {
				const string __id = "setPacketCount.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Delegate for getRunningAverageRssi.
		/// </summary>
		static Delegate? cb_getRunningAverageRssi_GetRunningAverageRssi_D;
#pragma warning disable 0169
		static Delegate GetGetRunningAverageRssiHandler ()
		{
			if (cb_getRunningAverageRssi_GetRunningAverageRssi_D == null)
				cb_getRunningAverageRssi_GetRunningAverageRssi_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetRunningAverageRssi);
			return cb_getRunningAverageRssi_GetRunningAverageRssi_D;
		}

		static double n_GetRunningAverageRssi (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's double to Java.
			return __this.RunningAverageRssi;
		}
#pragma warning restore 0169

		static Delegate? cb_setRunningAverageRssi_SetRunningAverageRssi_D_V;
#pragma warning disable 0169
		static Delegate GetSetRunningAverageRssi_DHandler ()
		{
			if (cb_setRunningAverageRssi_SetRunningAverageRssi_D_V == null)
				cb_setRunningAverageRssi_SetRunningAverageRssi_D_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_V) n_SetRunningAverageRssi_D);
			return cb_setRunningAverageRssi_SetRunningAverageRssi_D_V;
		}

		/// <summary>
		/// The Java parameter is named rssi but carries the running average as a double.
		/// </summary>
		static void n_SetRunningAverageRssi_D (IntPtr jnienv, IntPtr native__this, double rssi)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RunningAverageRssi = rssi;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read and write through Java methods; Rssi and SetRssi deal with the int reading instead.
		/// </summary>
		public virtual unsafe double RunningAverageRssi {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getRunningAverageRssi' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getRunningAverageRssi", "()D", "GetGetRunningAverageRssiHandler")]
			get {
				const string __id = "getRunningAverageRssi.()D";
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setRunningAverageRssi' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setRunningAverageRssi", "(D)V", "GetSetRunningAverageRssi_DHandler")]
			set {
				const string __id = "setRunningAverageRssi.(D)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double argument occupies one JniArgumentValue slot.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='calculateDistance' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("calculateDistance", "(ID)Ljava/lang/Double;", "")]
		protected static unsafe global::Java.Lang.Double? CalculateDistance (int txPower, double bestRssiAvailable)
		{
			// Static Java calculateDistance with signature (ID): int then double.
			const string __id = "calculateDistance.(ID)Ljava/lang/Double;";
			// Two slots filled in the order the signature lists them; swapping them would make JNI
			// read the wrong types.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (txPower);
			__args [1] = new JniArgumentValue (bestRssiAvailable);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Returned as a nullable boxed Double; a null reference from Java becomes null here
			// rather than a number.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate for getIdentifier(int).
		/// </summary>
		static Delegate? cb_getIdentifier_GetIdentifier_I_Lorg_altbeacon_beacon_Identifier_;
#pragma warning disable 0169
		static Delegate GetGetIdentifier_IHandler ()
		{
			if (cb_getIdentifier_GetIdentifier_I_Lorg_altbeacon_beacon_Identifier_ == null)
				cb_getIdentifier_GetIdentifier_I_Lorg_altbeacon_beacon_Identifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetIdentifier_I);
			return cb_getIdentifier_GetIdentifier_I_Lorg_altbeacon_beacon_Identifier_;
		}

		/// <summary>
		/// The index is forwarded exactly as Java passed it.
		/// </summary>
		static IntPtr n_GetIdentifier_I (IntPtr jnienv, IntPtr native__this, int i)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's Identifier becomes a Java local reference for the return value, null
			// for null.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetIdentifier (i));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getIdentifier' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getIdentifier", "(I)Lorg/altbeacon/beacon/Identifier;", "GetGetIdentifier_IHandler")]
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Identifier? GetIdentifier (int i)
		{
			// The index goes to Java unchecked; any range check, and any exception for a bad
			// index, comes from the Java side.
			const string __id = "getIdentifier.(I)Lorg/altbeacon/beacon/Identifier;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (i);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate for getServiceUuid128Bit.
		/// </summary>
		static Delegate? cb_getServiceUuid128Bit_GetServiceUuid128Bit_arrayB;
#pragma warning disable 0169
		static Delegate GetGetServiceUuid128BitHandler ()
		{
			if (cb_getServiceUuid128Bit_GetServiceUuid128Bit_arrayB == null)
				cb_getServiceUuid128Bit_GetServiceUuid128Bit_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServiceUuid128Bit);
			return cb_getServiceUuid128Bit_GetServiceUuid128Bit_arrayB;
		}

		static IntPtr n_GetServiceUuid128Bit (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray creates a Java byte array from the override's result and returns it as a
			// local reference owned by the Java caller.
			return global::Android.Runtime.JNIEnv.NewArray (__this.GetServiceUuid128Bit ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='getServiceUuid128Bit' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getServiceUuid128Bit", "()[B", "GetGetServiceUuid128BitHandler")]
		public virtual unsafe byte[] GetServiceUuid128Bit ()
		{
			// Calls the Java method each time, unlike MServiceUuid128Bit, which reads the field.
			const string __id = "getServiceUuid128Bit.()[B";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray builds a managed byte[] from the Java array and frees the reference through
			// TransferLocalRef; the cast is needed because GetArray returns Array.
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Delegate for requestData.
		/// </summary>
		static Delegate? cb_requestData_RequestData_Lorg_altbeacon_beacon_BeaconDataNotifier__V;
#pragma warning disable 0169
		static Delegate GetRequestData_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler ()
		{
			if (cb_requestData_RequestData_Lorg_altbeacon_beacon_BeaconDataNotifier__V == null)
				cb_requestData_RequestData_Lorg_altbeacon_beacon_BeaconDataNotifier__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RequestData_Lorg_altbeacon_beacon_BeaconDataNotifier_);
			return cb_requestData_RequestData_Lorg_altbeacon_beacon_BeaconDataNotifier__V;
		}

		static void n_RequestData_Lorg_altbeacon_beacon_BeaconDataNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_notifier)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The notifier handle belongs to the Java caller, hence DoNotTransfer; a Java null
			// gives null despite the null-forgiving operator, and that null is passed on to
			// RequestData.
			global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier? notifier = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier> (native_notifier, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestData (notifier);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='requestData' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconDataNotifier']]"
		[global::Android.Runtime.Register ("requestData", "(Lorg/altbeacon/beacon/BeaconDataNotifier;)V", "GetRequestData_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler")]
		public virtual unsafe void RequestData (global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier? notifier)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A non-null notifier must be a Java.Lang.Object, since the cast used to reach its
				// handle throws InvalidCastException otherwise; null goes to Java as a zero
				// handle.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) notifier) == null ? IntPtr.Zero : ((global::Java.Lang.Object) notifier).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("requestData.(Lorg/altbeacon/beacon/BeaconDataNotifier;)V", this, __args);
			} finally {
				// Keeps the notifier wrapper alive until the Java call returns.
				global::System.GC.KeepAlive (notifier);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setDistanceCalculator' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.distance.DistanceCalculator']]"
		[global::Android.Runtime.Register ("setDistanceCalculator", "(Lorg/altbeacon/beacon/distance/DistanceCalculator;)V", "")]
		public static unsafe void SetDistanceCalculator (global::AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculator? dc)
		{
			// Static with an empty connector, so no managed override can intercept it.
			const string __id = "setDistanceCalculator.(Lorg/altbeacon/beacon/distance/DistanceCalculator;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As with RequestData, a non-null calculator must be a Java.Lang.Object for the
				// handle cast to succeed.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) dc) == null ? IntPtr.Zero : ((global::Java.Lang.Object) dc).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Holds dc alive until the static call has returned.
				global::System.GC.KeepAlive (dc);
			}
		}

		/// <summary>
		/// Delegate for Beacon's setExtraDataFields; the builder has a connector with the same
		/// name, but each class resolves its own.
		/// </summary>
		static Delegate? cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__V;
#pragma warning disable 0169
		static Delegate GetSetExtraDataFields_Ljava_util_List_Handler ()
		{
			if (cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__V == null)
				cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetExtraDataFields_Ljava_util_List_);
			return cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__V;
		}

		static void n_SetExtraDataFields_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fields)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps Java's list without taking its reference, which stays owned by the caller.
			global::System.Collections.Generic.IList<global::Java.Lang.Long>? fields = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (native_fields, JniHandleOwnership.DoNotTransfer)!;
			__this.SetExtraDataFields (fields);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setExtraDataFields' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("setExtraDataFields", "(Ljava/util/List;)V", "GetSetExtraDataFields_Ljava_util_List_Handler")]
		public virtual unsafe void SetExtraDataFields (global::System.Collections.Generic.IList<global::Java.Lang.Long>? fields)
		{
			// The managed list becomes a Java list local reference before the call, zero for null.
			IntPtr native_fields = global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (fields);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_fields);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setExtraDataFields.(Ljava/util/List;)V", this, __args);
			} finally {
				// Freed in finally, so the reference is released even if the Java setter throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fields);
				// Keeps the managed list alive until after the call, as only its converted handle
				// was passed.
				global::System.GC.KeepAlive (fields);
			}
		}

		/// <summary>
		/// Delegate for setRssi; the builder's setRssi has a separate one.
		/// </summary>
		static Delegate? cb_setRssi_SetRssi_I_V;
#pragma warning disable 0169
		static Delegate GetSetRssi_IHandler ()
		{
			if (cb_setRssi_SetRssi_I_V == null)
				cb_setRssi_SetRssi_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetRssi_I);
			return cb_setRssi_SetRssi_I_V;
		}

		static void n_SetRssi_I (IntPtr jnienv, IntPtr native__this, int rssi)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Goes through the virtual SetRssi, so a managed override runs when Java calls
			// setRssi.
			__this.SetRssi (rssi);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setRssi' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setRssi", "(I)V", "GetSetRssi_IHandler")]
		public virtual unsafe void SetRssi (int rssi)
		{
			// Unlike the Rssi property, which writes mRssi directly, this calls the Java setRssi
			// method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rssi);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setRssi.(I)V", this, __args);
		}

		/// <summary>
		/// Delegate for setRssiMeasurementCount.
		/// </summary>
		static Delegate? cb_setRssiMeasurementCount_SetRssiMeasurementCount_I_V;
#pragma warning disable 0169
		static Delegate GetSetRssiMeasurementCount_IHandler ()
		{
			if (cb_setRssiMeasurementCount_SetRssiMeasurementCount_I_V == null)
				cb_setRssiMeasurementCount_SetRssiMeasurementCount_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetRssiMeasurementCount_I);
			return cb_setRssiMeasurementCount_SetRssiMeasurementCount_I_V;
		}

		static void n_SetRssiMeasurementCount_I (IntPtr jnienv, IntPtr native__this, int rssiMeasurementCount)
		{
			global::AltBeaconOrg.BoundBeacon.Beacon __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Routes Java's call into the managed peer's virtual method.
			__this.SetRssiMeasurementCount (rssiMeasurementCount);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon']/method[@name='setRssiMeasurementCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setRssiMeasurementCount", "(I)V", "GetSetRssiMeasurementCount_IHandler")]
		public virtual unsafe void SetRssiMeasurementCount (int rssiMeasurementCount)
		{
			// The count is passed to Java as an int; MeasurementCount is read back through a
			// different Java method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rssiMeasurementCount);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setRssiMeasurementCount.(I)V", this, __args);
		}

		public int DescribeContents ()
		{
			// 0 is the Parcelable value for contents that include no file descriptors.
			return 0;
		}

		public void WriteToParcel (global::Android.OS.Parcel? dest, global::Android.OS.ParcelableWriteFlags flags)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']"
		[global::Android.Runtime.Register ("org/altbeacon/beacon/Beacon$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/field[@name='mBeacon']"
			[global::Android.Runtime.Register ("mBeacon")]
			protected global::AltBeaconOrg.BoundBeacon.Beacon MBeacon {
				// Reads the builder's mBeacon field directly by name; none of the builder's Java
				// methods run.
				get {
					const string __id = "mBeacon.Lorg/altbeacon/beacon/Beacon;";

					try {
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
				set {
					const string __id = "mBeacon.Lorg/altbeacon/beacon/Beacon;";

					// ToLocalJniHandle makes a local reference for the beacon, freed in finally
					// after the field stores it.
					IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// The builder has its own member table keyed on the nested Java class name with $,
			/// separate from Beacon's, so its member IDs never mix with the outer class's.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/Beacon$Builder", typeof (Builder));

			/// <summary>
			/// JNI handle of the Java builder class held by the builder's table; not to be deleted
			/// by callers.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base class at the builder's member table rather than Beacon's.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "CallSelector implementation detail.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Builder class handle used in the base class's virtual-or-non-virtual dispatch
			/// decision.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "CallSelector implementation detail.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder; transfer decides whether the wrapper owns the
			/// reference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/constructor[@name='Beacon.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when the runtime has already bound this peer to a Java builder
				// created on the Java side.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The runtime type lets a managed subclass of Builder become its own Java
				// counterpart class.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// Registered before FinishCreateInstance so construction-time callbacks can find
				// this peer.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Delegate for build.
			/// </summary>
			static Delegate? cb_build_Build_Lorg_altbeacon_beacon_Beacon_;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build_Build_Lorg_altbeacon_beacon_Beacon_ == null)
					cb_build_Build_Lorg_altbeacon_beacon_Beacon_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build_Build_Lorg_altbeacon_beacon_Beacon_;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The built beacon goes back to Java as a new local reference.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lorg/altbeacon/beacon/Beacon;", "GetBuildHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon Build ()
			{
				// Virtual, so a managed subclass can override Build; the Java method decides which
				// builder state ends up in the returned beacon.
				const string __id = "build.()Lorg/altbeacon/beacon/Beacon;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject reuses an existing peer for the returned beacon when one is
				// registered, otherwise it creates a wrapper that owns the reference.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate for copyBeaconFields.
			/// </summary>
			static Delegate? cb_copyBeaconFields_CopyBeaconFields_Lorg_altbeacon_beacon_Beacon__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetCopyBeaconFields_Lorg_altbeacon_beacon_Beacon_Handler ()
			{
				if (cb_copyBeaconFields_CopyBeaconFields_Lorg_altbeacon_beacon_Beacon__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_copyBeaconFields_CopyBeaconFields_Lorg_altbeacon_beacon_Beacon__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CopyBeaconFields_Lorg_altbeacon_beacon_Beacon_);
				return cb_copyBeaconFields_CopyBeaconFields_Lorg_altbeacon_beacon_Beacon__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_CopyBeaconFields_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beacon)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The source beacon stays owned by the Java caller, hence DoNotTransfer.
				global::AltBeaconOrg.BoundBeacon.Beacon beacon = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (native_beacon, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.CopyBeaconFields (beacon));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='copyBeaconFields' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Beacon']]"
			[global::Android.Runtime.Register ("copyBeaconFields", "(Lorg/altbeacon/beacon/Beacon;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetCopyBeaconFields_Lorg_altbeacon_beacon_Beacon_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder? CopyBeaconFields (global::AltBeaconOrg.BoundBeacon.Beacon? beacon)
			{
				const string __id = "copyBeaconFields.(Lorg/altbeacon/beacon/Beacon;)Lorg/altbeacon/beacon/Beacon$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null beacon goes to Java as a zero handle; only its handle crosses, so the
					// copying itself happens in Java.
					__args [0] = new JniArgumentValue (((global::Java.Lang.Object) beacon) == null ? IntPtr.Zero : ((global::Java.Lang.Object) beacon).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// When Java returns this same builder, GetObject finds the existing managed
					// peer and no new wrapper appears.
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the source beacon's wrapper alive until copying in Java is finished.
					global::System.GC.KeepAlive (beacon);
				}
			}

			/// <summary>
			/// Delegate for the builder's setBeaconTypeCode; every builder setter returns a
			/// builder, so its callback returns a reference, not void.
			/// </summary>
			static Delegate? cb_setBeaconTypeCode_SetBeaconTypeCode_I_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetBeaconTypeCode_IHandler ()
			{
				if (cb_setBeaconTypeCode_SetBeaconTypeCode_I_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setBeaconTypeCode_SetBeaconTypeCode_I_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetBeaconTypeCode_I);
				return cb_setBeaconTypeCode_SetBeaconTypeCode_I_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetBeaconTypeCode_I (IntPtr jnienv, IntPtr native__this, int beaconTypeCode)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The returned builder goes back to Java as a local reference the caller owns.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetBeaconTypeCode (beaconTypeCode));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setBeaconTypeCode' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setBeaconTypeCode", "(I)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetBeaconTypeCode_IHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetBeaconTypeCode (int beaconTypeCode)
			{
				// Sets the code through the Java builder, not by writing Beacon's mBeaconTypeCode
				// field.
				const string __id = "setBeaconTypeCode.(I)Lorg/altbeacon/beacon/Beacon$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (beaconTypeCode);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned builder is wrapped, normally reusing this peer, so chained calls
				// keep working on one object.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate for setBluetoothAddress on the builder.
			/// </summary>
			static Delegate? cb_setBluetoothAddress_SetBluetoothAddress_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetBluetoothAddress_Ljava_lang_String_Handler ()
			{
				if (cb_setBluetoothAddress_SetBluetoothAddress_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setBluetoothAddress_SetBluetoothAddress_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetBluetoothAddress_Ljava_lang_String_);
				return cb_setBluetoothAddress_SetBluetoothAddress_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetBluetoothAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothAddress)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetString converts the Java text with DoNotTransfer, leaving the caller's
				// reference alone.
				string? bluetoothAddress = global::Android.Runtime.JNIEnv.GetString (native_bluetoothAddress, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetBluetoothAddress (bluetoothAddress));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setBluetoothAddress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setBluetoothAddress", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetBluetoothAddress_Ljava_lang_String_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetBluetoothAddress (string? bluetoothAddress)
			{
				const string __id = "setBluetoothAddress.(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// NewString creates the Java string argument, zero for null.
				IntPtr native_bluetoothAddress = global::Android.Runtime.JNIEnv.NewString (bluetoothAddress);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_bluetoothAddress);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freed in finally after the call; the Java builder keeps its own hold on the
					// string if it stores it.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_bluetoothAddress);
				}
			}

			/// <summary>
			/// Delegate for setBluetoothName.
			/// </summary>
			static Delegate? cb_setBluetoothName_SetBluetoothName_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetBluetoothName_Ljava_lang_String_Handler ()
			{
				if (cb_setBluetoothName_SetBluetoothName_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setBluetoothName_SetBluetoothName_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetBluetoothName_Ljava_lang_String_);
				return cb_setBluetoothName_SetBluetoothName_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetBluetoothName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Converts the Java name without taking ownership of its reference.
				string? name = global::Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetBluetoothName (name));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setBluetoothName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setBluetoothName", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetBluetoothName_Ljava_lang_String_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetBluetoothName (string? name)
			{
				const string __id = "setBluetoothName.(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// Local Java string for the argument, released in finally whether or not the call
				// throws.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Delegate for setDataFields.
			/// </summary>
			static Delegate? cb_setDataFields_SetDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetDataFields_Ljava_util_List_Handler ()
			{
				if (cb_setDataFields_SetDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setDataFields_SetDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetDataFields_Ljava_util_List_);
				return cb_setDataFields_SetDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetDataFields_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataFields)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the Java list of Long without owning its reference.
				global::System.Collections.Generic.IList<global::Java.Lang.Long>? dataFields = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (native_dataFields, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetDataFields (dataFields));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setDataFields' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[global::Android.Runtime.Register ("setDataFields", "(Ljava/util/List;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetDataFields_Ljava_util_List_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetDataFields (global::System.Collections.Generic.IList<global::Java.Lang.Long>? dataFields)
			{
				const string __id = "setDataFields.(Ljava/util/List;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// Converts the managed list of Long to a Java list local reference, zero for null.
				IntPtr native_dataFields = global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (dataFields);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_dataFields);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The reference is freed first, then the managed list is kept alive until that
					// point, so neither goes before the Java call returns.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dataFields);
					global::System.GC.KeepAlive (dataFields);
				}
			}

			/// <summary>
			/// Has the same connector name as Beacon's SetExtraDataFields handler; each class
			/// resolves its own connector by name, so they do not clash.
			/// </summary>
			static Delegate? cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetExtraDataFields_Ljava_util_List_Handler ()
			{
				if (cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetExtraDataFields_Ljava_util_List_);
				return cb_setExtraDataFields_SetExtraDataFields_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetExtraDataFields_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_extraDataFields)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Java's list is wrapped, not taken over, since Java still owns it.
				global::System.Collections.Generic.IList<global::Java.Lang.Long>? extraDataFields = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (native_extraDataFields, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetExtraDataFields (extraDataFields));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setExtraDataFields' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[global::Android.Runtime.Register ("setExtraDataFields", "(Ljava/util/List;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetExtraDataFields_Ljava_util_List_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetExtraDataFields (global::System.Collections.Generic.IList<global::Java.Lang.Long>? extraDataFields)
			{
				const string __id = "setExtraDataFields.(Ljava/util/List;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// Managed list to Java list reference for the single argument.
				IntPtr native_extraDataFields = global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (extraDataFields);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_extraDataFields);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Released after the call even on failure, with the managed list held alive up
					// to here.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraDataFields);
					global::System.GC.KeepAlive (extraDataFields);
				}
			}

			/// <summary>
			/// Delegate for setId1.
			/// </summary>
			static Delegate? cb_setId1_SetId1_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetId1_Ljava_lang_String_Handler ()
			{
				if (cb_setId1_SetId1_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setId1_SetId1_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetId1_Ljava_lang_String_);
				return cb_setId1_SetId1_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetId1_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id1String)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The identifier text arrives as a Java string and is converted without freeing
				// it.
				string? id1String = global::Android.Runtime.JNIEnv.GetString (native_id1String, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetId1 (id1String));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setId1' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setId1", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetId1_Ljava_lang_String_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetId1 (string? id1String)
			{
				const string __id = "setId1.(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// The first identifier is given as text; parsing it into an Identifier is left to
				// the Java builder.
				IntPtr native_id1String = global::Android.Runtime.JNIEnv.NewString (id1String);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_id1String);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id1String);
				}
			}

			/// <summary>
			/// Delegate for setId2.
			/// </summary>
			static Delegate? cb_setId2_SetId2_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetId2_Ljava_lang_String_Handler ()
			{
				if (cb_setId2_SetId2_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setId2_SetId2_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetId2_Ljava_lang_String_);
				return cb_setId2_SetId2_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetId2_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id2String)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Converts the Java string argument for the managed override.
				string? id2String = global::Android.Runtime.JNIEnv.GetString (native_id2String, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetId2 (id2String));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setId2' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setId2", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetId2_Ljava_lang_String_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetId2 (string? id2String)
			{
				const string __id = "setId2.(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// Second identifier as text; null is passed on as Java null.
				IntPtr native_id2String = global::Android.Runtime.JNIEnv.NewString (id2String);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_id2String);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id2String);
				}
			}

			/// <summary>
			/// Delegate for setId3.
			/// </summary>
			static Delegate? cb_setId3_SetId3_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetId3_Ljava_lang_String_Handler ()
			{
				if (cb_setId3_SetId3_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setId3_SetId3_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetId3_Ljava_lang_String_);
				return cb_setId3_SetId3_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetId3_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id3String)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Caller keeps ownership of the string reference.
				string? id3String = global::Android.Runtime.JNIEnv.GetString (native_id3String, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetId3 (id3String));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setId3' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setId3", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetId3_Ljava_lang_String_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetId3 (string? id3String)
			{
				const string __id = "setId3.(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// Third identifier as text, freed in finally after the call.
				IntPtr native_id3String = global::Android.Runtime.JNIEnv.NewString (id3String);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_id3String);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id3String);
				}
			}

			/// <summary>
			/// Delegate for setIdentifiers, which takes a list of Identifier rather than the Long
			/// lists used for data fields.
			/// </summary>
			static Delegate? cb_setIdentifiers_SetIdentifiers_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetIdentifiers_Ljava_util_List_Handler ()
			{
				if (cb_setIdentifiers_SetIdentifiers_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setIdentifiers_SetIdentifiers_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetIdentifiers_Ljava_util_List_);
				return cb_setIdentifiers_SetIdentifiers_Ljava_util_List__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetIdentifiers_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_identifiers)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps Java's identifier list without owning the reference.
				global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Identifier>? identifiers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Identifier>.FromJniHandle (native_identifiers, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetIdentifiers (identifiers));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setIdentifiers' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[global::Android.Runtime.Register ("setIdentifiers", "(Ljava/util/List;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetIdentifiers_Ljava_util_List_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetIdentifiers (global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Identifier>? identifiers)
			{
				const string __id = "setIdentifiers.(Ljava/util/List;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// Converts the typed Identifier list to a Java list reference, zero for null.
				IntPtr native_identifiers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Identifier>.ToLocalJniHandle (identifiers);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_identifiers);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Reference freed and the managed list kept alive until the Java call has
					// finished.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_identifiers);
					global::System.GC.KeepAlive (identifiers);
				}
			}

			/// <summary>
			/// Delegate for the builder's setManufacturer.
			/// </summary>
			static Delegate? cb_setManufacturer_SetManufacturer_I_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetManufacturer_IHandler ()
			{
				if (cb_setManufacturer_SetManufacturer_I_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setManufacturer_SetManufacturer_I_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetManufacturer_I);
				return cb_setManufacturer_SetManufacturer_I_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetManufacturer_I (IntPtr jnienv, IntPtr native__this, int manufacturer)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Returns the override's builder to Java as a local reference.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetManufacturer (manufacturer));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setManufacturer' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setManufacturer", "(I)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetManufacturer_IHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetManufacturer (int manufacturer)
			{
				// Manufacturer goes in as a Java int.
				const string __id = "setManufacturer.(I)Lorg/altbeacon/beacon/Beacon$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (manufacturer);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate for setMultiFrameBeacon.
			/// </summary>
			static Delegate? cb_setMultiFrameBeacon_SetMultiFrameBeacon_Z_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetMultiFrameBeacon_ZHandler ()
			{
				if (cb_setMultiFrameBeacon_SetMultiFrameBeacon_Z_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setMultiFrameBeacon_SetMultiFrameBeacon_Z_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetMultiFrameBeacon_Z);
				return cb_setMultiFrameBeacon_SetMultiFrameBeacon_Z_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetMultiFrameBeacon_Z (IntPtr jnienv, IntPtr native__this, bool multiFrameBeacon)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The JNI boolean arrives as a C# bool and is forwarded unchanged.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetMultiFrameBeacon (multiFrameBeacon));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setMultiFrameBeacon' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setMultiFrameBeacon", "(Z)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetMultiFrameBeacon_ZHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetMultiFrameBeacon (bool multiFrameBeacon)
			{
				// Sets the multi-frame flag through the builder rather than by writing Beacon's
				// field.
				const string __id = "setMultiFrameBeacon.(Z)Lorg/altbeacon/beacon/Beacon$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (multiFrameBeacon);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate for setParserIdentifier.
			/// </summary>
			static Delegate? cb_setParserIdentifier_SetParserIdentifier_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetParserIdentifier_Ljava_lang_String_Handler ()
			{
				if (cb_setParserIdentifier_SetParserIdentifier_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setParserIdentifier_SetParserIdentifier_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetParserIdentifier_Ljava_lang_String_);
				return cb_setParserIdentifier_SetParserIdentifier_Ljava_lang_String__Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetParserIdentifier_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Parser identifier text converted without taking the caller's reference.
				string? id = global::Android.Runtime.JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetParserIdentifier (id));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setParserIdentifier' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setParserIdentifier", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetParserIdentifier_Ljava_lang_String_Handler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetParserIdentifier (string? id)
			{
				const string __id = "setParserIdentifier.(Ljava/lang/String;)Lorg/altbeacon/beacon/Beacon$Builder;";
				// Java string for the identifier, deleted in finally after the call.
				IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_id);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
				}
			}

			/// <summary>
			/// Same connector name as Beacon's SetRssi handler, kept apart because each class looks
			/// up its own.
			/// </summary>
			static Delegate? cb_setRssi_SetRssi_I_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetRssi_IHandler ()
			{
				if (cb_setRssi_SetRssi_I_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setRssi_SetRssi_I_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetRssi_I);
				return cb_setRssi_SetRssi_I_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetRssi_I (IntPtr jnienv, IntPtr native__this, int rssi)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The override's returned builder becomes a Java local reference.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetRssi (rssi));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setRssi' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setRssi", "(I)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetRssi_IHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetRssi (int rssi)
			{
				// The int reading is set on the builder; Beacon's SetRssi and Rssi are the
				// instance-side routes.
				const string __id = "setRssi.(I)Lorg/altbeacon/beacon/Beacon$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (rssi);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate for the builder's setRunningAverageRssi.
			/// </summary>
			static Delegate? cb_setRunningAverageRssi_SetRunningAverageRssi_D_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetRunningAverageRssi_DHandler ()
			{
				if (cb_setRunningAverageRssi_SetRunningAverageRssi_D_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setRunningAverageRssi_SetRunningAverageRssi_D_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetRunningAverageRssi_D);
				return cb_setRunningAverageRssi_SetRunningAverageRssi_D_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetRunningAverageRssi_D (IntPtr jnienv, IntPtr native__this, double rssi)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Forwards the double and hands back the resulting builder.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetRunningAverageRssi (rssi));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setRunningAverageRssi' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setRunningAverageRssi", "(D)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetRunningAverageRssi_DHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetRunningAverageRssi (double rssi)
			{
				// Running average passed as a Java double.
				const string __id = "setRunningAverageRssi.(D)Lorg/altbeacon/beacon/Beacon$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (rssi);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate for setServiceUuid.
			/// </summary>
			static Delegate? cb_setServiceUuid_SetServiceUuid_I_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetServiceUuid_IHandler ()
			{
				if (cb_setServiceUuid_SetServiceUuid_I_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setServiceUuid_SetServiceUuid_I_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetServiceUuid_I);
				return cb_setServiceUuid_SetServiceUuid_I_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetServiceUuid_I (IntPtr jnienv, IntPtr native__this, int serviceUuid)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Returns the builder from the override to Java.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetServiceUuid (serviceUuid));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setServiceUuid' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setServiceUuid", "(I)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetServiceUuid_IHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetServiceUuid (int serviceUuid)
			{
				// Sets the int form of the service UUID; the 128-bit form has its own setter.
				const string __id = "setServiceUuid.(I)Lorg/altbeacon/beacon/Beacon$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (serviceUuid);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate for setServiceUuid128Bit.
			/// </summary>
			static Delegate? cb_setServiceUuid128Bit_SetServiceUuid128Bit_arrayB_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetServiceUuid128Bit_arrayBHandler ()
			{
				if (cb_setServiceUuid128Bit_SetServiceUuid128Bit_arrayB_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setServiceUuid128Bit_SetServiceUuid128Bit_arrayB_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetServiceUuid128Bit_arrayB);
				return cb_setServiceUuid128Bit_SetServiceUuid128Bit_arrayB_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetServiceUuid128Bit_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_serviceUuid128Bit)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetArray builds a managed byte[] from Java's array without freeing the caller's
				// reference.
				byte[]? serviceUuid128Bit = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_serviceUuid128Bit, JniHandleOwnership.DoNotTransfer, typeof (byte));
				// The override runs and its returned builder is converted before any copy-back.
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetServiceUuid128Bit (serviceUuid128Bit));
				// Copies the managed bytes back into Java's array so changes the managed override
				// made are visible to the Java caller; skipped for null.
				if (serviceUuid128Bit != null)
					global::Android.Runtime.JNIEnv.CopyArray (serviceUuid128Bit, native_serviceUuid128Bit);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setServiceUuid128Bit' and count(parameter)=1 and parameter[1][@type='byte[]']]"
			[global::Android.Runtime.Register ("setServiceUuid128Bit", "([B)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetServiceUuid128Bit_arrayBHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetServiceUuid128Bit (byte[]? serviceUuid128Bit)
			{
				const string __id = "setServiceUuid128Bit.([B)Lorg/altbeacon/beacon/Beacon$Builder;";
				// NewArray creates a Java byte array from the managed bytes.
				IntPtr native_serviceUuid128Bit = global::Android.Runtime.JNIEnv.NewArray (serviceUuid128Bit);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_serviceUuid128Bit);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Skipped for a null array, so nothing is copied back or deleted.
					if (serviceUuid128Bit != null) {
						// Copies Java's array back into the caller's byte[], so any change the
						// Java method made to the argument shows up in managed code.
						global::Android.Runtime.JNIEnv.CopyArray (native_serviceUuid128Bit, serviceUuid128Bit);
						// Deleted only after the copy-back, which still needs the Java array.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serviceUuid128Bit);
					}
					// Keeps the managed array alive until the copy-back and cleanup are done.
					global::System.GC.KeepAlive (serviceUuid128Bit);
				}
			}

			/// <summary>
			/// Delegate for the builder's setTxPower.
			/// </summary>
			static Delegate? cb_setTxPower_SetTxPower_I_Lorg_altbeacon_beacon_Beacon_Builder_;
#pragma warning disable 0169
			static Delegate GetSetTxPower_IHandler ()
			{
				if (cb_setTxPower_SetTxPower_I_Lorg_altbeacon_beacon_Beacon_Builder_ == null)
					cb_setTxPower_SetTxPower_I_Lorg_altbeacon_beacon_Beacon_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTxPower_I);
				return cb_setTxPower_SetTxPower_I_Lorg_altbeacon_beacon_Beacon_Builder_;
			}

			static IntPtr n_SetTxPower_I (IntPtr jnienv, IntPtr native__this, int txPower)
			{
				global::AltBeaconOrg.BoundBeacon.Beacon.Builder __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Returns the builder from the managed override to Java.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetTxPower (txPower));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Beacon.Builder']/method[@name='setTxPower' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setTxPower", "(I)Lorg/altbeacon/beacon/Beacon$Builder;", "GetSetTxPower_IHandler")]
			public virtual unsafe global::AltBeaconOrg.BoundBeacon.Beacon.Builder SetTxPower (int txPower)
			{
				// Sets transmit power as a Java int on the builder, separate from writing Beacon's
				// mTxPower field.
				const string __id = "setTxPower.(I)Lorg/altbeacon/beacon/Beacon$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (txPower);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

		}
	}
}
