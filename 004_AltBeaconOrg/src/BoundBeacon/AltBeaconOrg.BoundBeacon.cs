namespace AltBeaconOrg.BoundBeacon {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@abstract='true'][@name='BeaconData']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconData", "", "AltBeaconOrg.BoundBeacon.IBeaconDataInvoker")]
	public interface IBeaconData : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_String_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
		string? Get (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='isDirty' and count(parameter)=0]"
		bool IsDirty {
			// Java exposes this flag as a separate isDirty() method with the JNI signature "()Z",
			// a primitive boolean, so the getter carries its own Register attribute rather than
			// the property. The name and signature strings must match the Java method exactly,
			// because the runtime looks the method up by them. A mismatch compiles fine but fails
			// when the method is first resolved.
			[global::Android.Runtime.Register ("isDirty", "()Z", "GetIsDirtyHandler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='getLatitude' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='setLatitude' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
		global::Java.Lang.Double? Latitude {
			// The signature "()Ljava/lang/Double;" returns the boxed Java Double, not the
			// primitive "D". That is why the property type is the nullable Java.Lang.Double, and
			// callers must handle null for a beacon with no latitude. Switching to a C# double
			// would need a different signature and would lose the null case.
			[global::Android.Runtime.Register ("getLatitude", "()Ljava/lang/Double;", "GetGetLatitudeHandler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
			get;
			// The setter registers as its own Java method, because Java has no properties and
			// getLatitude/setLatitude are two unrelated methods joined here into one C# property.
			// Its signature takes the same boxed Double the getter returns, so a null assigned
			// here crosses to Java as null. The handler named after the colon must exist on the
			// invoker type in the AltBeacon.Droid assembly.
			[global::Android.Runtime.Register ("setLatitude", "(Ljava/lang/Double;)V", "GetSetLatitude_Ljava_lang_Double_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='getLongitude' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='setLongitude' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
		global::Java.Lang.Double? Longitude {
			// Mirrors the latitude getter: the boxed Double return keeps "no value" representable
			// as null. Keep this signature in step with the setter below, since the two Java
			// methods only pair up in C# by sharing one property.
			[global::Android.Runtime.Register ("getLongitude", "()Ljava/lang/Double;", "GetGetLongitudeHandler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
			get;
			// The connector string names the static handler lookup on IBeaconDataInvoker. Renaming
			// either the handler or the invoker type breaks dispatch when Java calls into a C#
			// implementation of this interface. That failure appears only at runtime.
			[global::Android.Runtime.Register ("setLongitude", "(Ljava/lang/Double;)V", "GetSetLongitude_Ljava_lang_Double_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("set", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSet_Ljava_lang_String_Ljava_lang_String_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
		void Set (string? p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='sync' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconDataNotifier']]"
		[global::Android.Runtime.Register ("sync", "(Lorg/altbeacon/beacon/BeaconDataNotifier;)V", "GetSync_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataInvoker, AltBeacon.Droid")]
		void Sync (global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier? p0);

		// This interface has no static or default methods to invoke.
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@abstract='true'][@name='BeaconDataNotifier']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconDataNotifier", "", "AltBeaconOrg.BoundBeacon.IBeaconDataNotifierInvoker")]
	public interface IBeaconDataNotifier : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconDataNotifier']/method[@name='beaconDataUpdate' and count(parameter)=3 and parameter[1][@type='org.altbeacon.beacon.Beacon'] and parameter[2][@type='org.altbeacon.beacon.BeaconData'] and parameter[3][@type='org.altbeacon.beacon.client.DataProviderException']]"
		[global::Android.Runtime.Register ("beaconDataUpdate", "(Lorg/altbeacon/beacon/Beacon;Lorg/altbeacon/beacon/BeaconData;Lorg/altbeacon/beacon/client/DataProviderException;)V", "GetBeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException_Handler:AltBeaconOrg.BoundBeacon.IBeaconDataNotifierInvoker, AltBeacon.Droid")]
		void BeaconDataUpdate (global::AltBeaconOrg.BoundBeacon.Beacon? p0, global::AltBeaconOrg.BoundBeacon.IBeaconData? p1, global::AltBeaconOrg.BoundBeacon.Client.DataProviderException? p2);

		// This interface has no static or default methods to invoke.

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@abstract='true'][@name='InternalBeaconConsumer']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/InternalBeaconConsumer", "", "AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker")]
	public interface IInternalBeaconConsumer : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='bindService' and count(parameter)=3 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.ServiceConnection'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("bindService", "(Landroid/content/Intent;Landroid/content/ServiceConnection;I)Z", "GetBindService_Landroid_content_Intent_Landroid_content_ServiceConnection_IHandler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, AltBeacon.Droid")]
		bool BindService (global::Android.Content.Intent? p0, global::Android.Content.IServiceConnection? p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='getApplicationContext' and count(parameter)=0]"
		global::Android.Content.Context? ApplicationContext {
			// The getApplicationContext Java method maps to a read-only C# property because it
			// takes no arguments and has no matching setter. The return is an Android Context and
			// may be null, as the nullable annotation allows.
			[global::Android.Runtime.Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, AltBeacon.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='onBeaconServiceConnect' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onBeaconServiceConnect", "()V", "GetOnBeaconServiceConnectHandler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, AltBeacon.Droid")]
		void OnBeaconServiceConnect ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='InternalBeaconConsumer']/method[@name='unbindService' and count(parameter)=1 and parameter[1][@type='android.content.ServiceConnection']]"
		[global::Android.Runtime.Register ("unbindService", "(Landroid/content/ServiceConnection;)V", "GetUnbindService_Landroid_content_ServiceConnection_Handler:AltBeaconOrg.BoundBeacon.IInternalBeaconConsumerInvoker, AltBeacon.Droid")]
		void UnbindService (global::Android.Content.IServiceConnection? p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@abstract='true'][@name='MonitorNotifier']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/MonitorNotifier", "", "AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker")]
	public interface IMonitorNotifier : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/field[@name='INSIDE']"
		[global::Android.Runtime.Register ("INSIDE")]
		public const int Inside = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/field[@name='OUTSIDE']"
		[global::Android.Runtime.Register ("OUTSIDE")]
		public const int Outside = 0;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didDetermineStateForRegion' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='org.altbeacon.beacon.Region']]"
		[global::Android.Runtime.Register ("didDetermineStateForRegion", "(ILorg/altbeacon/beacon/Region;)V", "GetDidDetermineStateForRegion_ILorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker, AltBeacon.Droid")]
		void DidDetermineStateForRegion (int state, global::AltBeaconOrg.BoundBeacon.Region? region);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didEnterRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[global::Android.Runtime.Register ("didEnterRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidEnterRegion_Lorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker, AltBeacon.Droid")]
		void DidEnterRegion (global::AltBeaconOrg.BoundBeacon.Region? region);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='MonitorNotifier']/method[@name='didExitRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[global::Android.Runtime.Register ("didExitRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidExitRegion_Lorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IMonitorNotifierInvoker, AltBeacon.Droid")]
		void DidExitRegion (global::AltBeaconOrg.BoundBeacon.Region? region);

		// This interface has no static or default methods to invoke.
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@abstract='true'][@name='RangeNotifier']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/RangeNotifier", "", "AltBeaconOrg.BoundBeacon.IRangeNotifierInvoker")]
	public interface IRangeNotifier : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='RangeNotifier']/method[@name='didRangeBeaconsInRegion' and count(parameter)=2 and parameter[1][@type='java.util.Collection&lt;org.altbeacon.beacon.Beacon&gt;'] and parameter[2][@type='org.altbeacon.beacon.Region']]"
		[global::Android.Runtime.Register ("didRangeBeaconsInRegion", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", "GetDidRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_Handler:AltBeaconOrg.BoundBeacon.IRangeNotifierInvoker, AltBeacon.Droid")]
		void DidRangeBeaconsInRegion (global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Beacon>? beacons, global::AltBeaconOrg.BoundBeacon.Region? region);

		// This interface has no static or default methods to invoke.
	}
}

namespace AltBeaconOrg.BoundBeacon.Client {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.client']/interface[@abstract='true'][@name='BeaconDataFactory']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/client/BeaconDataFactory", "", "AltBeaconOrg.BoundBeacon.Client.IBeaconDataFactoryInvoker")]
	public interface IBeaconDataFactory : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.client']/interface[@name='BeaconDataFactory']/method[@name='requestBeaconData' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.Beacon'] and parameter[2][@type='org.altbeacon.beacon.BeaconDataNotifier']]"
		[global::Android.Runtime.Register ("requestBeaconData", "(Lorg/altbeacon/beacon/Beacon;Lorg/altbeacon/beacon/BeaconDataNotifier;)V", "GetRequestBeaconData_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler:AltBeaconOrg.BoundBeacon.Client.IBeaconDataFactoryInvoker, AltBeacon.Droid")]
		void RequestBeaconData (global::AltBeaconOrg.BoundBeacon.Beacon? p0, global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier? p1);

		// This interface has no static or default methods to invoke.
	}
}

namespace AltBeaconOrg.BoundBeacon.Startup {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.startup']/interface[@abstract='true'][@name='BootstrapNotifier']"
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	[global::Android.Runtime.Register ("org/altbeacon/beacon/startup/BootstrapNotifier", "", "AltBeaconOrg.BoundBeacon.Startup.IBootstrapNotifierInvoker")]
	public interface IBootstrapNotifier : global::AltBeaconOrg.BoundBeacon.IMonitorNotifier {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/interface[@name='BootstrapNotifier']/method[@name='getApplicationContext' and count(parameter)=0]"
		global::Android.Content.Context? ApplicationContext {
			// BootstrapNotifier declares its own getApplicationContext, so this property is
			// registered again with a handler on IBootstrapNotifierInvoker rather than reusing the
			// one on IInternalBeaconConsumer. The two interfaces are unrelated in C#, so each
			// needs its own connector. This interface also inherits IMonitorNotifier, so an
			// implementer must provide the region callbacks as well as this context.
			[global::Android.Runtime.Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler:AltBeaconOrg.BoundBeacon.Startup.IBootstrapNotifierInvoker, AltBeacon.Droid")]
			get;
		}

		// This interface has no static or default methods to invoke.

	}
}

namespace AltBeaconOrg.BoundBeacon.Distance {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.distance']/interface[@abstract='true'][@name='DistanceCalculator']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/distance/DistanceCalculator", "", "AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculatorInvoker")]
	public interface IDistanceCalculator : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/interface[@name='DistanceCalculator']/method[@name='calculateDistance' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("calculateDistance", "(ID)D", "GetCalculateDistance_IDHandler:AltBeaconOrg.BoundBeacon.Distance.IDistanceCalculatorInvoker, AltBeacon.Droid")]
		double CalculateDistance (int txPower, double rssi);

		// This interface has no static or default methods to invoke.
	}
}

namespace AltBeaconOrg.BoundBeacon.Logging {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@abstract='true'][@name='Logger']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/logging/Logger", "", "AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker")]
	public interface ILogger : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='d' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("d", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetD_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void D (string? p0, string? p1, params global::Java.Lang.Object?[]? p2);
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='d' and count(parameter)=4 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("d", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetD_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void D (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='e' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("e", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetE_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void E (string? p0, string? p1, params global::Java.Lang.Object?[]? p2);
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='e' and count(parameter)=4 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("e", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetE_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void E (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='i' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("i", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetI_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void I (string? p0, string? p1, params global::Java.Lang.Object?[]? p2);
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='i' and count(parameter)=4 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("i", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetI_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void I (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='v' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("v", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetV_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void V (string? p0, string? p1, params global::Java.Lang.Object?[]? p2);
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='v' and count(parameter)=4 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("v", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetV_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void V (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='w' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("w", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetW_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void W (string? p0, string? p1, params global::Java.Lang.Object?[]? p2);
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/interface[@name='Logger']/method[@name='w' and count(parameter)=4 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("w", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetW_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:AltBeaconOrg.BoundBeacon.Logging.ILoggerInvoker, AltBeacon.Droid")]
		void W (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3);

		// This interface has no static or default methods to invoke.
	}
}

namespace AltBeaconOrg.BoundBeacon.Service {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@abstract='true'][@name='RssiFilter']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/RssiFilter", "", "AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker")]
	public interface IRssiFilter : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='addMeasurement' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[global::Android.Runtime.Register ("addMeasurement", "(Ljava/lang/Integer;)V", "GetAddMeasurement_Ljava_lang_Integer_Handler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, AltBeacon.Droid")]
		void AddMeasurement (global::Java.Lang.Integer? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='calculateRssi' and count(parameter)=0]"
		[global::Android.Runtime.Register ("calculateRssi", "()D", "GetCalculateRssiHandler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, AltBeacon.Droid")]
		double CalculateRssi ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='getMeasurementCount' and count(parameter)=0]"
		int MeasurementCount {
			// The signature "()I" returns a primitive int, so this count can never be null, unlike
			// the boxed Integer taken by AddMeasurement. The value comes from the Java
			// implementation on each read and is not cached on the C# side.
			[global::Android.Runtime.Register ("getMeasurementCount", "()I", "GetGetMeasurementCountHandler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, AltBeacon.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='noMeasurementsAvailable' and count(parameter)=0]"
		[global::Android.Runtime.Register ("noMeasurementsAvailable", "()Z", "GetNoMeasurementsAvailableHandler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, AltBeacon.Droid")]
		bool NoMeasurementsAvailable ();

		// This interface has no static or default methods to invoke.
	}
}

namespace AltBeaconOrg.BoundBeacon.Service.Scanner {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@abstract='true'][@name='CycledLeScanCallback']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/CycledLeScanCallback", "", "AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallbackInvoker")]
	public interface ICycledLeScanCallback : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']/method[@name='onCycleEnd' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onCycleEnd", "()V", "GetOnCycleEndHandler:AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallbackInvoker, AltBeacon.Droid")]
		void OnCycleEnd ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']/method[@name='onLeScan' and count(parameter)=4 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='long']]"
		[global::Android.Runtime.Register ("onLeScan", "(Landroid/bluetooth/BluetoothDevice;I[BJ)V", "GetOnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJHandler:AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallbackInvoker, AltBeacon.Droid")]
		void OnLeScan (global::Android.Bluetooth.BluetoothDevice? p0, int p1, byte[]? p2, long p3);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@abstract='true'][@name='NonBeaconLeScanCallback']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback", "", "AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallbackInvoker")]
	public interface INonBeaconLeScanCallback : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='NonBeaconLeScanCallback']/method[@name='onNonBeaconLeScan' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[global::Android.Runtime.Register ("onNonBeaconLeScan", "(Landroid/bluetooth/BluetoothDevice;I[B)V", "GetOnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBHandler:AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallbackInvoker, AltBeacon.Droid")]
		void OnNonBeaconLeScan (global::Android.Bluetooth.BluetoothDevice? p0, int p1, byte[]? p2);
	}
}

namespace AltBeaconOrg.BoundBeacon.Simulator {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.simulator']/interface[@abstract='true'][@name='BeaconSimulator']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/simulator/BeaconSimulator", "", "AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulatorInvoker")]
	public interface IBeaconSimulator : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.simulator']/interface[@name='BeaconSimulator']/method[@name='getBeacons' and count(parameter)=0]"
		global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Beacon>? Beacons {
			// Java generics are erased, so the JNI signature only says java.util.List. The typed
			// IList<Beacon> view is a binding-level promise that the elements are Beacon objects.
			// The getter may return null, and a list with no entries is a separate case that
			// callers must handle on their own.
			[global::Android.Runtime.Register ("getBeacons", "()Ljava/util/List;", "GetGetBeaconsHandler:AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulatorInvoker, AltBeacon.Droid")]
			get;
		}

		// This interface has no static or default methods to invoke.
	}
}
