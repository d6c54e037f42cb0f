using System;
using System.Runtime;
using System.Text;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Sybeno.Pclservice {
	/// <summary>
	/// <para>The PclService class can be used to access a terminal.</para>
	/// <para>A client can : <ul><li> Send messages to a terminal and to the payment server.</li><li> Receive responses.</li></ul></para>
	/// <para><para>Caution: On a mobile, you should only call TransactionService when your application is in the foreground.<br></br>If it's not, the call may stop your application, and another application could take the focus.<br></br></para></para>
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']"
	[global::Android.Runtime.Register ("com/sybeno/pclservice/PclService", DoNotGenerateAcw=true)]
	public partial class PclService : global::Android.App.Service, global::Com.Sybeno.Pclservice.IPclService {

		/// <summary>
		/// Each cached delegate is built once on first request and kept in a static field, so the
		/// native side always gets the same instance and the garbage collector cannot reclaim a
		/// delegate that Java may still call.
		/// </summary>
		static Delegate? cb_bcrGetSettingsVersion_arrayB;
		static Delegate? cb_bcrSetBeep_IIarrayB;
		static Delegate? cb_bcrSetGoodScanBeep_IarrayB;
		static Delegate? cb_bcrSetImagerMode_IarrayB;
		static Delegate? cb_bcrSetLightingMode_IarrayB;
		static Delegate? cb_bcrSetNonVolatileMode_IarrayB;
		static Delegate? cb_bcrSetReaderMode_IarrayB;
		static Delegate? cb_bcrSetSettingsVersion_arrayBarrayB;
		static Delegate? cb_bcrSoftReset_arrayB;
		static Delegate? cb_bcrStartScan_arrayB;
		static Delegate? cb_bcrStopScan_arrayB;
		static Delegate? cb_bcrSymbologyToText_I;
		static Delegate? cb_checkSignatureTimeout;
		static Delegate? cb_closeBarcode_arrayB;
		static Delegate? cb_closePrinter_arrayB;
		static Delegate? cb_connectPcl;
		static Delegate? cb_disconnectPcl;
		static Delegate? cb_doTmsCancel_arrayB;
		static Delegate? cb_doTmsInstall_arrayB;
		static Delegate? cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_;
		static Delegate? cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ;
		static Delegate? cb_doUpdate_arrayB;
		static Delegate? cb_doUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayB;
		static Delegate? cb_doUpdate_JarrayB;
		static Delegate? cb_enableDebugLog_Z;
		static Delegate? cb_encodeConnectRequest_IarrayBarrayBIIarrayBarrayI;
		static Delegate? cb_flushMessages;
		static Delegate? cb_getBatteryInfo;
		static Delegate? cb_getBatteryLevel_arrayI;
		static Delegate? cb_getConnectionStatus_I;
		static Delegate? cb_getFullSerialNumber_arrayB;
		static Delegate? cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB;
		static Delegate? cb_getPrinterStatus_arrayB;
		static Delegate? cb_getSPMCIVersion_arrayB;
		static Delegate? cb_getSignatureCapture_IIIII;
		static Delegate? cb_getSignatureCaptureBitmap;
		static Delegate? cb_getSignatureCaptureResult;
		static Delegate? cb_getSimCardNumber;
		static Delegate? cb_getTerminalComponents_Ljava_lang_String_;
		static Delegate? cb_getTerminalInfo_arrayBarrayB;
		static Delegate? cb_getTerminalTime_arrayB;
		static Delegate? cb_getTerminalTimeZone_arrayB;
		static Delegate? cb_inputSimul_arrayB;
		static Delegate? cb_isPrinterBatteryLow_arrayB;
		static Delegate? cb_isPrinterConnected_arrayB;
		static Delegate? cb_launchM2OSShortcut_arrayB;
		static Delegate? cb_notifyConnection_Z;
		static Delegate? cb_onBind_Landroid_content_Intent_;
		static Delegate? cb_openBarcode_arrayB;
		static Delegate? cb_openBarcodeWithInactivityTo_IarrayB;
		static Delegate? cb_openCashDrawer_arrayB;
		static Delegate? cb_openPrinter_arrayB;
		static Delegate? cb_powerOffTerminal_I;
		static Delegate? cb_printBitmap_arrayBIarrayB;
		static Delegate? cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB;
		static Delegate? cb_printLogo_Ljava_lang_String_arrayB;
		static Delegate? cb_printText_Ljava_lang_String_arrayB;
		static Delegate? cb_receiveMessage_arrayBarrayI;
		static Delegate? cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
		static Delegate? cb_resetTerminal_I;
		static Delegate? cb_sendMessage_arrayBarrayI;
		static Delegate? cb_serverStatus_arrayB;
		static Delegate? cb_setBacklightLock_IarrayB;
		static Delegate? cb_setLogCat_Z;
		static Delegate? cb_setPrinterFont_IarrayB;
		static Delegate? cb_setSignatureCaptureResult_I;
		static Delegate? cb_setTerminalTime_arrayB;
		static Delegate? cb_setTerminalTimeZone_arrayB;
		static Delegate? cb_setexchangeWaitTime1us_I;
		static Delegate? cb_shouldAddSignature;
		static Delegate? cb_shouldCutPaper;
		static Delegate? cb_shouldEndReceipt;
		static Delegate? cb_shouldFeedPaper_I;
		static Delegate? cb_shouldPrintImage_IIarrayBB;
		static Delegate? cb_shouldPrintText_arrayBBBCBB;
		static Delegate? cb_shouldStartReceipt_B;
		static Delegate? cb_stopPcl;
		static Delegate? cb_storeLogo_Ljava_lang_String_IarrayBIarrayB;
		static Delegate? cb_submitSignatureWithImage_Landroid_graphics_Bitmap_;
		static Delegate? cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
		static Delegate? cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB;
		static Delegate? cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
		static Delegate? cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB;
		static Delegate? cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
	
		/// <summary>
		/// Handle of the Java class that backs this binding; member lookups resolve against it, so
		/// it must stay tied to the registered class name.
		/// </summary>
		internal static new IntPtr class_ref {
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
			// The runtime compares the Java class of the instance against this one to decide
			// whether a managed subclass overrides the method, choosing a virtual call through
			// Java or a direct call to this class's implementation.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PclService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// <para> A <c> String </c> corresponding to the different versions of the SDK used by the PCL.</para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getAddonVersion' and count(parameter)=0]"
		public virtual unsafe string? AddonVersion {
			[Register ("getAddonVersion", "()Ljava/lang/String;", "GetGetAddonVersionHandler")]
			get {
				// The id is the Java method name plus its JNI signature; both must match the Java
				// class exactly or the lookup fails at run time.
				const string __id = "getAddonVersion.()Ljava/lang/String;";
			
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef frees the local reference once the text is copied into a
				// managed string; a null Java string comes back as null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para> When positionned, the service will be linked to the PclDebugLog service and will display debug messages in the LogCat console.</para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='isDebugLogEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsDebugLogEnabled {
			[Register ("isDebugLogEnabled", "()Z", "GetIsDebugLogEnabledHandler")]
			get {
				const string __id = "isDebugLogEnabled.()Z";
			
			
				// Boolean results need no reference cleanup, unlike the string getters.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// <para> When positionned, the service will be linked to the PclDebugLog service and will display debug messages in the LogCat console.</para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='isLogCatSet' and count(parameter)=0]"
		public virtual unsafe bool IsLogCatSet {
			[Register ("isLogCatSet", "()Z", "GetIsLogCatSetHandler")]
			get {
				const string __id = "isLogCatSet.()Z";
			
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// <para> Returns true if the SSL certificate stored on the PCL is KO.</para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='isSslCertificateKo' and count(parameter)=0]"
		public virtual unsafe bool IsSslCertificateKo {
			[Register ("isSslCertificateKo", "()Z", "GetIsSslCertificateKoHandler")]
			get {
				const string __id = "isSslCertificateKo.()Z";
			
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// <para> Returns the serial number (SN) of the Self.</para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getSerialNumber' and count(parameter)=0]"
		public virtual unsafe string? SerialNumber {
			[Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler")]
			get {
				const string __id = "getSerialNumber.()Ljava/lang/String;";
			
			
				// Same ownership rule as AddonVersion: the local reference is consumed by
				// GetString.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/constructor[@name='PclService' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PclService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, as when Java creates the
			// service and the runtime activates this peer, so making a second Java instance here
			// would split the pair.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass get its own generated Java type
				// instead of a plain instance of the bound class.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The local reference from creation is handed over to this object and becomes its
				// handle, so it must not be freed separately.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor only after the handle is set, so any callback from
				// that constructor already finds this managed peer.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate? cb_getAddonVersion;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute above; the runtime calls it by that name when binding a
		/// Java subclass, so renaming either side breaks the link.
		/// </summary>
		static Delegate GetGetAddonVersionHandler ()
		{
			if (cb_getAddonVersion == null)
				cb_getAddonVersion = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAddonVersion));
			return cb_getAddonVersion;
		}

		/// <summary>
		/// Entry point used when Java calls getAddonVersion on an instance whose managed type
		/// overrides it; DoNotTransfer because the reference belongs to the caller.
		/// </summary>
		static IntPtr n_GetAddonVersion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to Java; the JNI frame releases it once the call
			// returns.
			return JNIEnv.NewString (__this.AddonVersion);
		}
#pragma warning restore 0169

		static Delegate? cb_isDebugLogEnabled;
#pragma warning disable 0169
		static Delegate GetIsDebugLogEnabledHandler ()
		{
			if (cb_isDebugLogEnabled == null)
				cb_isDebugLogEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsDebugLogEnabled));
			return cb_isDebugLogEnabled;
		}

		static bool n_IsDebugLogEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsDebugLogEnabled;
		}
#pragma warning restore 0169

		static Delegate? cb_isLogCatSet;
#pragma warning disable 0169
		static Delegate GetIsLogCatSetHandler ()
		{
			if (cb_isLogCatSet == null)
				cb_isLogCatSet = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsLogCatSet));
			return cb_isLogCatSet;
		}

		static bool n_IsLogCatSet (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsLogCatSet;
		}
#pragma warning restore 0169

		static Delegate? cb_isSslCertificateKo;
#pragma warning disable 0169
		static Delegate GetIsSslCertificateKoHandler ()
		{
			if (cb_isSslCertificateKo == null)
				cb_isSslCertificateKo = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsSslCertificateKo));
			return cb_isSslCertificateKo;
		}

		static bool n_IsSslCertificateKo (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSslCertificateKo;
		}
#pragma warning restore 0169

		static Delegate? cb_getSerialNumber;
#pragma warning disable 0169
		static Delegate GetGetSerialNumberHandler ()
		{
			if (cb_getSerialNumber == null)
				cb_getSerialNumber = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetSerialNumber));
			return cb_getSerialNumber;
		}

		static IntPtr n_GetSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null SerialNumber from the override becomes a null Java string.
			return JNIEnv.NewString (__this.SerialNumber);
		}
#pragma warning restore 0169

		static Delegate? cb_addDynamicBridge_II;
#pragma warning disable 0169
		static Delegate GetAddDynamicBridge_IIHandler ()
		{
			if (cb_addDynamicBridge_II == null)
				cb_addDynamicBridge_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_I (n_AddDynamicBridge_II));
			return cb_addDynamicBridge_II;
		}

		/// <summary>
		/// The int returned to Java is the connection id, negative on error, passed straight
		/// through from the managed override.
		/// </summary>
		static int n_AddDynamicBridge_II (IntPtr jnienv, IntPtr native__this, int port, int direction)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AddDynamicBridge (port, direction);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Create and connect to a local (port_number, direction) dynamic bridge. The bridged connection will run on the PCL service.<br></br> A maximum of <b> 3 concurrent dynamic bridges</b><br></br> </para>
		/// </summary>
		/// <returns>
		/// <para> The connection_id associated to the created dynamic bridge or a negative value for error.</para>
		/// </returns>
		///<param name="port">A <c> registered_port_number </c>. Valid range is [1024 - 49151]. </param>
		///<param name="direction"><para> Port is connected <br><br> <b> 0x0001 </b> to the source (T->P dynamic bridge).<br><br> </b> </br> <b> 0x0002 </b> as a provider (P->T dynamic bridge).<br><br> </b> </br> <b> 0x0004 </b> in both ways (P<->T). </para></param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='addDynamicBridge' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("addDynamicBridge", "(II)I", "GetAddDynamicBridge_IIHandler")]
		public virtual unsafe int AddDynamicBridge (int port, int direction)
		{
			const string __id = "addDynamicBridge.(II)I";
			// The slot count and order must match the "(II)I" signature exactly; the two ints go
			// through unchecked, so the documented port range and direction flags are enforced
			// only on the Java side, if at all.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (port);
			__args [1] = new JniArgumentValue (direction);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		static Delegate? cb_addDynamicBridgeLocal_II;
#pragma warning disable 0169
		static Delegate GetAddDynamicBridgeLocal_IIHandler ()
		{
			if (cb_addDynamicBridgeLocal_II == null)
				cb_addDynamicBridgeLocal_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_I (n_AddDynamicBridgeLocal_II));
			return cb_addDynamicBridgeLocal_II;
		}

		static int n_AddDynamicBridgeLocal_II (IntPtr jnienv, IntPtr native__this, int port, int direction)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AddDynamicBridgeLocal (port, direction);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Create and connect to a local (port_number, direction) dynamic bridge. The bridged connection will run on the PCL service.<br></br> A maximum of <b> 3 concurrent dynamic bridges</b><br></br> This method is like addDynamicBridge, but the port will be restricted to 127.0.0.1 for P2P connections (and denied for P2S).</para>
		/// </summary>
		/// <returns>
		/// <para> The connection_id associated to the created dynamic bridge or a negative value for error.</para>
		/// </returns>
		///<param name="port">A <c> registered_port_number </c>. Valid range is [1024 - 49151]. </param>
		///<param name="direction"><para> Port is connected <br><br> <b> 0x0001 </b> to the source (T->P dynamic bridge).<br><br> </b> </br> <b> 0x0002 </b> as a provider (P->T dynamic bridge).<br><br> </b> </br> <b> 0x0004 </b> in both ways (P<->T). </para></param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='addDynamicBridgeLocal' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("addDynamicBridgeLocal", "(II)I", "GetAddDynamicBridgeLocal_IIHandler")]
		public virtual unsafe int AddDynamicBridgeLocal (int port, int direction)
		{
			const string __id = "addDynamicBridgeLocal.(II)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (port);
			__args [1] = new JniArgumentValue (direction);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		static Delegate? cb_barcodeEvent_arrayB;
#pragma warning disable 0169
		static Delegate GetBarcodeEvent_arrayBHandler ()
		{
			if (cb_barcodeEvent_arrayB == null)
				cb_barcodeEvent_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_BarcodeEvent_arrayB));
			return cb_barcodeEvent_arrayB;
		}

		/// <summary>
		/// Called from Java with a byte array that Java owns; the managed copy is handed to the
		/// override and then written back, so edits made by the override reach the Java caller.
		/// </summary>
		static void n_BarcodeEvent_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_barcode)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The array is copied, not shared: changes to the managed copy are invisible to Java
			// until the copy-back below.
			byte[]? barcode = (byte[]?) JNIEnv.GetArray (native_barcode, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.BarcodeEvent (barcode);
			// Skipped for a null array because there is nothing to copy back.
			if (barcode != null)
				JNIEnv.CopyArray (barcode, native_barcode);
		}
#pragma warning restore 0169

		static Delegate? cb_barcodeEventClose;
#pragma warning disable 0169
		static Delegate GetBarcodeEventCloseHandler ()
		{
			if (cb_barcodeEventClose == null)
				cb_barcodeEventClose = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_BarcodeEventClose));
			return cb_barcodeEventClose;
		}

		static void n_BarcodeEventClose (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BarcodeEventClose ();
		}
#pragma warning restore 0169

		static Delegate? cb_barcodeEventExt_arrayBarrayB;
#pragma warning disable 0169
		static Delegate GetBarcodeEventExt_arrayBarrayBHandler ()
		{
			if (cb_barcodeEventExt_arrayBarrayB == null)
				cb_barcodeEventExt_arrayBarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_BarcodeEventExt_arrayBarrayB));
			return cb_barcodeEventExt_arrayBarrayB;
		}

		static void n_BarcodeEventExt_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_barcode, IntPtr native_code_udsi)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? barcode = (byte[]?) JNIEnv.GetArray (native_barcode, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The second array is fetched independently of the first, so a null code_udsi still
			// lets barcode through.
			byte[]? code_udsi = (byte[]?) JNIEnv.GetArray (native_code_udsi, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.BarcodeEventExt (barcode, code_udsi);
			if (barcode != null)
				JNIEnv.CopyArray (barcode, native_barcode);
			if (code_udsi != null)
				JNIEnv.CopyArray (code_udsi, native_code_udsi);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Symbologies in ISO format.<br></br></para>
		/// </summary>
		///<param name="barcode"><para> Symbology ID (SID) + Barcode data</para></param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='barcodeEvent' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("barcodeEvent", "([B)V", "GetBarcodeEvent_arrayBHandler")]
		public unsafe virtual void BarcodeEvent (byte[]? barcode)
		{
			const string __id = "barcodeEvent.([B)V";
			// The Java array is a fresh copy of the managed bytes; a null managed array gives no
			// Java array and nothing is copied back.
			IntPtr native_barcode = JNIEnv.NewArray (barcode);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_barcode);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copying back before deleting the local reference keeps any bytes Java wrote into
				// the array; in the other order they would be lost.
				if (barcode != null) {
					JNIEnv.CopyArray (native_barcode, barcode);
					JNIEnv.DeleteLocalRef (native_barcode);
				}
				// Keeps the managed array reachable until the copy-back is done, even if the
				// caller holds no further reference.
				GC.KeepAlive (barcode);
			}
		}

		/// <summary>
		/// <para>Remote close is performed by remote App.<br></br></para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='barcodeEventClose' and count(parameter)=0]"
		[Register ("barcodeEventClose", "()V", "GetBarcodeEventCloseHandler")]
		public unsafe virtual void BarcodeEventClose ()
		{
			const string __id = "barcodeEventClose.()V";
			// No arguments, so null is passed in place of an argument buffer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// <para>Symbologies are on two optional fields provided as native codes.<br></br></para>
		/// </summary>
		///<param name="barcode"><para> Scanned barcode data</para></param>
		///<param name="code_udsi"><para> UDSI to be used for decoding on remote host</para></param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='barcodeEventExt' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("barcodeEventExt", "([B[B)V", "GetBarcodeEventExt_arrayBarrayBHandler")]
		public unsafe virtual void BarcodeEventExt (byte[]? barcode, byte[]? code_udsi)
		{
			const string __id = "barcodeEventExt.([B[B)V";
			// Each array is marshalled on its own, so either may be null without affecting the
			// other.
			IntPtr native_barcode = JNIEnv.NewArray (barcode);
			IntPtr native_code_udsi = JNIEnv.NewArray (code_udsi);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_barcode);
				__args [1] = new JniArgumentValue (native_code_udsi);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both arrays are copied back and freed separately, and each step is guarded by
				// its own null check.
				if (barcode != null) {
					JNIEnv.CopyArray (native_barcode, barcode);
					JNIEnv.DeleteLocalRef (native_barcode);
				}
				if (code_udsi != null) {
					JNIEnv.CopyArray (native_code_udsi, code_udsi);
					JNIEnv.DeleteLocalRef (native_code_udsi);
				}
				GC.KeepAlive (barcode);
				GC.KeepAlive (code_udsi);
			}
		}

		static Delegate? cb_bcrDisableSymbologies_arrayIIarrayB;
#pragma warning disable 0169
		static Delegate GetBcrDisableSymbologies_arrayIIarrayBHandler ()
		{
			if (cb_bcrDisableSymbologies_arrayIIarrayB == null)
				cb_bcrDisableSymbologies_arrayIIarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIL_Z (n_BcrDisableSymbologies_arrayIIarrayB));
			return cb_bcrDisableSymbologies_arrayIIarrayB;
		}

		/// <summary>
		/// symbologyCount arrives on its own and is never compared with the array length here; the
		/// override receives both as given.
		/// </summary>
		static bool n_BcrDisableSymbologies_arrayIIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_symbologies, int symbologyCount, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? symbologies = (int[]?) JNIEnv.GetArray (native_symbologies, JniHandleOwnership.DoNotTransfer, typeof (int));
			// Copies of Java arrays; the override works on these and the copy-back below returns
			// its changes.
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrDisableSymbologies (symbologies, symbologyCount, result);
			if (symbologies != null)
				JNIEnv.CopyArray (symbologies, native_symbologies);
			// The result buffer is the output: the override fills the managed copy, and only this
			// copy-back makes the data visible to Java.
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate? cb_bcrEnableSymbologies_arrayIIarrayB;
#pragma warning disable 0169
		static Delegate GetBcrEnableSymbologies_arrayIIarrayBHandler ()
		{
			if (cb_bcrEnableSymbologies_arrayIIarrayB == null)
				cb_bcrEnableSymbologies_arrayIIarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIL_Z (n_BcrEnableSymbologies_arrayIIarrayB));
			return cb_bcrEnableSymbologies_arrayIIarrayB;
		}

		static bool n_BcrEnableSymbologies_arrayIIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_symbologies, int symbologyCount, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? symbologies = (int[]?) JNIEnv.GetArray (native_symbologies, JniHandleOwnership.DoNotTransfer, typeof (int));
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrEnableSymbologies (symbologies, symbologyCount, result);
			if (symbologies != null)
				JNIEnv.CopyArray (symbologies, native_symbologies);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Disables the specified list of symbologies<br></br></para>
		/// </summary>
		/// <returns>
		/// <para><c> true </c> if the operation completed successfully, <c> false </c> otherwise</para>
		/// </returns>
		///<param name="symbologies">Array of symbology ids to disable</param>
		///<param name="symbologyCount">Amount of ids in the "symbologies" array</param>
		///<param name="result">If completed successfully, contains the result data of a command</param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrDisableSymbologies' and count(parameter)=3 and parameter[1][@type='int[]'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[Register ("bcrDisableSymbologies", "([II[B)Z", "GetBcrDisableSymbologies_arrayIIarrayBHandler")]
		public virtual unsafe bool BcrDisableSymbologies (int[]? symbologies, int symbologyCount, byte[]? result)
		{
			const string __id = "bcrDisableSymbologies.([II[B)Z";
			// The caller owns both buffers, and Java can only write within the length they were
			// given, so result must be large enough beforehand; it is never grown here.
			IntPtr native_symbologies = JNIEnv.NewArray (symbologies);
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_symbologies);
				// Passed separately from the array, so a count that disagrees with
				// symbologies.Length reaches Java unchanged.
				__args [1] = new JniArgumentValue (symbologyCount);
				__args [2] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copying symbologies back lets any change Java makes to the id list reach the
				// caller, while result carries the reply data.
				if (symbologies != null) {
					JNIEnv.CopyArray (native_symbologies, symbologies);
					JNIEnv.DeleteLocalRef (native_symbologies);
				}
				// Without this copy-back the caller's result buffer would keep its old contents
				// even when the call returns true.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (symbologies);
				GC.KeepAlive (result);
			}
		}

		/// <summary>
		/// <para>Enables the specified list of symbologies<br></br></para>
		/// </summary>
		/// <returns>
		/// <para><c> true </c> if the operation completed successfully, <c> false </c> otherwise</para>
		/// </returns>
		///<param name="symbologies">Array of symbology ids to enable</param>
		///<param name="symbologyCount">Amount of ids in the "symbologies" array</param>
		///<param name="result">If completed successfully, contains the result data of a command</param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrEnableSymbologies' and count(parameter)=3 and parameter[1][@type='int[]'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[Register ("bcrEnableSymbologies", "([II[B)Z", "GetBcrEnableSymbologies_arrayIIarrayBHandler")]
		public virtual unsafe bool BcrEnableSymbologies (int[]? symbologies, int symbologyCount, byte[]? result)
		{
			const string __id = "bcrEnableSymbologies.([II[B)Z";
			IntPtr native_symbologies = JNIEnv.NewArray (symbologies);
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_symbologies);
				__args [1] = new JniArgumentValue (symbologyCount);
				__args [2] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (symbologies != null) {
					JNIEnv.CopyArray (native_symbologies, symbologies);
					JNIEnv.DeleteLocalRef (native_symbologies);
				}
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (symbologies);
				GC.KeepAlive (result);
			}
		}

		static Delegate? cb_bcrEnableTrigger_IarrayB;
#pragma warning disable 0169
		static Delegate GetBcrEnableTrigger_IarrayBHandler ()
		{
			if (cb_bcrEnableTrigger_IarrayB == null)
				cb_bcrEnableTrigger_IarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_BcrEnableTrigger_IarrayB));
			return cb_bcrEnableTrigger_IarrayB;
		}

		/// <summary>
		/// isEnable is an int, not a bool, and reaches the override unchanged; any value other than
		/// zero is passed on exactly as given.
		/// </summary>
		static bool n_BcrEnableTrigger_IarrayB (IntPtr jnienv, IntPtr native__this, int isEnable, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrEnableTrigger (isEnable, result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Enables/disables the trigger. The trigger may be disabled after a period of time or when the command has completed successfully. Once disabled, the trigger can only be re-enabled by another call to this command.<br></br></para>
		/// </summary>
		/// <returns>
		/// <para><c> true </c> if the operation completed successfully, <c> false </c> otherwise</para>
		/// </returns>
		///<param name="isEnable">Whether to enable or disable the trigger</param>
		///<param name="result">If completed successfully, contains the result data of a command</param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrEnableTrigger' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bcrEnableTrigger", "(I[B)Z", "GetBcrEnableTrigger_IarrayBHandler")]
		public virtual unsafe bool BcrEnableTrigger (int isEnable, byte[]? result)
		{
			const string __id = "bcrEnableTrigger.(I[B)Z";
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Sent as an int to match the "(I[B)Z" signature; the meaning of values other than
				// 0 and 1 is set by the Java side.
				__args [0] = new JniArgumentValue (isEnable);
				__args [1] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

		static Delegate? cb_bcrGetFirmwareVersion_arrayB;
#pragma warning disable 0169
		static Delegate GetBcrGetFirmwareVersion_arrayBHandler ()
		{
			if (cb_bcrGetFirmwareVersion_arrayB == null)
				cb_bcrGetFirmwareVersion_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_BcrGetFirmwareVersion_arrayB));
			return cb_bcrGetFirmwareVersion_arrayB;
		}

		static bool n_BcrGetFirmwareVersion_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_version)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The version buffer is allocated by the Java caller, so its length bounds how much
			// identifier the override can return.
			byte[]? version = (byte[]?) JNIEnv.GetArray (native_version, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrGetFirmwareVersion (version);
			if (version != null)
				JNIEnv.CopyArray (version, native_version);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Retrieves the firmware version of the attached reader device<br></br></para>
		/// </summary>
		/// <returns>
		/// <para><c> true </c> if the operation completed successfully, <c> false </c> otherwise</para>
		/// </returns>
		///<param name="version">The byte array for the returned identifier</param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrGetFirmwareVersion' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bcrGetFirmwareVersion", "([B)Z", "GetBcrGetFirmwareVersion_arrayBHandler")]
		public virtual unsafe bool BcrGetFirmwareVersion (byte[]? version)
		{
			const string __id = "bcrGetFirmwareVersion.([B)Z";
			// version is an output buffer: the caller must pass a pre-sized array and read the
			// identifier from it after the call returns true.
			IntPtr native_version = JNIEnv.NewArray (version);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_version);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (version != null) {
					// The bytes Java wrote are copied into the caller's array here; a null version
					// means no identifier is returned.
					JNIEnv.CopyArray (native_version, version);
					JNIEnv.DeleteLocalRef (native_version);
				}
				// Keeps version alive until the copy-back has finished reading into it.
				GC.KeepAlive (version);
			}
		}

	}
}
