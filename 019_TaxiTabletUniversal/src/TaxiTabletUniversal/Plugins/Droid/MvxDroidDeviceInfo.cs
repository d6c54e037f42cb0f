/*
 * Reports Android device facts through IDeviceInfo: OS version and build text, device model, a
 * device id and where it came from, carrier and SIM names, memory figures, and whether
 * accessibility services run. Most getters read platform values inside try blocks and turn any
 * failure into a fixed fallback string, an empty string or null, so callers get a value instead of
 * an exception. The device id is chosen in a fixed order: an id already saved in
 * Core.AppState.PrebootStorage, then the IMEI, then the Android secure id, then "deviceid-error".
 * DeviceIdSource walks the same order to name which source won. GetDeviceId and GetDeviceIdSource
 * keep their first result for the object's lifetime.
 */
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Telephony;
using Android.Views.Accessibility;
using System;
using System.Linq;
using Xamarin.Essentials;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidDeviceInfo : IDeviceInfo
    {
        public MvxDroidDeviceInfo()
        {
        }

        /// <summary>
        /// A fixed string, not read from the device.
        /// </summary>
        public string MinimumOS => "5.1";

        public string OSVersion
        {
            get
            {
                try
                {
                    return Build.VERSION.Release;
                }
                catch
                {
                    // Any failure reading the release yields "0.0", so callers that parse a
                    // version still get a parsable value.
                    return "0.0";
                }
            }
        }

        public string OSVersionText
        {
            get
            {
                try
                {
                    var version = Build.VERSION.Release;
                    var sdk = Build.VERSION.Sdk;
                    // For example, release "9" and SDK "28" give "Android 9 (SDK 28)".
                    return "Android " + version + " (SDK " + sdk + ")";
                }
                catch
                {
                    return "Android version lookup error";
                }
            }
        }

        public string OSBuildNumber
        {
            get
            {
                try
                {
                    return Build.Display;
                }
                catch
                {
                    return "";
                }
            }
        }

        public string DeviceModel
        {
            get
            {
                try
                {
                    var manufacturer = Build.Manufacturer;
                    var model = Build.Model;
                    // The case-insensitive prefix test avoids naming the maker twice. Manufacturer
                    // "Maker" with model "MAKER M5" returns "MAKER M5", while model "M5" returns
                    // "Maker M5". A null manufacturer or model throws and yields the error string
                    // below.
                    if (model.ToLower().StartsWith(manufacturer.ToLower()))
                    {
                        return model;
                    }
                    else
                    {
                        return manufacturer + " " + model;
                    }
                }
                catch
                {
                    return "Android Device model lookup error";
                }
            }
        }

        /// <summary>
        /// Cache for GetDeviceId; null means not yet computed.
        /// </summary>
        private string _DeviceId;
        /// <summary>
        /// Cache for GetDeviceIdSource, filled on its first call.
        /// </summary>
        private string _DeviceIdSource;
        /// <summary>
        /// The application context, taken when the object is created and used for every
        /// system-service lookup below.
        /// </summary>
        private Context _Context = Android.App.Application.Context;

        public string DeviceId
        {
            get
            {
                // Starts empty, so a failure in the first block falls through to the Android id.
                // So does Android 10 and later, where that block is skipped.
                var idstring = "";

                try
                {
                    if (Build.VERSION.SdkInt < BuildVersionCodes.Q)// "not compatible with Android 10 (Q) because of the new restrictions on apps accessing device ids"
                    {
                        // Preboot Storage 
                        if (!string.IsNullOrEmpty(Core.AppState.PrebootStorage.DeviceID))
                        {
                            // A saved id wins over reading the IMEI again and is used as is.
                            idstring = Core.AppState.PrebootStorage.DeviceID;
                        }
                        else
                        {
                            // A failure here is swallowed by the empty catch, which leaves
                            // idstring empty and moves on to the Android id.
                            idstring = ((TelephonyManager)_Context.GetSystemService(Context.TelephonyService)).Imei;
                        }
                    }
                }
                catch
                { }

                // Only an id from the first block reaches the else branch. So only a saved id or
                // an IMEI is written back to PrebootStorage; an Android id is never saved there.
                if (string.IsNullOrWhiteSpace(idstring))
                {
                    try
                    {
                        idstring = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                        // IMEI doesn't always work on the Nexus 7 because it doesn't have a SIM card. 
                        // Use the android id. For a given signing key and device combination, imei fallback does not change when updating the app
                        if (!string.IsNullOrWhiteSpace(idstring))
                        {
                            // bad android id?
                            if (idstring.ToLower().CompareTo("9774d56d682e549c") == 0)
                            {
                                // That one value, compared without regard to case, is discarded as
                                // though no Android id existed.
                                idstring = "";
                            }
                        }
                    }
                    catch
                    { }
                }
                else
                {
                    Core.AppState.PrebootStorage.DeviceID = idstring;
                }

                if (string.IsNullOrWhiteSpace(idstring))
                {
                    // Never returns null or empty. When every source fails, the caller gets this
                    // marker, which is also what GetDeviceId then caches.
                    idstring = "deviceid-error";
                }

                return idstring;
            }
        }

        public string DeviceIdSource
        {
            get
            {
                // Checks the same sources in the same order as DeviceId but stores nothing, so
                // calling it alone never saves an IMEI.
                var idstring = "";

                try
                {
                    if (Build.VERSION.SdkInt < BuildVersionCodes.Q)// "not compatible with Android 10 (Q) because of the new restrictions on apps accessing device ids"
                    {
                        if (!string.IsNullOrEmpty(Core.AppState.PrebootStorage.DeviceID))
                        {
                            return "IMEI (saved)";
                        }

                        idstring = ((TelephonyManager)_Context.GetSystemService(Context.TelephonyService)).Imei;
                    }
                }
                catch
                { }

                if (!string.IsNullOrWhiteSpace(idstring))
                {
                    return "IMEI";
                }

                try
                {
                    idstring = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                    if (!string.IsNullOrWhiteSpace(idstring))
                    {
                        // bad android id?
                        if (idstring.ToLower().CompareTo("9774d56d682e549c") == 0)
                        {
                            idstring = "";
                        }
                    }
                }
                catch
                { }
                if (!string.IsNullOrWhiteSpace(idstring))
                {
                    return "AndroidId";
                }

                // Pairs with the "deviceid-error" that DeviceId returns in the same situation.
                return "error";
            }
        }

        public string GetDeviceId()
        {
            // DeviceId never returns null, so after the first call the cached value is returned,
            // even "deviceid-error". A later change in PrebootStorage does not alter it.
            if (_DeviceId == null)
            {
                _DeviceId = DeviceId;
            }
            return _DeviceId;
        }

        public string GetDeviceIdSource()
        {
            // Cached separately from the id and computed by its own lookups, so it reflects the
            // device state at its own first call.
            if (_DeviceIdSource == null)
            {
                _DeviceIdSource = DeviceIdSource;
            }
            return _DeviceIdSource;
        }

        public string GetNetworkCarrierName()
        {
            try
            {
                // On Android 10 and later, and on any failure, the caller gets null.
                if (Build.VERSION.SdkInt < BuildVersionCodes.Q)// "not compatible with Android 10 (Q) because of the new restrictions on apps accessing device ids"
                {
                    return ((TelephonyManager)_Context.GetSystemService(Context.TelephonyService)).NetworkOperatorName;
                }
            }
            catch
            { }

            return null;
        }

        public string GetSimIssuerName()
        {
            try
            {
                if (Build.VERSION.SdkInt < BuildVersionCodes.Q)// "not compatible with Android 10 (Q) because of the new restrictions on apps accessing device ids"
                {
                    return ((TelephonyManager)_Context.GetSystemService(Context.TelephonyService)).SimOperatorName;
                }
            }
            catch
            { }

            return null;
        }

        public string GetSimSerialNumber()
        {
            try
            {
                if (Build.VERSION.SdkInt < BuildVersionCodes.Q)// "not compatible with Android 10 (Q) because of the new restrictions on apps accessing device ids"
                {
                    return ((TelephonyManager)_Context.GetSystemService(Context.TelephonyService)).SimSerialNumber;
                }
            }
            catch
            { }
            // Unlike the two name getters, failure and Android 10 and later give an empty string,
            // not null.
            return "";
        }

        /// <summary>
        /// The Google Services Framework ID, in hex, read from the framework's settings provider; empty
        /// when the framework is not there.
        /// </summary>
        public string GetGoogleServiceFrameworkId()
        {
            try
            {
                // Queries the settings provider with no projection or selection, passing
                // "android_id" as the selection argument. It then reads the second column of the
                // first row.
                using (var cursor = _Context.ContentResolver.Query(Android.Net.Uri.Parse("content://com.google.android.gsf.gservices"), null, null, new[] { "android_id" }, null))
                {
                    if (cursor != null && cursor.MoveToFirst() && cursor.ColumnCount >= 2)
                    {
                        // The stored decimal value is reformatted as lowercase hex, e.g. "255"
                        // becomes "ff". Text that does not parse as a long throws and ends in the
                        // empty result.
                        return long.Parse(cursor.GetString(1)).ToString("x");
                    }
                }
            }
            catch
            { }

            return "";
        }

        /// <summary>
        /// Free and total bytes of the app's memory.
        /// </summary>
        public (long freeBytes, long totalBytes) GetMemory()
        {
            // TotalAvailableMemoryBytes is the limit the GC reports, and GetTotalMemory(false)
            // counts managed bytes in use without forcing a collection. E.g. 512 MB available with
            // 100 MB in use gives (412 MB, 512 MB).
            long total = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
            return (total - GC.GetTotalMemory(false), total);
        }

        /// <summary>
        /// Available and total bytes of the device's memory.
        /// </summary>
        public (long freeBytes, long totalBytes) GetSystemMemory()
        {
            // The activity manager fills this MemoryInfo in place. There is no try block, so a
            // failed lookup throws to the caller.
            var memoryInfo = new Android.App.ActivityManager.MemoryInfo();
            ((Android.App.ActivityManager)_Context.GetSystemService(Context.ActivityService)).GetMemoryInfo(memoryInfo);
            return (memoryInfo.AvailMem, memoryInfo.TotalMem);
        }

        public bool IsAccessibilityServiceEnabled()
        {
            try
            {
                // True when any accessibility service of any feedback type is enabled; a failed
                // lookup reports false.
                return ((AccessibilityManager)_Context.GetSystemService(Context.AccessibilityService)).GetEnabledAccessibilityServiceList(Android.AccessibilityServices.FeedbackFlags.All).Any();
            }
            catch
            {
                return false;
            }
        }
    }
}
