/*
 * Lets managed code drive a Java statistics object through JNI: each member looks up a Java method
 * or field by name and signature in the shared _members table and calls it on the wrapped Java
 * instance. Calls also run the other way. For each virtual member, a static Get...Handler creates
 * and caches a delegate around an n_ callback, and the third argument of its Register attribute
 * names that handler. The callback finds the managed peer for the incoming Java handle and calls
 * the virtual member, so an override in a managed subclass runs. The nested Sample type reads and
 * writes Java fields directly instead of calling methods.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AltBeaconOrg.BoundBeacon.Service {
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/Stats", DoNotGenerateAcw=true)]
	public partial class Stats : global::Java.Lang.Object {

		/// <summary>
		/// Cached callback delegates, one per overridable Java member; each stays null until its
		/// Get...Handler first runs, and its name joins the Java method name with its JNI
		/// signature.
		/// </summary>
		static Delegate? cb_isEnabled_IsEnabled_Z;
		static Delegate? cb_setEnabled_SetEnabled_Z_V;
		static Delegate? cb_getSamples_GetSamples_Ljava_util_ArrayList_;
		static Delegate? cb_clearSample_ClearSample_V;
		static Delegate? cb_clearSamples_ClearSamples_V;
		static Delegate? cb_log_Log_Lorg_altbeacon_beacon_Beacon__V;
		static Delegate? cb_newSampleInterval_NewSampleInterval_V;
		static Delegate? cb_setHistoricalLoggingEnabled_SetHistoricalLoggingEnabled_Z_V;
		static Delegate? cb_setLoggingEnabled_SetLoggingEnabled_Z_V;
		static Delegate? cb_setSampleIntervalMillis_SetSampleIntervalMillis_J_V;

		/// <summary>
		/// Raw JNI class handle taken from _members, shared by every instance of this wrapper.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object this class's own lookup table, so inherited members
			// resolve against the Java class bound by this wrapper.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			// JNI handle of the Java class this wrapper binds, exposed to the base class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered with _members, which is Stats itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base whether it takes over that
		/// reference or leaves it with the caller.
		/// </summary>
		protected Stats (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Builds the delegate on first request and returns the cached one after that, so each call
		/// hands back the same delegate.
		/// </summary>
		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled_IsEnabled_Z is null)
				cb_isEnabled_IsEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEnabled);
			return cb_isEnabled_IsEnabled_Z;
		}

		/// <summary>
		/// Java passes its own this; DoNotTransfer leaves that reference owned by the JNI caller,
		/// and reading the virtual Enabled lets a subclass override decide the result.
		/// </summary>
		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Enabled;
		}

		/// <summary>
		/// Same lazy caching as GetIsEnabledHandler, for the setter callback.
		/// </summary>
		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_SetEnabled_Z_V is null)
				cb_setEnabled_SetEnabled_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEnabled_Z);
			return cb_setEnabled_SetEnabled_Z_V;
		}

		/// <summary>
		/// Routes a Java setEnabled call through the managed property setter, so an overriding
		/// setter runs.
		/// </summary>
		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Enabled = enabled;
		}

		/// <summary>
		/// Wraps the Java isEnabled/setEnabled pair as one property; each Register attribute ties
		/// an accessor to its Java method and its callback handler.
		/// </summary>
		public virtual unsafe bool Enabled {
			[global::Android.Runtime.Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				// Java name plus JNI signature "()Z": no arguments, returns boolean; _members
				// looks the method up by this string.
				const string __id = "isEnabled.()Z";

				// null argument pointer because the Java method takes no parameters.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}

			[global::Android.Runtime.Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler")] 
			set {
				const string __id = "setEnabled.(Z)V";
				// One argument slot on the stack, valid only for the length of this call, with no
				// heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Static, so its Register attribute names no handler and Java cannot route it to a managed
		/// override.
		/// </summary>
		public static unsafe global::AltBeaconOrg.BoundBeacon.Service.Stats Instance {
			[global::Android.Runtime.Register ("getInstance", "()Lorg/altbeacon/beacon/service/Stats;", "")]
			get {
				const string __id = "getInstance.()Lorg/altbeacon/beacon/service/Stats;";

				// TransferLocalRef gives the local reference returned by Java to GetObject, which
				// binds or reuses the managed wrapper for it.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Stats> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetSamplesHandler ()
		{
			if (cb_getSamples_GetSamples_Ljava_util_ArrayList_ is null)
				cb_getSamples_GetSamples_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSamples);
			return cb_getSamples_GetSamples_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Turns the managed list into a new local JNI reference that becomes Java's return value.
		/// </summary>
		static IntPtr n_GetSamples (IntPtr jnienv, IntPtr native__this)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Service.Stats.Sample>.ToLocalJniHandle (__this.Samples);
		}

		/// <summary>
		/// Java declares an ArrayList return; the wrapper exposes it as an IList of Sample
		/// wrappers.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Service.Stats.Sample>? Samples {
			[global::Android.Runtime.Register ("getSamples", "()Ljava/util/ArrayList;", "GetGetSamplesHandler")]
			get {
				const string __id = "getSamples.()Ljava/util/ArrayList;";

				// FromJniHandle wraps the returned java.util.ArrayList, taking over its local
				// reference.
				return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Service.Stats.Sample>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetClearSampleHandler ()
		{
			if (cb_clearSample_ClearSample_V is null)
				cb_clearSample_ClearSample_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearSample);
			return cb_clearSample_ClearSample_V;
		}

		/// <summary>
		/// Callback for Java clearSample; resolves the peer and calls the virtual ClearSample so an
		/// override runs.
		/// </summary>
		static void n_ClearSample (IntPtr jnienv, IntPtr native__this)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearSample ();
		}

		/// <summary>
		/// Calls Java clearSample with no arguments; the work happens on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("clearSample", "()V", "GetClearSampleHandler")]
		public virtual unsafe void ClearSample ()
		{
			const string __id = "clearSample.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetClearSamplesHandler ()
		{
			if (cb_clearSamples_ClearSamples_V is null)
				cb_clearSamples_ClearSamples_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearSamples);
			return cb_clearSamples_ClearSamples_V;
		}

		/// <summary>
		/// Callback for Java clearSamples, dispatched the same way as n_ClearSample.
		/// </summary>
		static void n_ClearSamples (IntPtr jnienv, IntPtr native__this)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearSamples ();
		}

		/// <summary>
		/// Calls Java clearSamples; kept apart from ClearSample because each maps to its own Java
		/// method.
		/// </summary>
		[global::Android.Runtime.Register ("clearSamples", "()V", "GetClearSamplesHandler")]
		public virtual unsafe void ClearSamples ()
		{
			const string __id = "clearSamples.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetLog_Lorg_altbeacon_beacon_Beacon_Handler ()
		{
			if (cb_log_Log_Lorg_altbeacon_beacon_Beacon__V is null)
				cb_log_Log_Lorg_altbeacon_beacon_Beacon__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Log_Lorg_altbeacon_beacon_Beacon_);
			return cb_log_Log_Lorg_altbeacon_beacon_Beacon__V;
		}

		/// <summary>
		/// Both handles are borrowed from the JNI caller, hence DoNotTransfer for each.
		/// </summary>
		static void n_Log_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beacon)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// beacon is nullable because Java may pass null; it is forwarded unchanged to Log.
			global::AltBeaconOrg.BoundBeacon.Beacon? beacon = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (native_beacon, JniHandleOwnership.DoNotTransfer);
			__this.Log (beacon);
		}

		[global::Android.Runtime.Register ("log", "(Lorg/altbeacon/beacon/Beacon;)V", "GetLog_Lorg_altbeacon_beacon_Beacon_Handler")]
		public virtual unsafe void Log (global::AltBeaconOrg.BoundBeacon.Beacon? beacon)
		{
			const string __id = "log.(Lorg/altbeacon/beacon/Beacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null beacon is sent as IntPtr.Zero, which JNI reads as Java null; the object
				// cast keeps the null test from using any overloaded equality operator.
				__args [0] = new JniArgumentValue (((object) beacon) is null ? IntPtr.Zero : ((global::Java.Lang.Object) beacon).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps beacon reachable until Java returns, so collection cannot release its
				// handle while the call still uses it.
				global::System.GC.KeepAlive (beacon);
			}
		}

		static Delegate GetNewSampleIntervalHandler ()
		{
			if (cb_newSampleInterval_NewSampleInterval_V is null)
				cb_newSampleInterval_NewSampleInterval_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_NewSampleInterval);
			return cb_newSampleInterval_NewSampleInterval_V;
		}

		/// <summary>
		/// Callback for Java newSampleInterval, forwarded to the virtual managed method.
		/// </summary>
		static void n_NewSampleInterval (IntPtr jnienv, IntPtr native__this)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.NewSampleInterval ();
		}

		/// <summary>
		/// Calls Java newSampleInterval with no arguments.
		/// </summary>
		[global::Android.Runtime.Register ("newSampleInterval", "()V", "GetNewSampleIntervalHandler")]
		public virtual unsafe void NewSampleInterval ()
		{
			const string __id = "newSampleInterval.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetSetHistoricalLoggingEnabled_ZHandler ()
		{
			if (cb_setHistoricalLoggingEnabled_SetHistoricalLoggingEnabled_Z_V is null)
				cb_setHistoricalLoggingEnabled_SetHistoricalLoggingEnabled_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetHistoricalLoggingEnabled_Z);
			return cb_setHistoricalLoggingEnabled_SetHistoricalLoggingEnabled_Z_V;
		}

		/// <summary>
		/// The Java boolean arrives already converted to bool and is passed on unchanged.
		/// </summary>
		static void n_SetHistoricalLoggingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetHistoricalLoggingEnabled (enabled);
		}

		/// <summary>
		/// Signature "(Z)V": one boolean in, nothing returned; the flag goes in the single stack
		/// slot.
		/// </summary>
		[global::Android.Runtime.Register ("setHistoricalLoggingEnabled", "(Z)V", "GetSetHistoricalLoggingEnabled_ZHandler")]
		public virtual unsafe void SetHistoricalLoggingEnabled (bool enabled)
		{
			const string __id = "setHistoricalLoggingEnabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetSetLoggingEnabled_ZHandler ()
		{
			if (cb_setLoggingEnabled_SetLoggingEnabled_Z_V is null)
				cb_setLoggingEnabled_SetLoggingEnabled_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLoggingEnabled_Z);
			return cb_setLoggingEnabled_SetLoggingEnabled_Z_V;
		}

		/// <summary>
		/// Callback for Java setLoggingEnabled, dispatched the same way as the other setters.
		/// </summary>
		static void n_SetLoggingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLoggingEnabled (enabled);
		}

		/// <summary>
		/// Same marshalling as SetHistoricalLoggingEnabled, but bound to the Java method
		/// setLoggingEnabled.
		/// </summary>
		[global::Android.Runtime.Register ("setLoggingEnabled", "(Z)V", "GetSetLoggingEnabled_ZHandler")]
		public virtual unsafe void SetLoggingEnabled (bool enabled)
		{
			const string __id = "setLoggingEnabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetSetSampleIntervalMillis_JHandler ()
		{
			if (cb_setSampleIntervalMillis_SetSampleIntervalMillis_J_V is null)
				cb_setSampleIntervalMillis_SetSampleIntervalMillis_J_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetSampleIntervalMillis_J);
			return cb_setSampleIntervalMillis_SetSampleIntervalMillis_J_V;
		}

		/// <summary>
		/// The Java long arrives as a C# long; both are 64-bit, so no value is lost.
		/// </summary>
		static void n_SetSampleIntervalMillis_J (IntPtr jnienv, IntPtr native__this, long interval)
		{
			AltBeaconOrg.BoundBeacon.Service.Stats __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Stats> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSampleIntervalMillis (interval);
		}

		/// <summary>
		/// "(J)V" means one Java long; the interval goes in the single stack slot.
		/// </summary>
		[global::Android.Runtime.Register ("setSampleIntervalMillis", "(J)V", "GetSetSampleIntervalMillis_JHandler")]
		public virtual unsafe void SetSampleIntervalMillis (long interval)
		{
			const string __id = "setSampleIntervalMillis.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (interval);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Lookup table for the whole class, keyed by the slash-separated Java class name and tied
		/// to the managed type; every method ID above is resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/Stats", typeof (Stats));

		[global::Android.Runtime.Register ("org/altbeacon/beacon/service/Stats$Sample", DoNotGenerateAcw=true)]
		public partial class Sample : global::Java.Lang.Object {


			/// <summary>
			/// The Register attribute gives only the Java field name, because this property reads
			/// the field itself and calls no method.
			/// </summary>
			[global::Android.Runtime.Register ("detectionCount")]
			public long DetectionCount {
				get {
					const string __id = "detectionCount.J";

					// Reads the Java long field detectionCount, signature J, straight from the
					// object.
					return _members.InstanceFields.GetInt64Value (__id, this);
				}
				set {
					const string __id = "detectionCount.J";

					// Writes the long into the Java field; nothing else is marshalled.
					_members.InstanceFields.SetValue (__id, this, value);
				}
			}

			[global::Android.Runtime.Register ("firstDetectionTime")]
			public global::Java.Util.Date? FirstDetectionTime {
				get {
					const string __id = "firstDetectionTime.Ljava/util/Date;";

					// Reads the Date field; a non-null result is wrapped as a Java.Util.Date,
					// taking over the local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "firstDetectionTime.Ljava/util/Date;";

					// Makes a temporary local reference for the Date; a null value yields a zero
					// handle, which stores Java null.
					var __v = JNIEnv.ToLocalJniHandle (value);
				try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
					} finally {
						// Deletes the temporary local reference once the field is set; the Java
						// field holds its own reference to the object.
						JNIEnv.DeleteLocalRef (__v);
					}
				}
			}

			[global::Android.Runtime.Register ("lastDetectionTime")]
			public global::Java.Util.Date? LastDetectionTime {
				get {
					const string __id = "lastDetectionTime.Ljava/util/Date;";

					// Same field read as FirstDetectionTime, for lastDetectionTime.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "lastDetectionTime.Ljava/util/Date;";

					// Same temporary-reference pattern as the FirstDetectionTime setter.
					var __v = JNIEnv.ToLocalJniHandle (value);
				try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
					} finally {
						JNIEnv.DeleteLocalRef (__v);
					}
				}
			}

			[global::Android.Runtime.Register ("maxMillisBetweenDetections")]
			public long MaxMillisBetweenDetections {
				get {
					const string __id = "maxMillisBetweenDetections.J";

					// Reads the Java long field maxMillisBetweenDetections directly.
					return _members.InstanceFields.GetInt64Value (__id, this);
				}
				set {
					const string __id = "maxMillisBetweenDetections.J";

					_members.InstanceFields.SetValue (__id, this, value);
				}
			}

			[global::Android.Runtime.Register ("sampleStartTime")]
			public global::Java.Util.Date? SampleStartTime {
				get {
					const string __id = "sampleStartTime.Ljava/util/Date;";

					// Reads the sampleStartTime Date field through the same wrapping path.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "sampleStartTime.Ljava/util/Date;";

					// Temporary local reference, released in the finally block whether or not
					// SetValue throws.
					var __v = JNIEnv.ToLocalJniHandle (value);
				try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
					} finally {
						JNIEnv.DeleteLocalRef (__v);
					}
				}
			}

			[global::Android.Runtime.Register ("sampleStopTime")]
			public global::Java.Util.Date? SampleStopTime {
				get {
					const string __id = "sampleStopTime.Ljava/util/Date;";

					// Reads the sampleStopTime Date field.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "sampleStopTime.Ljava/util/Date;";

					// Same local-reference handling as the other Date setters.
					var __v = JNIEnv.ToLocalJniHandle (value);
				try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
					} finally {
						JNIEnv.DeleteLocalRef (__v);
					}
				}
			}

			/// <summary>
			/// Reads the nested class's own _members, not the outer Stats table.
			/// </summary>
			internal static new nint class_ref {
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
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Sample reference, as the outer constructor does.
			/// </summary>
			protected Sample (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='Stats.Sample']/constructor[@name='Stats.Sample' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Sample () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Handle is already set when a Java object was created first and this wrapper is
				// being attached to it; returning here avoids creating a second Java object.
				if (Handle != IntPtr.Zero)
					return;

					const string __id = "()V";

				// Creates the Java object for the runtime type of this, so a managed subclass is
				// matched to its own type and not only to Sample.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Binds the new local reference before FinishCreateInstance, so this wrapper is
				// already attached when construction completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Table for the nested Java class, named with the $ separator that Java uses for
			/// nested classes.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/Stats$Sample", typeof (Stats.Sample));
		}
	}
}
#pragma warning restore 1591
