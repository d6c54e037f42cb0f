/*
 * Keeps the tablet's device and dispatch settings in one private Android shared-preferences file,
 * so they can be read again at startup. Above API 23 the constructor first moves any existing file
 * into device-protected storage and then uses that storage, so settings can be read before the
 * user unlocks the device. The file is opened once, with one editor shared by all setters. Each
 * getter reads straight from the preferences with a default, and each setter puts its value and
 * commits at once, so the value is on disk when the setter returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using Java.IO;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidPrebootStore : IPrebootStore
    {
        private ISharedPreferences mSharedPrefs;
        /// <summary>
        /// A single editor is reused by every setter; each setter puts one key and commits it, so
        /// no change waits for a later commit.
        /// </summary>
        private ISharedPreferencesEditor mPrefsEditor;
        private Context mContext;

        private const string DEVICE_PREFERENCES_NAME = "DriverAppDeviceStorage";

        private const string AUTO_RESTART_KEY = "Auto_Restart";

        private const string ASSET_ID_KEY = "Asset_Id";

        private const string VEHICLE_ID_KEY = "Vehicle_Id";

        private const string USE_MICROSOFT_APP_CENTER_KEY = "User_Microsoft_App_Center";

        private const string DISPATCH_SERVER_URI_KEY = "DispatchServer_Uri";

        private const string DISPATCH_SERVER_PORT_KEY = "DispatchServer_Port";

        private const string MULTI_LAT_LON_X_KEY = "MultLatLon_X";

        private const string MULTI_LAT_LON_Y_KEY = "MultLatLon_Y";

        private const string REF_LAT_LON_X_KEY = "RefLatLon_X";

        private const string REF_LAT_LON_Y_KEY = "RefLatLon_Y";

        private const string STD_REPORT_FREQ_SEC_KEY = "StandardReportFrequency_seconds";

        private const string ALARM_RETRY_INTERVAL_SEC_KEY = "AlarmRetryInterval_seconds";

        private const string ALARM_STATUS_REPORT_INTERVAL_SEC_KEY = "AlarmStatusReportInterval_seconds";

        private const string PREBOOT_DEVICES_KEY = "PrebootDevices";

        private const string BYPASS_SOFTWARE_INSTALL_PERMISSION_KEY = "BypassSoftwareInstallPermission";

        private const string DisableBatteryOptimization_KEY = "DisableBatteryOptimization";

        private const string EXCLUDED_PERMISSIONS_KEY = "ExcludedPermissions";

        private const string DEVICE_ID_KEY = "DeviceId";

        public MvxDroidPrebootStore()
        {
            // Starts with the application context; above API 23 it is replaced by the
            // device-protected context below.
            mContext = Android.App.Application.Context;
            // https://stackoverflow.com/questions/51498411/shared-preferences-backup-agent-is-not-calling-com-google-android-gms-backup-dat
            if ((int)Android.OS.Build.VERSION.SdkInt > 23)
            {
                // Device-protected storage is readable before the first unlock after boot, unlike
                // the default credential-protected storage.
                Context deviceProtectedContext = mContext.CreateDeviceProtectedStorageContext();
                deviceProtectedContext.MoveSharedPreferencesFrom(mContext, DEVICE_PREFERENCES_NAME);
                
                // A warning is logged only when this move reports failure. The context is switched
                // either way, so after a failed move, values left in the old file are no longer
                // read.
                if (!deviceProtectedContext.MoveSharedPreferencesFrom(mContext, DEVICE_PREFERENCES_NAME))
                {
                    Log.Warn("DriverAppBootReceiver", "Failed to migrate shared preferences.");
                }
                mContext = deviceProtectedContext;
            }
            
#pragma warning disable 612
            // Warning 612 (use of an obsolete member) is suppressed around this call only.
            mSharedPrefs = mContext.GetSharedPreferences(DEVICE_PREFERENCES_NAME, FileCreationMode.Private);
#pragma warning restore 612
            mPrefsEditor = mSharedPrefs.Edit();
        }

        public bool IsAutoStartDefined
        {
            get
            {
                // True once AutoRestart has been assigned, because its setter always stores "TRUE"
                // or "FALSE", neither of them blank. This lets callers tell "never set" apart from
                // "set to false".
                return !string.IsNullOrWhiteSpace(mSharedPrefs.GetString(AUTO_RESTART_KEY, ""));
            }
        }
        public bool AutoRestart
        {
            get
            {
                string str = mSharedPrefs.GetString(AUTO_RESTART_KEY, "");
                // Case-insensitive: "true" or "True" gives true; a missing key ("") or "FALSE"
                // gives false.
                return !string.IsNullOrWhiteSpace(str) && str.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            }
            set
            {
                mPrefsEditor.PutString(AUTO_RESTART_KEY, value? "TRUE" : "FALSE");
                mPrefsEditor.Commit();
            }
        }
        public bool BypassSoftwareInstallPermission
        {
            get
            {
                string str = mSharedPrefs.GetString(BYPASS_SOFTWARE_INSTALL_PERMISSION_KEY, "");
                return !string.IsNullOrWhiteSpace(str) && str.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            }
            set
            {
                mPrefsEditor.PutString(BYPASS_SOFTWARE_INSTALL_PERMISSION_KEY, value ? "TRUE" : "FALSE");
                mPrefsEditor.Commit();
            }
        }
        public bool DisableBatteryOptimization
        {
            get
            {
                string str = mSharedPrefs.GetString(DisableBatteryOptimization_KEY, "");
                // Gives the same results as the other boolean getters without a blank check,
                // because comparing on the literal also handles an empty string.
                return "TRUE".Equals(str, StringComparison.OrdinalIgnoreCase);
            }
            set
            {
                mPrefsEditor.PutString(DisableBatteryOptimization_KEY, value ? "TRUE" : "FALSE");
                mPrefsEditor.Commit();
            }
        }
        public ConcurrentBag<string> ExcludedPermissions
        {
            get
            {
                // Returns a new bag copied from the stored set, or an empty bag when the key is
                // missing. Changes to the returned bag are saved only when it is assigned back.
                return new ConcurrentBag<string>(mSharedPrefs.GetStringSet(EXCLUDED_PERMISSIONS_KEY, new HashSet<string>()));
            }
            set
            {
                // Stored as a string set, so duplicate entries in the bag become one entry.
                mPrefsEditor.PutStringSet(EXCLUDED_PERMISSIONS_KEY, value.ToArray());

                mPrefsEditor.Commit();
            }
        }
        public string DispatchServerUri
        {
            get
            {
                return mSharedPrefs.GetString(DISPATCH_SERVER_URI_KEY, "");
            }
            set
            {
                mPrefsEditor.PutString(DISPATCH_SERVER_URI_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public ushort DispatchServerPort
        {
            get
            {
                // Falls back to port 3000 when nothing has been stored. The value is kept as an
                // int and narrowed back to ushort.
                return (ushort)mSharedPrefs.GetInt(DISPATCH_SERVER_PORT_KEY, 3000);
            }
            set
            {
                mPrefsEditor.PutInt(DISPATCH_SERVER_PORT_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public uint AssetId
        {
            get
            {
                // A uint is kept in an int slot by an unchecked cast both ways. For example,
                // 4294967295 is stored as -1 and read back as 4294967295.
                return (uint)mSharedPrefs.GetInt(ASSET_ID_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutInt(ASSET_ID_KEY, (int)value);

                mPrefsEditor.Commit();
            }
        }
        public int VehicleId
        {
            get
            {
                return (int)mSharedPrefs.GetInt(VEHICLE_ID_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutInt(VEHICLE_ID_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public int MultLatLonX
        {
            get
            {
                return (int)mSharedPrefs.GetInt(MULTI_LAT_LON_X_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutInt(MULTI_LAT_LON_X_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public int MultLatLonY
        {
            get
            {
                return (int)mSharedPrefs.GetInt(MULTI_LAT_LON_Y_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutInt(MULTI_LAT_LON_Y_KEY, value);

                mPrefsEditor.Commit();
            }
        }

        public float RefLatLonX
        {
            get
            {
                // Falls back to 0 when unset; the same holds for RefLatLonY.
                return (float)mSharedPrefs.GetFloat(REF_LAT_LON_X_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutFloat(REF_LAT_LON_X_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public float RefLatLonY
        {
            get
            {
                return (float)mSharedPrefs.GetFloat(REF_LAT_LON_Y_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutFloat(REF_LAT_LON_Y_KEY, value);

                mPrefsEditor.Commit();
            }
        }

        public int StandardReportFrequency_seconds
        {
            get 
            {
                // Reads the value once for a debug log, then reads it again to return it.
                int result = mSharedPrefs.GetInt(STD_REPORT_FREQ_SEC_KEY, 0);
                Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "in android-prebootstore StandardReportFrequency_seconds : " + result.ToString());
                return mSharedPrefs.GetInt(STD_REPORT_FREQ_SEC_KEY, 0);
            }            
            set 
            {
                Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "in android-prebootstore SETTING StandardReportFrequency_seconds : " + value.ToString());

                mPrefsEditor.PutInt(STD_REPORT_FREQ_SEC_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public int AlarmRetryInterval_seconds
        {
            get
            {
                return mSharedPrefs.GetInt(ALARM_RETRY_INTERVAL_SEC_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutInt(ALARM_RETRY_INTERVAL_SEC_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public int AlarmStatusReportInterval_seconds
        {
            get
            {
                return mSharedPrefs.GetInt(ALARM_STATUS_REPORT_INTERVAL_SEC_KEY, 0);
            }
            set
            {
                mPrefsEditor.PutInt(ALARM_STATUS_REPORT_INTERVAL_SEC_KEY, value);

                mPrefsEditor.Commit();
            }
        }
        public ConcurrentBag<PreBootDeviceDetails> Devices
        {
            get {
                // Builds a new bag on each get by deserializing every stored string. Changing the
                // result does not touch storage until it is assigned back.
                ConcurrentBag<PreBootDeviceDetails> preBootDevicesList = new ConcurrentBag<PreBootDeviceDetails>();
                Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "a");
                
                
                // Returns an empty set when nothing has been stored. The order of the set is not
                // defined, so the bag order carries no meaning.
                var strList = mSharedPrefs.GetStringSet(PREBOOT_DEVICES_KEY, new HashSet<string>());
                Log.Warn("DriverAppBootReceiver", "b: " + strList.Count);

                foreach (string str in strList)
                {
                    Log.Warn("DriverAppBootReceiver", "v: " + str);
                    
                    PreBootDeviceDetails pdd = PreBootDeviceDetails.Deserialize(str);
                    preBootDevicesList.Add(pdd);
                }

                Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "b: " + preBootDevicesList.Count);
                return preBootDevicesList;

            }
            set
            {
                // Devices are collected into a set, so two devices that serialize to the same
                // string are stored as one entry.
                var strList = new HashSet<string>();
                foreach (PreBootDeviceDetails pdd in value)
                {
                    string str = PreBootDeviceDetails.Serialize(pdd);
                    strList.Add(str);
                    Log.WriteLine(LogPriority.Debug, "DriverAppBootReceiver", "writing " + pdd.DeviceType);
                }
                   
                // Replaces the whole stored device set, so devices not in the assigned bag are
                // removed.
                mPrefsEditor.PutStringSet(PREBOOT_DEVICES_KEY, strList);
                mPrefsEditor.Commit();
            }

       }
        
        public string DeviceID
        {
            get
            {
                // Returns an empty string when no device ID has been stored.
                return mSharedPrefs.GetString(DEVICE_ID_KEY, "");
            }
            set
            {
                mPrefsEditor.PutString(DEVICE_ID_KEY, value);

                mPrefsEditor.Commit();
            }
        }
    }
}
