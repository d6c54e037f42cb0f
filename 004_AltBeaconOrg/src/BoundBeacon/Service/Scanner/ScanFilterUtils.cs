/*
 * Lets managed code call a Java helper that turns beacon parsers, identifiers and regions into
 * Bluetooth LE scan filters, and lets Java reach managed overrides of the same methods. Each
 * public virtual method converts its managed lists to temporary Java lists, invokes the Java
 * method by name and signature through the static _members cache, wraps the returned Java list and
 * frees the temporaries in finally. Each also pairs with a static n_ callback and a Get…Handler
 * named in its Register attribute. The nested ScanFilterData exposes Java instance fields as
 * properties that go through JNI on every access.
 */
using Android.Bluetooth.LE;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace AltBeaconOrg.BoundBeacon.Service.Scanner;

// __NO_NAME_MATCH__
// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']"
[Register ("org/altbeacon/beacon/service/scanner/ScanFilterUtils", DoNotGenerateAcw=true)]
public class ScanFilterUtils : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/field[@name='TAG']"
	[Register ("TAG")]
	public const string Tag = (string) "ScanFilterUtils";

	/// <summary>
	/// Class handle for the Java type, looked up via _members; internal so other peers in this
	/// assembly can use it.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Returning this type's own cache makes inherited JNI member lookups target this Java
		// class.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// ThresholdClass and ThresholdType let the runtime tell an exact instance of this type
		// from a managed subclass when it dispatches calls.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Called by the runtime to wrap a Java object that has no managed peer yet, such as the Java
	/// this reaching an n_ callback below; transfer says whether the reference is adopted.
	/// </summary>
	protected ScanFilterUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/constructor[@name='ScanFilterUtils' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe ScanFilterUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// If activation from Java has already bound a handle, the Java object exists and nothing
		// more is created.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		const string __id = "()V";
		// Null passes no arguments, matching the ()V signature.
		var __New_0 = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		// The handle is adopted before FinishCreateInstance completes construction so Java code
		// running during construction can reach this peer.
		SetHandle (__New_0.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	/// <summary>
	/// Delegate for the handler below, created on the first request and reused afterwards.
	/// </summary>
	static Delegate? cb_createScanFilterDataForBeaconParser_CreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_;
#pragma warning disable 0169
	/// <summary>
	/// The Register attribute on CreateScanFilterDataForBeaconParser names this method, and the
	/// runtime asks it for a delegate when registering a managed override with Java; nothing in C#
	/// calls it, hence warning 0169 is disabled around it.
	/// </summary>
	static Delegate GetCreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_Handler ()
	{
		// The null check makes delegate creation lazy; CreateDelegate wraps the n_ method so it
		// can be handed to native registration.
		if (cb_createScanFilterDataForBeaconParser_CreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_ == null)
			cb_createScanFilterDataForBeaconParser_CreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_);
		return cb_createScanFilterDataForBeaconParser_CreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_;
	}

	/// <summary>
	/// Entry point when Java calls createScanFilterDataForBeaconParser on an object whose managed
	/// type overrides it; every argument arrives as a raw JNI reference owned by the caller.
	/// </summary>
	static IntPtr n_CreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beaconParser, IntPtr native_identifiers)
	{
		// DoNotTransfer because JNI still owns these references; the lookup finds or creates the
		// managed peer of the Java this.
		var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var beaconParser = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.BeaconParser> (native_beaconParser, JniHandleOwnership.DoNotTransfer)!;
		var identifiers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Identifier>.FromJniHandle (native_identifiers, JniHandleOwnership.DoNotTransfer)!;
		// Calls the virtual method so a managed override runs, then gives Java a new local
		// reference to the result, which becomes the native method's return value.
		var __ret = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils.ScanFilterData>.ToLocalJniHandle (__this.CreateScanFilterDataForBeaconParser (beaconParser, identifiers));
		return __ret;
	}
#pragma warning restore 0169


	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFilterDataForBeaconParser' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.BeaconParser'] and parameter[2][@type='java.util.List']]"
	[Register ("createScanFilterDataForBeaconParser", "(Lorg/altbeacon/beacon/BeaconParser;Ljava/util/List;)Ljava/util/List;", "GetCreateScanFilterDataForBeaconParser_Lorg_altbeacon_beacon_BeaconParser_Ljava_util_List_Handler")]
	public virtual unsafe global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils.ScanFilterData> CreateScanFilterDataForBeaconParser (global::AltBeaconOrg.BoundBeacon.BeaconParser? beaconParser, global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Identifier>? identifiers)
	{
		// The managed identifier list becomes a Java list under a local reference that this method
		// owns and deletes in finally.
		var native_identifiers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Identifier>.ToLocalJniHandle (identifiers);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null parser is sent as a null reference.
			__args [0] = new JniArgumentValue (beaconParser == null ? IntPtr.Zero : ((global::Java.Lang.Object) beaconParser).Handle);
			__args [1] = new JniArgumentValue (native_identifiers);
			// The key joins the Java method name and its JNI signature; _members uses it to find
			// and cache the method ID.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createScanFilterDataForBeaconParser.(Lorg/altbeacon/beacon/BeaconParser;Ljava/util/List;)Ljava/util/List;", this, __args);
			// TransferLocalRef hands the returned local reference to the list wrapper, so it is
			// not deleted here.
			return global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils.ScanFilterData>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// Deletes only the temporary argument list; the returned list belongs to its wrapper.
			JNIEnv.DeleteLocalRef (native_identifiers);
			// KeepAlive holds the managed arguments until the call has returned, since only their
			// raw handles were in __args.
			global::System.GC.KeepAlive (beaconParser);
			global::System.GC.KeepAlive (identifiers);
		}
	}

	/// <summary>
	/// Separate cache for the one-argument overload; the two overloads differ only by the JNI
	/// signature encoded in these names.
	/// </summary>
	static Delegate? cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetCreateScanFiltersForBeaconParsers_Ljava_util_List_Handler ()
	{
		if (cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_ == null)
			cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateScanFiltersForBeaconParsers_Ljava_util_List_);
		return cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_;
	}

	/// <summary>
	/// Java-to-managed entry for the one-parameter overload, following the same steps as the
	/// callback above.
	/// </summary>
	static IntPtr n_CreateScanFiltersForBeaconParsers_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beaconParsers)
	{
		var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var beaconParsers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.FromJniHandle (native_beaconParsers, JniHandleOwnership.DoNotTransfer)!;
		// The returned ScanFilter list travels back to Java as a new local reference.
		var __ret = global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanFilter>.ToLocalJniHandle (__this.CreateScanFiltersForBeaconParsers (beaconParsers));
		return __ret;
	}
#pragma warning restore 0169


	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFiltersForBeaconParsers' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
	[Register ("createScanFiltersForBeaconParsers", "(Ljava/util/List;)Ljava/util/List;", "GetCreateScanFiltersForBeaconParsers_Ljava_util_List_Handler")]
	public virtual unsafe global::System.Collections.Generic.IList<global::Android.Bluetooth.LE.ScanFilter> CreateScanFiltersForBeaconParsers (global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.BeaconParser>? beaconParsers)
	{
		// Converted before the try so finally always has a reference to delete.
		var native_beaconParsers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.ToLocalJniHandle (beaconParsers);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_beaconParsers);
			// The one-List signature string selects this overload on the Java side.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createScanFiltersForBeaconParsers.(Ljava/util/List;)Ljava/util/List;", this, __args);
			return global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanFilter>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// The temporary Java list is deleted whether the call returned or threw.
			JNIEnv.DeleteLocalRef (native_beaconParsers);
			global::System.GC.KeepAlive (beaconParsers);
		}
	}

	/// <summary>
	/// Delegate cache for the overload that also takes regions.
	/// </summary>
	static Delegate? cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List__Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetCreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List_Handler ()
	{
		if (cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List__Ljava_util_List_ == null)
			cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List__Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List_);
		return cb_createScanFiltersForBeaconParsers_CreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List__Ljava_util_List_;
	}

	/// <summary>
	/// Called from Java for the two-list overload; both lists are wrapped with DoNotTransfer
	/// because the JNI caller owns them.
	/// </summary>
	static IntPtr n_CreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beaconParsers, IntPtr native_regions)
	{
		var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var beaconParsers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.FromJniHandle (native_beaconParsers, JniHandleOwnership.DoNotTransfer)!;
		var regions = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Region>.FromJniHandle (native_regions, JniHandleOwnership.DoNotTransfer)!;
		// Dispatches to the two-argument managed overload, so an override of that overload runs,
		// and returns a local reference to its result.
		var __ret = global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanFilter>.ToLocalJniHandle (__this.CreateScanFiltersForBeaconParsers (beaconParsers, regions));
		return __ret;
	}
#pragma warning restore 0169


	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFiltersForBeaconParsers' and count(parameter)=2 and parameter[1][@type='java.util.List'] and parameter[2][@type='java.util.List']]"
	[Register ("createScanFiltersForBeaconParsers", "(Ljava/util/List;Ljava/util/List;)Ljava/util/List;", "GetCreateScanFiltersForBeaconParsers_Ljava_util_List_Ljava_util_List_Handler")]
	public virtual unsafe global::System.Collections.Generic.IList<global::Android.Bluetooth.LE.ScanFilter> CreateScanFiltersForBeaconParsers (global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.BeaconParser>? beaconParsers, global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Region>? regions)
	{
		// Both lists are converted before the try; each becomes a local reference deleted in
		// finally.
		var native_beaconParsers = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.BeaconParser>.ToLocalJniHandle (beaconParsers);
		var native_regions = global::Android.Runtime.JavaList<global::AltBeaconOrg.BoundBeacon.Region>.ToLocalJniHandle (regions);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_beaconParsers);
			__args [1] = new JniArgumentValue (native_regions);
			// The signature with two List parameters picks this overload rather than the one-list
			// form.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createScanFiltersForBeaconParsers.(Ljava/util/List;Ljava/util/List;)Ljava/util/List;", this, __args);
			return global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanFilter>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// Both temporary Java lists are deleted after the call, in either outcome.
			JNIEnv.DeleteLocalRef (native_beaconParsers);
			JNIEnv.DeleteLocalRef (native_regions);
			global::System.GC.KeepAlive (beaconParsers);
			global::System.GC.KeepAlive (regions);
		}
	}

	/// <summary>
	/// Delegate cache for the no-argument method.
	/// </summary>
	static Delegate? cb_createWildcardScanFilters_CreateWildcardScanFilters_Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetCreateWildcardScanFiltersHandler ()
	{
		if (cb_createWildcardScanFilters_CreateWildcardScanFilters_Ljava_util_List_ == null)
			cb_createWildcardScanFilters_CreateWildcardScanFilters_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateWildcardScanFilters);
		return cb_createWildcardScanFilters_CreateWildcardScanFilters_Ljava_util_List_;
	}

	/// <summary>
	/// Receives only the JNI environment and the Java this, so only the result needs marshalling.
	/// </summary>
	static IntPtr n_CreateWildcardScanFilters (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var __ret = global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanFilter>.ToLocalJniHandle (__this.CreateWildcardScanFilters ());
		return __ret;
	}
#pragma warning restore 0169


	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createWildcardScanFilters' and count(parameter)=0]"
	[Register ("createWildcardScanFilters", "()Ljava/util/List;", "GetCreateWildcardScanFiltersHandler")]
	public virtual unsafe global::System.Collections.Generic.IList<global::Android.Bluetooth.LE.ScanFilter> CreateWildcardScanFilters ()
	{
		// The ()Ljava/util/List; part of the key is what distinguishes this Java method in the
		// cache.
		const string __id = "createWildcardScanFilters.()Ljava/util/List;";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// Takes ownership of the returned local reference, so no delete follows.
		return global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanFilter>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	/// <summary>
	/// Shared cache of JNI IDs for this class; the public methods all go through it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/scanner/ScanFilterUtils", typeof (ScanFilterUtils));
	/// <summary>
	/// The nested Java class is named with a dollar sign; it has only a protected activation
	/// constructor, so managed code gets instances only by wrapping existing Java objects, such as
	/// items of the list CreateScanFilterDataForBeaconParser returns.
	/// </summary>
	[Register ("org/altbeacon/beacon/service/scanner/ScanFilterUtils$ScanFilterData", DoNotGenerateAcw=true)]
	public class ScanFilterData : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFilterDataForBeaconParser' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.BeaconParser'] and parameter[2][@type='java.util.List']]/return"
		[Register ("filter")]
		public global::System.Collections.Generic.IList<byte>? Filter {
			get {
				// Each read fetches the Java byte array field anew and wraps it; the local
				// reference from GetObjectValue is handed to the wrapper.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (
						_members.InstanceFields.GetObjectValue ("filter.[B", this).Handle,
						JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter converts value to a Java byte array, stores its reference in the
				// field, then deletes the temporary local reference, which is fine because the
				// field holds its own reference.
				var native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("filter.[B", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFilterDataForBeaconParser' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.BeaconParser'] and parameter[2][@type='java.util.List']]/return"
		[Register ("manufacturer")]
		public int Manufacturer {
			get {
				// A Java int field, read and written by value, so no reference needs freeing.
				return _members.InstanceFields.GetInt32Value ("manufacturer.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("manufacturer.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFilterDataForBeaconParser' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.BeaconParser'] and parameter[2][@type='java.util.List']]/return"
		[Register ("mask")]
		public global::System.Collections.Generic.IList<byte>? Mask {
			get {
				// Same fetch-and-wrap pattern as Filter: a fresh wrapper on each read, nothing
				// cached.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (
						_members.InstanceFields.GetObjectValue ("mask.[B", this).Handle,
						JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Same convert, store and delete sequence as the Filter setter.
				var native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mask.[B", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFilterDataForBeaconParser' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.BeaconParser'] and parameter[2][@type='java.util.List']]/return"
		[Register ("serviceUuid")]
		public global::Java.Lang.Long? ServiceUuid {
			get {
				// A boxed Java Long field, so a null field value surfaces as null here.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (
						_members.InstanceFields.GetObjectValue ("serviceUuid.Ljava/lang/Long;", this).Handle,
						JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The Long peer is turned into a local reference for the store and deleted
				// afterwards, since the field keeps its own reference.
				var native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("serviceUuid.Ljava/lang/Long;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='ScanFilterUtils']/method[@name='createScanFilterDataForBeaconParser' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.BeaconParser'] and parameter[2][@type='java.util.List']]/return"
		[Register ("serviceUuid128Bit")]
		public global::System.Collections.Generic.IList<byte>? ServiceUuid128Bit {
			get {
				// Byte array field read with the same fetch-and-wrap pattern as Filter and Mask.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (
						_members.InstanceFields.GetObjectValue ("serviceUuid128Bit.[B", this).Handle,
						JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Same convert, store and delete sequence as the other array setters.
				var native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("serviceUuid128Bit.[B", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Class handle for the nested Java class, separate from the outer class_ref.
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
		/// The only constructor; the runtime uses it to wrap Java ScanFilterData objects.
		/// </summary>
		protected ScanFilterData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cache for the nested class, keyed by its dollar-qualified Java name; the field accessors
		/// above find field IDs through it by strings such as filter.[B.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/scanner/ScanFilterUtils$ScanFilterData", typeof (ScanFilterData));
	}

}
