using System;
using Android.Runtime;

namespace Com.Sybeno.Pclservice
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']"
	[Register ("com/sybeno/pclservice/IPclService", "", "Com.Sybeno.Pclservice.IPclServiceInvoker")]
	public interface IPclService : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='addDynamicBridge' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("addDynamicBridge", "(II)I", "GetAddDynamicBridge_IIHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		int AddDynamicBridge (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='addDynamicBridgeLocal' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("addDynamicBridgeLocal", "(II)I", "GetAddDynamicBridgeLocal_IIHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		int AddDynamicBridgeLocal (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrDisableSymbologies' and count(parameter)=3 and parameter[1][@type='int[]'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[Register ("bcrDisableSymbologies", "([II[B)Z", "GetBcrDisableSymbologies_arrayIIarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrDisableSymbologies (int[] p0, int p1, byte[] p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrEnableSymbologies' and count(parameter)=3 and parameter[1][@type='int[]'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[Register ("bcrEnableSymbologies", "([II[B)Z", "GetBcrEnableSymbologies_arrayIIarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrEnableSymbologies (int[] p0, int p1, byte[] p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrEnableTrigger' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bcrEnableTrigger", "(I[B)Z", "GetBcrEnableTrigger_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrEnableTrigger (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrGetFirmwareVersion' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bcrGetFirmwareVersion", "([B)Z", "GetBcrGetFirmwareVersion_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrGetFirmwareVersion (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrGetSettingsVersion' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bcrGetSettingsVersion", "([B)Z", "GetBcrGetSettingsVersion_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrGetSettingsVersion (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSetBeep' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[Register ("bcrSetBeep", "(II[B)Z", "GetBcrSetBeep_IIarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSetBeep (int p0, int p1, byte[] p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSetGoodScanBeep' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bcrSetGoodScanBeep", "(I[B)Z", "GetBcrSetGoodScanBeep_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSetGoodScanBeep (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSetImagerMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bcrSetImagerMode", "(I[B)Z", "GetBcrSetImagerMode_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSetImagerMode (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSetLightingMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bcrSetLightingMode", "(I[B)Z", "GetBcrSetLightingMode_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSetLightingMode (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSetNonVolatileMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bcrSetNonVolatileMode", "(I[B)Z", "GetBcrSetNonVolatileMode_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSetNonVolatileMode (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSetReaderMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bcrSetReaderMode", "(I[B)Z", "GetBcrSetReaderMode_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSetReaderMode (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSetSettingsVersion' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("bcrSetSettingsVersion", "([B[B)Z", "GetBcrSetSettingsVersion_arrayBarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSetSettingsVersion (byte[] p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSoftReset' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bcrSoftReset", "([B)Z", "GetBcrSoftReset_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrSoftReset (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrStartScan' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bcrStartScan", "([B)Z", "GetBcrStartScan_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrStartScan (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrStopScan' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bcrStopScan", "([B)Z", "GetBcrStopScan_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool BcrStopScan (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='bcrSymbologyToText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("bcrSymbologyToText", "(I)Ljava/lang/String;", "GetBcrSymbologyToText_IHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		string? BcrSymbologyToText (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='closeBarcode' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("closeBarcode", "([B)Z", "GetCloseBarcode_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool CloseBarcode (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='closePrinter' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("closePrinter", "([B)Z", "GetClosePrinter_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool ClosePrinter (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='connectPcl' and count(parameter)=0]"
		[Register ("connectPcl", "()Z", "GetConnectPclHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool ConnectPcl ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='disconnectPcl' and count(parameter)=0]"
		[Register ("disconnectPcl", "()Z", "GetDisconnectPclHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool DisconnectPcl ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='doTmsCancel' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("doTmsCancel", "([B)Z", "GetDoTmsCancel_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool DoTmsCancel (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='doTmsInstall' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("doTmsInstall", "([B)Z", "GetDoTmsInstall_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool DoTmsInstall (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='doTransaction' and count(parameter)=2 and parameter[1][@type='com.sybeno.pclservice.TransactionIn'] and parameter[2][@type='com.sybeno.pclservice.TransactionOut']]"
		[Register ("doTransaction", "(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;)Z", "GetDoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_Handler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool DoTransaction (global::Com.Sybeno.Pclservice.TransactionIn p0, global::Com.Sybeno.Pclservice.TransactionOut p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='doTransactionEx' and count(parameter)=7 and parameter[1][@type='com.sybeno.pclservice.TransactionIn'] and parameter[2][@type='com.sybeno.pclservice.TransactionOut'] and parameter[3][@type='int'] and parameter[4][@type='byte[]'] and parameter[5][@type='long'] and parameter[6][@type='byte[]'] and parameter[7][@type='long[]']]"
		[Register ("doTransactionEx", "(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;I[BJ[B[J)Z", "GetDoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool DoTransactionEx (global::Com.Sybeno.Pclservice.TransactionIn p0, global::Com.Sybeno.Pclservice.TransactionOut p1, int p2, byte[] p3, long p4, byte[] p5, long[] p6);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='doUpdate' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("doUpdate", "([B)Z", "GetDoUpdate_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool DoUpdate (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='doUpdate' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='byte[]']]"
		[Register ("doUpdate", "(J[B)Z", "GetDoUpdate_JarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool DoUpdate (long p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='enableDebugLog' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableDebugLog", "(Z)V", "GetEnableDebugLog_ZHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		void EnableDebugLog (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='flushMessages' and count(parameter)=0]"
		[Register ("flushMessages", "()Z", "GetFlushMessagesHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool FlushMessages ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getAddonVersion' and count(parameter)=0]"
		string AddonVersion {
			// The Register attribute sits on the getter, not on the property, because the Java
			// side exposes a zero-argument method named getAddonVersion rather than a field. The
			// JNI signature "()Ljava/lang/String;" must match that Java method exactly, or the
			// runtime will not find it. The third argument names the static handler on
			// IPclServiceInvoker and the assembly SybenowrapperBinding that supplies the
			// managed-to-Java dispatch. Renaming the property is allowed, since only the attribute
			// strings bind it to Java, but editing those strings breaks the lookup.
			[Register ("getAddonVersion", "()Ljava/lang/String;", "GetGetAddonVersionHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getBatteryLevel' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("getBatteryLevel", "([I)Z", "GetGetBatteryLevel_arrayIHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetBatteryLevel (int[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getFullSerialNumber' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getFullSerialNumber", "([B)Z", "GetGetFullSerialNumber_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetFullSerialNumber (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getLastInfo' and count(parameter)=2 and parameter[1][@type='com.sybeno.pclservice.API_ID'] and parameter[2][@type='byte[]']]"
		[Register ("getLastInfo", "(Lcom/sybeno/pclservice/API_ID;[B)Z", "GetGetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetLastInfo (global::Com.Sybeno.Pclservice.API_ID p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getPrinterStatus' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getPrinterStatus", "([B)Z", "GetGetPrinterStatus_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetPrinterStatus (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getSPMCIVersion' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getSPMCIVersion", "([B)Z", "GetGetSPMCIVersion_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetSPMCIVersion (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getTerminalComponents' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTerminalComponents", "(Ljava/lang/String;)Z", "GetGetTerminalComponents_Ljava_lang_String_Handler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetTerminalComponents (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getTerminalInfo' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("getTerminalInfo", "([B[B)Z", "GetGetTerminalInfo_arrayBarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetTerminalInfo (byte[] p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getTerminalTime' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getTerminalTime", "([B)Z", "GetGetTerminalTime_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetTerminalTime (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='getTerminalTimeZone' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getTerminalTimeZone", "([B)Z", "GetGetTerminalTimeZone_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool GetTerminalTimeZone (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='inputSimul' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("inputSimul", "([B)Z", "GetInputSimul_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool InputSimul (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='isDebugLogEnabled' and count(parameter)=0]"
		bool IsDebugLogEnabled {
			// This getter is bound to the Java method isDebugLogEnabled with signature "()Z",
			// which returns a JNI boolean, so a call always yields true or false. It reads the
			// state that EnableDebugLog(bool) sets, and it goes through the same
			// IPclServiceInvoker dispatch. The attribute belongs on the accessor because only the
			// accessor maps to a Java method. Moving it to the property, or changing the "()Z"
			// descriptor, stops the call from reaching the Java implementation.
			[Register ("isDebugLogEnabled", "()Z", "GetIsDebugLogEnabledHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='isPrinterBatteryLow' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("isPrinterBatteryLow", "([B)Z", "GetIsPrinterBatteryLow_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool IsPrinterBatteryLow (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='isPrinterConnected' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("isPrinterConnected", "([B)Z", "GetIsPrinterConnected_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool IsPrinterConnected (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='isSslCertificateKo' and count(parameter)=0]"
		bool IsSslCertificateKo {
			// This getter is bound to the Java method isSslCertificateKo with signature "()Z", so
			// it returns a plain boolean and takes no terminal buffer, unlike most members of this
			// interface that fill a byte[] argument. As with the other two properties, the Java
			// name, the JNI descriptor and the handler name in the Register attribute must stay in
			// step with the Java interface and with IPclServiceInvoker. Changing any one of them
			// makes the lookup fail when the member is called.
			[Register ("isSslCertificateKo", "()Z", "GetIsSslCertificateKoHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='launchM2OSShortcut' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("launchM2OSShortcut", "([B)Z", "GetLaunchM2OSShortcut_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool LaunchM2OSShortcut (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='openBarcode' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("openBarcode", "([B)Z", "GetOpenBarcode_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool OpenBarcode (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='openBarcodeWithInactivityTo' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("openBarcodeWithInactivityTo", "(I[B)Z", "GetOpenBarcodeWithInactivityTo_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool OpenBarcodeWithInactivityTo (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='openCashDrawer' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("openCashDrawer", "([B)Z", "GetOpenCashDrawer_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool OpenCashDrawer (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='openPrinter' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("openPrinter", "([B)Z", "GetOpenPrinter_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool OpenPrinter (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='powerOffTerminal' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("powerOffTerminal", "(I)Z", "GetPowerOffTerminal_IHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool PowerOffTerminal (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='printBitmap' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[Register ("printBitmap", "([BI[B)Z", "GetPrintBitmap_arrayBIarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool PrintBitmap (byte[] p0, int p1, byte[] p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='printBitmapObject' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='byte[]']]"
		[Register ("printBitmapObject", "(Landroid/graphics/Bitmap;[B)Z", "GetPrintBitmapObject_Landroid_graphics_Bitmap_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool PrintBitmapObject (global::Android.Graphics.Bitmap p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='printLogo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("printLogo", "(Ljava/lang/String;[B)Z", "GetPrintLogo_Ljava_lang_String_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool PrintLogo (string? p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='printText' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("printText", "(Ljava/lang/String;[B)Z", "GetPrintText_Ljava_lang_String_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool PrintText (string? p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='receiveMessage' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int[]']]"
		[Register ("receiveMessage", "([B[I)Z", "GetReceiveMessage_arrayBarrayIHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool ReceiveMessage (byte[] p0, int[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='registerCallback' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.IPclServiceCallback']]"
		[Register ("registerCallback", "(Lcom/sybeno/pclservice/IPclServiceCallback;)V", "GetRegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		void RegisterCallback (global::Com.Sybeno.Pclservice.IPclServiceCallback p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='resetTerminal' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("resetTerminal", "(I)Z", "GetResetTerminal_IHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool ResetTerminal (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='sendMessage' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int[]']]"
		[Register ("sendMessage", "([B[I)Z", "GetSendMessage_arrayBarrayIHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool SendMessage (byte[] p0, int[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='serverStatus' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("serverStatus", "([B)Z", "GetServerStatus_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool ServerStatus (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='setBacklightLock' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("setBacklightLock", "(I[B)Z", "GetSetBacklightLock_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool SetBacklightLock (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='setPrinterFont' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("setPrinterFont", "(I[B)Z", "GetSetPrinterFont_IarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool SetPrinterFont (int p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='setSignatureCaptureResult' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSignatureCaptureResult", "(I)V", "GetSetSignatureCaptureResult_IHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		void SetSignatureCaptureResult (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='setTerminalTime' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTerminalTime", "([B)Z", "GetSetTerminalTime_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool SetTerminalTime (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='setTerminalTimeZone' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTerminalTimeZone", "([B)Z", "GetSetTerminalTimeZone_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool SetTerminalTimeZone (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='stopPcl' and count(parameter)=0]"
		[Register ("stopPcl", "()I", "GetStopPclHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		int StopPcl ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='storeLogo' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='int'] and parameter[5][@type='byte[]']]"
		[Register ("storeLogo", "(Ljava/lang/String;I[BI[B)Z", "GetStoreLogo_Ljava_lang_String_IarrayBIarrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool StoreLogo (string? p0, int p1, byte[] p2, int p3, byte[] p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='submitSignatureWithImage' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("submitSignatureWithImage", "(Landroid/graphics/Bitmap;)V", "GetSubmitSignatureWithImage_Landroid_graphics_Bitmap_Handler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		void SubmitSignatureWithImage (global::Android.Graphics.Bitmap p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='tmsReadParam' and count(parameter)=2 and parameter[1][@type='com.sybeno.pclservice.TmsParam'] and parameter[2][@type='byte[]']]"
		[Register ("tmsReadParam", "(Lcom/sybeno/pclservice/TmsParam;[B)Z", "GetTmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool TmsReadParam (global::Com.Sybeno.Pclservice.TmsParam p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='tmsReadParam' and count(parameter)=6 and parameter[1][@type='java.lang.String[]'] and parameter[2][@type='java.lang.String[]'] and parameter[3][@type='java.lang.String[]'] and parameter[4][@type='java.lang.String[]'] and parameter[5][@type='java.lang.String[]'] and parameter[6][@type='byte[]']]"
		[Register ("tmsReadParam", "([Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[B)Z", "GetTmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool TmsReadParam (string[]? p0, string[]? p1, string[]? p2, string[]? p3, string[]? p4, byte[] p5);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='tmsWriteParam' and count(parameter)=2 and parameter[1][@type='com.sybeno.pclservice.TmsParam'] and parameter[2][@type='byte[]']]"
		[Register ("tmsWriteParam", "(Lcom/sybeno/pclservice/TmsParam;[B)Z", "GetTmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool TmsWriteParam (global::Com.Sybeno.Pclservice.TmsParam p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='tmsWriteParam' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='byte[]']]"
		[Register ("tmsWriteParam", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[B)Z", "GetTmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayBHandler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		bool TmsWriteParam (string? p0, string? p1, string? p2, string? p3, byte[] p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='IPclService']/method[@name='unregisterCallback' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.IPclServiceCallback']]"
		[Register ("unregisterCallback", "(Lcom/sybeno/pclservice/IPclServiceCallback;)V", "GetUnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler:Com.Sybeno.Pclservice.IPclServiceInvoker, SybenowrapperBinding")]
		void UnregisterCallback (global::Com.Sybeno.Pclservice.IPclServiceCallback p0);
	}
}
