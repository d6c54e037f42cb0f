/*
 * Wraps a Java RSSI filter that implements IRssiFilter. Managed code adds readings with
 * AddMeasurement, checks whether any are available, reads a measurement count, and gets a double
 * from CalculateRssi, all computed on the Java side. The sample expiration is set through a static
 * Java method. Its default, 20000, is a C# const, so that value is compiled into the code that
 * uses it rather than read from Java. Each virtual member has an n_ handler and a cached delegate,
 * so Java can call a managed subclass override. Readings cross as Java Integer objects, so a
 * reading can be null. Primitive results come back as plain values with nothing to release.
 */
using AltBeaconOrg.BoundBeacon.Service;
using Android.Runtime;
using Java.Interop;
using System;

namespace AltBeaconOrg.BoundBeacon.Service {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='RunningAverageRssiFilter' and count(implements/interface[@jni-type='Lorg/altbeacon/beacon/service/RssiFilter;'])>0]"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/RunningAverageRssiFilter", DoNotGenerateAcw = true)]
	public class RunningAverageRssiFilter : global::Java.Lang.Object, global::AltBeaconOrg.BoundBeacon.Service.IRssiFilter {

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='RunningAverageRssiFilter']/field[@name='DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS']"
		[Register ("DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS")]
		public const long DefaultSampleExpirationMilliseconds = (long) 20000L;
		/// <summary>
		/// Per-class peer-member table. The constructor, every instance call and the static setter
		/// go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/RunningAverageRssiFilter", typeof (RunningAverageRssiFilter));

		/// <summary>
		/// JNI handle of the Java class, read from the peer-member table.
		/// </summary>
		internal static IntPtr class_ref {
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
		/// Wraps a Java filter that already exists, taking or leaving its reference according to
		/// transfer.
		/// </summary>
		protected RunningAverageRssiFilter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RunningAverageRssiFilter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so only one Java object is
			// made per wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// "()V" is the signature of the constructor that takes no arguments.
			const string __id = "()V";
			// Null is passed as the argument block because the constructor takes no arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The wrapper takes ownership of the new object's local reference before
			// FinishCreateInstance runs.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		static Delegate cb_getMeasurementCount_GetMeasurementCount_I;
#pragma warning disable 0169
		static Delegate GetGetMeasurementCountHandler ()
		{
			if (cb_getMeasurementCount_GetMeasurementCount_I == null)
				cb_getMeasurementCount_GetMeasurementCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMeasurementCount);
			return cb_getMeasurementCount_GetMeasurementCount_I;
		}

		/// <summary>
		/// Returns the managed MeasurementCount to Java as a plain int, with no reference to
		/// manage.
		/// </summary>
		static int n_GetMeasurementCount (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MeasurementCount;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getMeasurementCount
		/// </java-name>
		public virtual unsafe int MeasurementCount {
			// "()I" means the method takes no arguments and returns an int.
			[global::Android.Runtime.Register ("getMeasurementCount", "()I", "GetGetMeasurementCountHandler")]
			get {
				const string __id = "getMeasurementCount.()I";
				// The count is read from Java on every access. The wrapper stores no measurements
				// of its own.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// The cache name includes the parameter type from the JNI descriptor, Ljava/lang/Integer;.
		/// </summary>
		static Delegate cb_addMeasurement_AddMeasurement_Ljava_lang_Integer__V;
#pragma warning disable 0169
		static Delegate GetAddMeasurement_Ljava_lang_Integer_Handler ()
		{
			if (cb_addMeasurement_AddMeasurement_Ljava_lang_Integer__V == null)
				cb_addMeasurement_AddMeasurement_Ljava_lang_Integer__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddMeasurement_Ljava_lang_Integer_);
			return cb_addMeasurement_AddMeasurement_Ljava_lang_Integer__V;
		}

		/// <summary>
		/// Runs when Java calls addMeasurement on a managed subclass.
		/// </summary>
		static void n_AddMeasurement_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rssi)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the reading without taking its reference, because Java still owns it. A zero
			// handle gives a null Integer.
			global::Java.Lang.Integer? rssi = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_rssi, JniHandleOwnership.DoNotTransfer);
			__this.AddMeasurement (rssi);
		}
#pragma warning restore 0169

		/// <java-name>
		/// addMeasurement
		/// </java-name>
		[global::Android.Runtime.Register ("addMeasurement", "(Ljava/lang/Integer;)V", "GetAddMeasurement_Ljava_lang_Integer_Handler")]
		public virtual unsafe void AddMeasurement (global::Java.Lang.Integer? rssi)
		{
			// The key ties this call to Java's addMeasurement, which takes an Integer and returns
			// nothing.
			const string __id = "addMeasurement.(Ljava/lang/Integer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A reading is passed as the handle of its Java Integer. For example, new
				// Java.Lang.Integer(-70) goes over as an Integer holding -70, and null goes over
				// as a null reference.
				__args [0] = new JniArgumentValue ((Java.Lang.Object) rssi == null ? IntPtr.Zero : ((Java.Lang.Object) rssi).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Integer wrapper alive until Java has received its handle.
				GC.KeepAlive (rssi);
			}
		}

		/// <summary>
		/// Delegate cache for calculateRssi. D marks a double result.
		/// </summary>
		static Delegate cb_calculateRssi_CalculateRssi_D;
#pragma warning disable 0169
		static Delegate GetCalculateRssiHandler ()
		{
			if (cb_calculateRssi_CalculateRssi_D == null)
				cb_calculateRssi_CalculateRssi_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_CalculateRssi);
			return cb_calculateRssi_CalculateRssi_D;
		}

		/// <summary>
		/// Calls the managed CalculateRssi, so a subclass override runs, and returns the double to
		/// Java.
		/// </summary>
		static double n_CalculateRssi (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CalculateRssi ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// calculateRssi
		/// </java-name>
		[global::Android.Runtime.Register ("calculateRssi", "()D", "GetCalculateRssiHandler")]
		public virtual unsafe double CalculateRssi ()
		{
			// "()D" means the method takes no arguments and returns a double.
			const string __id = "calculateRssi.()D";
			// The value is computed by the Java object each time this method is called.
			var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for noMeasurementsAvailable, created on first lookup.
		/// </summary>
		static Delegate cb_noMeasurementsAvailable_NoMeasurementsAvailable_Z;
#pragma warning disable 0169
		static Delegate GetNoMeasurementsAvailableHandler ()
		{
			if (cb_noMeasurementsAvailable_NoMeasurementsAvailable_Z == null)
				cb_noMeasurementsAvailable_NoMeasurementsAvailable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_NoMeasurementsAvailable);
			return cb_noMeasurementsAvailable_NoMeasurementsAvailable_Z;
		}

		/// <summary>
		/// Returns the managed boolean answer to a Java caller.
		/// </summary>
		static bool n_NoMeasurementsAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NoMeasurementsAvailable ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// noMeasurementsAvailable
		/// </java-name>
		[global::Android.Runtime.Register ("noMeasurementsAvailable", "()Z", "GetNoMeasurementsAvailableHandler")]
		public virtual unsafe bool NoMeasurementsAvailable ()
		{
			// The key ties this method to the Java method that takes no arguments and returns a
			// boolean.
			const string __id = "noMeasurementsAvailable.()Z";
			// The result is Java's answer, based on the measurements the Java object holds.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='RunningAverageRssiFilter']/method[@name='setSampleExpirationMilliseconds' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setSampleExpirationMilliseconds", "(J)V", "")]
		public static unsafe void SetSampleExpirationMilliseconds (long newSampleExpirationMilliseconds)
		{
			// The setter is static, so there is no instance, no handler and no managed override.
			// One long argument fills the block; for example, passing
			// DefaultSampleExpirationMilliseconds sends 20000.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (newSampleExpirationMilliseconds);
			// "(J)V" means the method takes one long and returns nothing. The call changes the
			// setting on the Java class, not on any single filter.
			_members.StaticMethods.InvokeVoidMethod ("setSampleExpirationMilliseconds.(J)V", __args);
		}
	}
}
