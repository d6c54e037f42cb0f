/*
 * Exposes the Java org/altbeacon/beacon/BeaconTransmitter class to C# as a managed peer whose
 * members forward through JNI. Calls can go in two directions. Each public virtual member packs
 * its arguments into a stack buffer and invokes the Java method by its "name.signature" string
 * through the shared _members table. Each static n_ callback lets Java reach a managed override:
 * it resolves the peer from its handle and calls the virtual member. The Get...Handler connectors
 * build those callbacks on first use and cache them in the cb_ fields, and the Register attributes
 * tie each member to its Java name, signature and connector.
 */
using System;
using Android.Bluetooth.LE;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon
{
	[Register("org/altbeacon/beacon/BeaconTransmitter", DoNotGenerateAcw = true)]
	public partial class BeaconTransmitter : Java.Lang.Object
	{
		/// <summary>
		/// These mirror the Java static fields named in Register. Because they are const, their
		/// values are copied into calling assemblies, so a change here only reaches callers after
		/// they recompile.
		/// </summary>
		[Register("SUPPORTED")]
		public const int Supported = 0;

		[Register("NOT_SUPPORTED_MIN_SDK")]
		public const int NotSupportedMinSdk = 1;

		[Register("NOT_SUPPORTED_BLE")]
		public const int NotSupportedBle = 2;

		/// <summary>
		/// Value 3 is not declared here; it is declared in the other part of this partial class and
		/// marked obsolete there.
		/// </summary>
		[Register("NOT_SUPPORTED_CANNOT_GET_ADVERTISER")]
		public const int NotSupportedCannotGetAdvertiser = 4;

		[Register("NOT_SUPPORTED_CANNOT_GET_ADVERTISER_MULTIPLE_ADVERTISEMENTS")]
		public const int NotSupportedCannotGetAdvertiserMultipleAdvertisements = 5;

		/// <summary>
		/// Per-type table that resolves and caches the Java class and its method IDs. Every
		/// constructor, property and method below routes its JNI call through it, keyed by its
		/// "name.signature" string; a mistyped string fails at lookup time rather than at compile
		/// time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("org/altbeacon/beacon/BeaconTransmitter", typeof(BeaconTransmitter));

		/// <summary>
		/// One cached delegate for each Java method that a managed subclass can override. Each
		/// field stays null until its connector is first requested, then holds the wrapped n_
		/// callback for reuse, and the static reference keeps it from being collected.
		/// </summary>
		static Delegate cb_getAdvertiseMode_GetAdvertiseMode_I;
		static Delegate cb_setAdvertiseMode_SetAdvertiseMode_I_V;
		static Delegate cb_getAdvertiseTxPowerLevel_GetAdvertiseTxPowerLevel_I;
		static Delegate cb_setAdvertiseTxPowerLevel_SetAdvertiseTxPowerLevel_I_V;
		static Delegate cb_isConnectable_IsConnectable_Z;
		static Delegate cb_setConnectable_SetConnectable_Z_V;
		static Delegate cb_isStarted_IsStarted_Z;
		static Delegate cb_setBeacon_SetBeacon_Lorg_altbeacon_beacon_Beacon__V;
		static Delegate cb_setBeaconParser_SetBeaconParser_Lorg_altbeacon_beacon_BeaconParser__V;
		static Delegate cb_startAdvertising_StartAdvertising_V;
		static Delegate cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon__V;
		static Delegate cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback__V;
		static Delegate cb_stopAdvertising_StopAdvertising_V;

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same table that ThresholdClass uses.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this binding was
		/// generated for, which the peer machinery compares against an instance's actual type.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer tells the runtime whether this peer
		/// takes over the given reference or must make its own; the runtime uses this constructor
		/// when GetObject has to materialise a peer for a Java instance.
		/// </summary>
		protected BeaconTransmitter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java BeaconTransmitter from a context and a parser. The base call gets a
		/// zero handle, so the Java object is built below rather than wrapped.
		/// </summary>
		[Register(".ctor", "(Landroid/content/Context;Lorg/altbeacon/beacon/BeaconParser;)V", "")]
		public unsafe BeaconTransmitter(Context context, BeaconParser parser) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "(Landroid/content/Context;Lorg/altbeacon/beacon/BeaconParser;)V";

			// A handle is already present when Java constructed the object and the runtime is now
			// building its managed peer; creating a second Java instance must then be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				// A null managed argument is passed as a JNI null reference; nothing is thrown on
				// this side.
				args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
				args[1] = new JniArgumentValue(parser == null ? IntPtr.Zero : parser.Handle);
				// These three steps must run in this order. StartCreateInstance produces the Java
				// object (for a managed subclass it is only allocated), SetHandle binds it to this
				// peer and takes ownership of the local reference, and FinishCreateInstance
				// completes any deferred construction. As a result, the peer is registered before
				// any constructor callback can reach managed code.
				var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
				SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(signature, this, args);
			}
			finally
			{
				// Keeps the wrappers reachable until the JNI call returns, so their Java
				// references cannot be released while args still holds the raw handles, including
				// when creation throws.
				GC.KeepAlive(context);
				GC.KeepAlive(parser);
			}
		}

		/// <summary>
		/// Connector named in the getter's Register attribute. The runtime asks for it when a
		/// managed subclass overrides AdvertiseMode, so that Java calls are routed to
		/// n_GetAdvertiseMode.
		/// </summary>
		static Delegate GetGetAdvertiseModeHandler()
		{
			if (cb_getAdvertiseMode_GetAdvertiseMode_I == null)
				cb_getAdvertiseMode_GetAdvertiseMode_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetAdvertiseMode));
			return cb_getAdvertiseMode_GetAdvertiseMode_I;
		}

		/// <summary>
		/// Java entry point: finds or creates the managed peer for the Java this without taking
		/// ownership of the borrowed reference, then reads the property, which may be overridden.
		/// </summary>
		static int n_GetAdvertiseMode(IntPtr jnienv, IntPtr native__this)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return transmitter.AdvertiseMode;
		}

		static Delegate GetSetAdvertiseMode_IHandler()
		{
			if (cb_setAdvertiseMode_SetAdvertiseMode_I_V == null)
				cb_setAdvertiseMode_SetAdvertiseMode_I_V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetAdvertiseMode_I));
			return cb_setAdvertiseMode_SetAdvertiseMode_I_V;
		}

		/// <summary>
		/// The setter callback follows the same pattern: the Java int arrives unchanged and is
		/// assigned through the virtual property.
		/// </summary>
		static void n_SetAdvertiseMode_I(IntPtr jnienv, IntPtr native__this, int mAdvertiseMode)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			transmitter.AdvertiseMode = mAdvertiseMode;
		}

		public virtual unsafe int AdvertiseMode
		{
			[Register("getAdvertiseMode", "()I", "GetGetAdvertiseModeHandler")]
			get
			{
				// No arguments are passed, hence null, and the int result is returned as is. When
				// this is a managed subclass, the call is made non-virtually, so an override that
				// reads base.AdvertiseMode reaches the Java getter instead of re-entering itself.
				return _members.InstanceMethods.InvokeVirtualInt32Method("getAdvertiseMode.()I", this, null);
			}
			[Register("setAdvertiseMode", "(I)V", "GetSetAdvertiseMode_IHandler")]
			set
			{
				// One-slot stack buffer. It lives only for this call, which is enough because JNI
				// reads the arguments before the invoke returns.
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setAdvertiseMode.(I)V", this, args);
			}
		}

		/// <summary>
		/// Tx power level uses the same getter/setter bridge as AdvertiseMode; the int passes
		/// through with no range check on the managed side.
		/// </summary>
		static Delegate GetGetAdvertiseTxPowerLevelHandler()
		{
			if (cb_getAdvertiseTxPowerLevel_GetAdvertiseTxPowerLevel_I == null)
				cb_getAdvertiseTxPowerLevel_GetAdvertiseTxPowerLevel_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetAdvertiseTxPowerLevel));
			return cb_getAdvertiseTxPowerLevel_GetAdvertiseTxPowerLevel_I;
		}

		static int n_GetAdvertiseTxPowerLevel(IntPtr jnienv, IntPtr native__this)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return transmitter.AdvertiseTxPowerLevel;
		}

		static Delegate GetSetAdvertiseTxPowerLevel_IHandler()
		{
			if (cb_setAdvertiseTxPowerLevel_SetAdvertiseTxPowerLevel_I_V == null)
				cb_setAdvertiseTxPowerLevel_SetAdvertiseTxPowerLevel_I_V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetAdvertiseTxPowerLevel_I));
			return cb_setAdvertiseTxPowerLevel_SetAdvertiseTxPowerLevel_I_V;
		}

		static void n_SetAdvertiseTxPowerLevel_I(IntPtr jnienv, IntPtr native__this, int mAdvertiseTxPowerLevel)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			transmitter.AdvertiseTxPowerLevel = mAdvertiseTxPowerLevel;
		}

		public virtual unsafe int AdvertiseTxPowerLevel
		{
			[Register("getAdvertiseTxPowerLevel", "()I", "GetGetAdvertiseTxPowerLevelHandler")]
			get
			{
				return _members.InstanceMethods.InvokeVirtualInt32Method("getAdvertiseTxPowerLevel.()I", this, null);
			}
			[Register("setAdvertiseTxPowerLevel", "(I)V", "GetSetAdvertiseTxPowerLevel_IHandler")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setAdvertiseTxPowerLevel.(I)V", this, args);
			}
		}

		/// <summary>
		/// Z in these signatures marks a JNI boolean; the delegate types ending in Z carry it as a
		/// C# bool.
		/// </summary>
		static Delegate GetIsConnectableHandler()
		{
			if (cb_isConnectable_IsConnectable_Z == null)
				cb_isConnectable_IsConnectable_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsConnectable));
			return cb_isConnectable_IsConnectable_Z;
		}

		static bool n_IsConnectable(IntPtr jnienv, IntPtr native__this)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return transmitter.Connectable;
		}

		static Delegate GetSetConnectable_ZHandler()
		{
			if (cb_setConnectable_SetConnectable_Z_V == null)
				cb_setConnectable_SetConnectable_Z_V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetConnectable_Z));
			return cb_setConnectable_SetConnectable_Z_V;
		}

		static void n_SetConnectable_Z(IntPtr jnienv, IntPtr native__this, bool connectable)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			transmitter.Connectable = connectable;
		}

		public virtual unsafe bool Connectable
		{
			[Register("isConnectable", "()Z", "GetIsConnectableHandler")]
			get
			{
				return _members.InstanceMethods.InvokeVirtualBooleanMethod("isConnectable.()Z", this, null);
			}
			[Register("setConnectable", "(Z)V", "GetSetConnectable_ZHandler")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setConnectable.(Z)V", this, args);
			}
		}

		static Delegate GetIsStartedHandler()
		{
			if (cb_isStarted_IsStarted_Z == null)
				cb_isStarted_IsStarted_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsStarted));
			return cb_isStarted_IsStarted_Z;
		}

		static bool n_IsStarted(IntPtr jnienv, IntPtr native__this)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return transmitter.IsStarted;
		}

		/// <summary>
		/// Only a getter is bound, so there is no setter connector or callback for this property.
		/// </summary>
		public virtual unsafe bool IsStarted
		{
			[Register("isStarted", "()Z", "GetIsStartedHandler")]
			get
			{
				return _members.InstanceMethods.InvokeVirtualBooleanMethod("isStarted.()Z", this, null);
			}
		}

		/// <summary>
		/// Static Java call: no instance or connector is involved, which the empty third Register
		/// argument reflects, and it cannot be overridden from C#. The returned int is passed back
		/// unchanged.
		/// </summary>
		[Register("checkTransmissionSupported", "(Landroid/content/Context;)I", "")]
		public static unsafe int CheckTransmissionSupported(Context context)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
				return _members.StaticMethods.InvokeInt32Method("checkTransmissionSupported.(Landroid/content/Context;)I", args);
			}
			finally
			{
				GC.KeepAlive(context);
			}
		}

		static Delegate GetSetBeacon_Lorg_altbeacon_beacon_Beacon_Handler()
		{
			if (cb_setBeacon_SetBeacon_Lorg_altbeacon_beacon_Beacon__V == null)
				cb_setBeacon_SetBeacon_Lorg_altbeacon_beacon_Beacon__V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetBeacon_Lorg_altbeacon_beacon_Beacon_));
			return cb_setBeacon_SetBeacon_Lorg_altbeacon_beacon_Beacon__V;
		}

		static void n_SetBeacon_Lorg_altbeacon_beacon_Beacon_(IntPtr jnienv, IntPtr native__this, IntPtr native_beacon)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The beacon is also looked up as a borrowed reference; a null Java reference gives a
			// null Beacon.
			var beacon = Java.Lang.Object.GetObject<Beacon>(native_beacon, JniHandleOwnership.DoNotTransfer);
			transmitter.SetBeacon(beacon);
		}

		[Register("setBeacon", "(Lorg/altbeacon/beacon/Beacon;)V", "GetSetBeacon_Lorg_altbeacon_beacon_Beacon_Handler")]
		public virtual unsafe void SetBeacon(Beacon beacon)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// Same null-to-JNI-null marshalling as the constructor, with the wrapper kept
				// alive in finally.
				args[0] = new JniArgumentValue(beacon == null ? IntPtr.Zero : beacon.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setBeacon.(Lorg/altbeacon/beacon/Beacon;)V", this, args);
			}
			finally
			{
				GC.KeepAlive(beacon);
			}
		}

		static Delegate GetSetBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Handler()
		{
			if (cb_setBeaconParser_SetBeaconParser_Lorg_altbeacon_beacon_BeaconParser__V == null)
				cb_setBeaconParser_SetBeaconParser_Lorg_altbeacon_beacon_BeaconParser__V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetBeaconParser_Lorg_altbeacon_beacon_BeaconParser_));
			return cb_setBeaconParser_SetBeaconParser_Lorg_altbeacon_beacon_BeaconParser__V;
		}

		static void n_SetBeaconParser_Lorg_altbeacon_beacon_BeaconParser_(IntPtr jnienv, IntPtr native__this, IntPtr native_beaconParser)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var beaconParser = Java.Lang.Object.GetObject<BeaconParser>(native_beaconParser, JniHandleOwnership.DoNotTransfer);
			transmitter.SetBeaconParser(beaconParser);
		}

		/// <summary>
		/// Marshals the parser like SetBeacon marshals its beacon: a null becomes a JNI null, and
		/// the wrapper is kept alive until the call returns.
		/// </summary>
		[Register("setBeaconParser", "(Lorg/altbeacon/beacon/BeaconParser;)V", "GetSetBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Handler")]
		public virtual unsafe void SetBeaconParser(BeaconParser beaconParser)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(beaconParser == null ? IntPtr.Zero : beaconParser.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setBeaconParser.(Lorg/altbeacon/beacon/BeaconParser;)V", this, args);
			}
			finally
			{
				GC.KeepAlive(beaconParser);
			}
		}

		static Delegate GetStartAdvertisingHandler()
		{
			if (cb_startAdvertising_StartAdvertising_V == null)
				cb_startAdvertising_StartAdvertising_V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_StartAdvertising));
			return cb_startAdvertising_StartAdvertising_V;
		}

		static void n_StartAdvertising(IntPtr jnienv, IntPtr native__this)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			transmitter.StartAdvertising();
		}

		/// <summary>
		/// The three startAdvertising overloads share one Java name. Each has its own signature
		/// string, delegate field and connector, so a subclass can override each one independently.
		/// </summary>
		[Register("startAdvertising", "()V", "GetStartAdvertisingHandler")]
		public virtual unsafe void StartAdvertising()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod("startAdvertising.()V", this, null);
		}

		static Delegate GetStartAdvertising_Lorg_altbeacon_beacon_Beacon_Handler()
		{
			if (cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon__V == null)
				cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon__V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_StartAdvertising_Lorg_altbeacon_beacon_Beacon_));
			return cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon__V;
		}

		static void n_StartAdvertising_Lorg_altbeacon_beacon_Beacon_(IntPtr jnienv, IntPtr native__this, IntPtr native_beacon)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var beacon = Java.Lang.Object.GetObject<Beacon>(native_beacon, JniHandleOwnership.DoNotTransfer);
			transmitter.StartAdvertising(beacon);
		}

		[Register("startAdvertising", "(Lorg/altbeacon/beacon/Beacon;)V", "GetStartAdvertising_Lorg_altbeacon_beacon_Beacon_Handler")]
		public virtual unsafe void StartAdvertising(Beacon beacon)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(beacon == null ? IntPtr.Zero : beacon.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("startAdvertising.(Lorg/altbeacon/beacon/Beacon;)V", this, args);
			}
			finally
			{
				GC.KeepAlive(beacon);
			}
		}

		static Delegate GetStartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback_Handler()
		{
			if (cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback__V == null)
				cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback__V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_StartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback_));
			return cb_startAdvertising_StartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback__V;
		}

		static void n_StartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_beacon, IntPtr native__callback)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var beacon = Java.Lang.Object.GetObject<Beacon>(native_beacon, JniHandleOwnership.DoNotTransfer);
			// The callback is resolved to its managed AdvertiseCallback peer, so a callback
			// written in C# reaches the override as the same object.
			var callback = Java.Lang.Object.GetObject<AdvertiseCallback>(native__callback, JniHandleOwnership.DoNotTransfer);
			transmitter.StartAdvertising(beacon, callback);
		}

		[Register("startAdvertising", "(Lorg/altbeacon/beacon/Beacon;Landroid/bluetooth/le/AdvertiseCallback;)V", "GetStartAdvertising_Lorg_altbeacon_beacon_Beacon_Landroid_bluetooth_le_AdvertiseCallback_Handler")]
		public virtual unsafe void StartAdvertising(Beacon beacon, AdvertiseCallback callback)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(beacon == null ? IntPtr.Zero : beacon.Handle);
				// Both handles are read before the call, and both wrappers are kept alive in
				// finally, even if the Java method throws.
				args[1] = new JniArgumentValue(callback == null ? IntPtr.Zero : callback.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("startAdvertising.(Lorg/altbeacon/beacon/Beacon;Landroid/bluetooth/le/AdvertiseCallback;)V", this, args);
			}
			finally
			{
				GC.KeepAlive(beacon);
				GC.KeepAlive(callback);
			}
		}

		static Delegate GetStopAdvertisingHandler()
		{
			if (cb_stopAdvertising_StopAdvertising_V == null)
				cb_stopAdvertising_StopAdvertising_V = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_StopAdvertising));
			return cb_stopAdvertising_StopAdvertising_V;
		}

		static void n_StopAdvertising(IntPtr jnienv, IntPtr native__this)
		{
			var transmitter = Java.Lang.Object.GetObject<BeaconTransmitter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			transmitter.StopAdvertising();
		}

		/// <summary>
		/// No arguments, so null is passed; like the other members, this calls the Java method
		/// non-virtually when this is a managed subclass.
		/// </summary>
		[Register("stopAdvertising", "()V", "GetStopAdvertisingHandler")]
		public virtual unsafe void StopAdvertising()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod("stopAdvertising.()V", this, null);
		}
	}
}
