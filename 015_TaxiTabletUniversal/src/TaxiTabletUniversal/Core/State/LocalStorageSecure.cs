/*
 * Keeps device and dispatch settings in the platform SecureStorage as strings, and caches each one
 * in a private field after the first successful read. Getters read lazily through typed
 * TryGetSecureStorageValue overloads that parse the stored string. When a key is missing or does
 * not parse, they fall back to a default. Setters update the cache first and then start a string
 * write without awaiting it. The one instance is built by the static Instance property, and
 * building it runs a legacy migration when no dispatch server URI is found.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Microsoft.Maui.Storage;

using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State;

public sealed class LocalStorageSecure
{
    const string EventName = "LocalStorageSecure";
    const string AUTO_RESTART_KEY = "Auto_Restart";	//	bool
    const string ASSET_ID_KEY = "Asset_Id";	//	uint
    const string VEHICLE_ID_KEY = "Vehicle_Id";	//	int
    const string DISPATCH_SERVER_URI_KEY = "DispatchServer_Uri";	//	string
    const string DISPATCH_SERVER_PORT_KEY = "DispatchServer_Port";	//	ushort
    const string MULTI_LAT_LON_X_KEY = "MultLatLon_X";	//	int
    const string MULTI_LAT_LON_Y_KEY = "MultLatLon_Y";	//	int
    const string REF_LAT_LON_X_KEY = "RefLatLon_X";	//	float
    const string REF_LAT_LON_Y_KEY = "RefLatLon_Y";	//	float
    const string BYPASS_SOFTWARE_INSTALL_PERMISSION_KEY = "BypassSoftwareInstallPermission";
    const string DisableBatteryOptimization_KEY = "DisableBatteryOptimization";
    const string EXCLUDED_PERMISSIONS_KEY = "ExcludedPermissions";
    const string DEVICE_ID_KEY = "DeviceId";

    [DisallowNull] string _DispatchServerUri;
    ushort _DispatchServerPort;
    uint _AssetId;
    int _LastRecordedVehicleId;
    [DisallowNull] string _LegacyDeviceId;
    int _MultLatLonX;
    int _MultLatLonY;
    float _RefLatLonX;
    float _RefLatLonY;
    bool? _AutoRestart;
    bool? _BypassSoftwareInstallPermission;
    bool? _DisableBatteryOptimization;
    HashSet<PermissionType> _ExcludedPermissions;

    /// <summary>
    /// Private, so Instance holds the only object; construction reads DispatchServerUri through the
    /// migration check as a side effect.
    /// </summary>
    private LocalStorageSecure()
    {
        CheckLegacySecureStorage() ;
    }

    /// <summary>
    /// Migration runs only when the URI resolves blank. A missing key leaves the URI field null, so
    /// the next read fetches whatever migration wrote. Any failure while resolving or migrating is
    /// logged and swallowed, so construction still completes.
    /// </summary>
    void CheckLegacySecureStorage()
    {
        if (string.IsNullOrWhiteSpace(this.DispatchServerUri))
        {
            try
            {
                if (AppState.TryResolveIoCProvider<IFileSystem>(out var fileSystem) && fileSystem.TryMigrateLegacySecureStorage())
                {
                    Logger.LogWarning(EventName, $"Migrated Legacy Secure Storage values.");
                }
            }
            catch (Exception e)
            {
                Logger.LogException(EventName, "Error on migrate from depricared protected storage", e);
            }
        }
    }

    /// <summary>
    /// Blocks on the async read with .Result. A key absent from storage yields null and therefore
    /// false, and any exception is logged and also reported as false with a null result.
    /// </summary>
    private bool TryGetSecureStorageValue(string key, [NotNullWhen(true)] out string result)
    {
        try
        {
            result = SecureStorage.GetAsync(key).Result;
            return result != null;
        }
        catch (Exception ex)
        {
            Logger.LogException($"SecureStorage.{nameof(TryGetSecureStorageValue)}, key: {key}", ex);
            result = null;
            return false;
        }
    }

    /// <summary>
    /// Every typed overload follows this pattern: read the string, then parse it with the type's
    /// TryParse. A missing key or a parse failure gives the type's default and false, so a stored
    /// "abc" read as a port gives 0 and false.
    /// </summary>
    private bool TryGetSecureStorageValue(string key, out bool result)
    {
        if (TryGetSecureStorageValue(key, out string s) && bool.TryParse(s, out result)) return true;
        result = false;
        return false;
    }

    private bool TryGetSecureStorageValue(string key, out ushort result)
    {
        if (TryGetSecureStorageValue(key, out string s) && ushort.TryParse(s, out result)) return true;
        result = 0;
        return false;
    }

    private bool TryGetSecureStorageValue(string key, out uint result)
    {
        if (TryGetSecureStorageValue(key, out string s) && uint.TryParse(s, out result)) return true;
        result = 0;
        return false;
    }
    private bool TryGetSecureStorageValue(string key, out int result)
    {
        if (TryGetSecureStorageValue(key, out string s) && int.TryParse(s, out result)) return true;
        result = 0;
        return false;
    }
    private bool TryGetSecureStorageValue(string key, out float result)
    {
        // Both this parse and the setters' ToString use the current culture, so stored floats
        // round-trip only under the same culture.
        if (TryGetSecureStorageValue(key, out string s) && float.TryParse(s, out result)) return true;
        result = 0;
        return false;
    }

    public string DispatchServerUri
    {
        get
        {
            // Only a non-null read is cached, so a missing key is looked up again on each get,
            // while callers receive "" instead of null.
            if (_DispatchServerUri == null && TryGetSecureStorageValue(DISPATCH_SERVER_URI_KEY, out string result)) _DispatchServerUri = result;
            return _DispatchServerUri ?? "";
        }
        set
        {
            _DispatchServerUri = value;
            // Not awaited: the cached value changes at once and the storage write completes in the
            // background, so a failed write goes unseen here.
            SecureStorage.SetAsync(DISPATCH_SERVER_URI_KEY, _DispatchServerUri);
        }
    }

    public ushort DispatchServerPort
    {
        get
        {
            // Zero means not loaded yet. A missing or unparsable port falls back to 3000 and
            // caches it without writing it to storage, so later gets skip storage until the setter
            // runs.
            if (_DispatchServerPort <= 0)
            {
                if (!TryGetSecureStorageValue(DISPATCH_SERVER_PORT_KEY, out ushort result)) return _DispatchServerPort = 3000;
                return _DispatchServerPort = result;
            }
            return _DispatchServerPort;
        }
        set
        {
            _DispatchServerPort = value;
            SecureStorage.SetAsync(DISPATCH_SERVER_PORT_KEY, _DispatchServerPort.ToString());
        }
    }

    public uint AssetId
    {
        get
        {
            if (_AssetId <= 0)
            {
                // Unlike the port, a missing asset id returns 0 without caching, so storage is
                // queried on each get until a nonzero value is found or set.
                if (!TryGetSecureStorageValue(ASSET_ID_KEY, out uint result)) return 0U;
                return _AssetId = result;
            }
            return _AssetId;
        }
        set
        {
            _AssetId = value;
            SecureStorage.SetAsync(ASSET_ID_KEY, _AssetId.ToString());
        }
    }

    public bool TryGetLegacyDeviceId(out string legacyDeviceId)
    {
        // ??= makes the lookup happen once. A missing key caches "", so later calls return false
        // without touching storage again.
        _LegacyDeviceId ??= TryGetSecureStorageValue(DEVICE_ID_KEY, out string result) ? result : "";
        legacyDeviceId = _LegacyDeviceId;
        return !string.IsNullOrWhiteSpace(legacyDeviceId);
    }

    public int LastRecordedVehicleId
    {
        get
        {
            // Only positive values count as cached. A stored "-5" is returned as -5, but because
            // -5 <= 0 the next get reads storage again.
            if (_LastRecordedVehicleId <= 0)
            {
                if (!TryGetSecureStorageValue(VEHICLE_ID_KEY, out int result)) return 0;
                return _LastRecordedVehicleId = result;
            }
            return _LastRecordedVehicleId;
        }
        set
        {
            _LastRecordedVehicleId = value;
            SecureStorage.SetAsync(VEHICLE_ID_KEY, _LastRecordedVehicleId.ToString());
        }
    }

    public int MultLatLonX
    {
        get
        {
            // Same caching rule as LastRecordedVehicleId: zero or a negative multiplier is re-read
            // from storage on each get.
            if (_MultLatLonX <= 0)
            {
                if (!TryGetSecureStorageValue(MULTI_LAT_LON_X_KEY, out int result)) return 0;
                return _MultLatLonX = result;
            }
            return _MultLatLonX;
        }
        set
        {
            _MultLatLonX = value;
            SecureStorage.SetAsync(MULTI_LAT_LON_X_KEY, _MultLatLonX.ToString());
        }
    }

    public int MultLatLonY
    {
        get
        {
            if (_MultLatLonY <= 0)
            {
                if (!TryGetSecureStorageValue(MULTI_LAT_LON_Y_KEY, out int result)) return 0;
                return _MultLatLonY = result;
            }
            return _MultLatLonY;
        }
        set
        {
            _MultLatLonY = value;
            SecureStorage.SetAsync(MULTI_LAT_LON_Y_KEY, _MultLatLonY.ToString());
        }
    }

    public float RefLatLonX
    {
        get
        {
            // A reference coordinate of zero or below, such as -12.5, is never treated as cached,
            // so every get of such a value goes back to storage.
            if (_RefLatLonX <= 0)
            {
                if (!TryGetSecureStorageValue(REF_LAT_LON_X_KEY, out float result)) return 0;
                return _RefLatLonX = result;
            }
            return _RefLatLonX;
        }
        set
        {
            _RefLatLonX = value;
            SecureStorage.SetAsync(REF_LAT_LON_X_KEY, _RefLatLonX.ToString());
        }
    }
    public float RefLatLonY
    {
        get
        {
            if (_RefLatLonY <= 0)
            {
                if (!TryGetSecureStorageValue(REF_LAT_LON_Y_KEY, out float result)) return 0;
                return _RefLatLonY = result;
            }
            return _RefLatLonY;
        }
        set
        {
            _RefLatLonY = value;
            SecureStorage.SetAsync(REF_LAT_LON_Y_KEY, _RefLatLonY.ToString());
        }
    }

    /// <summary>
    /// The nullable field lets a cached false be told apart from not loaded.
    /// </summary>
    public bool AutoRestart
    {
        get
        {
            if (_AutoRestart.HasValue) return _AutoRestart.Value;
            // The fallback depends on GlobalState and is not cached, so it is recomputed on every
            // get until a value is stored or set.
            if (!TryGetSecureStorageValue(AUTO_RESTART_KEY, out bool result)) return GlobalState.IsTablet && GlobalState.IsEnterpriseApp;
            _AutoRestart = result;
            return result;
        }
        set
        {
            _AutoRestart = value;
            // value is a plain bool here, so the stored text is "True" or "False", which
            // bool.TryParse reads back.
            SecureStorage.SetAsync(AUTO_RESTART_KEY, _AutoRestart?.ToString() ?? "");
        }
    }

    public bool BypassSoftwareInstallPermission
    {
        get
        {
            if (_BypassSoftwareInstallPermission.HasValue) return _BypassSoftwareInstallPermission.Value;
            // The false default is not cached, so a missing key is looked up again on later gets.
            if (!TryGetSecureStorageValue(BYPASS_SOFTWARE_INSTALL_PERMISSION_KEY, out bool result)) return false;
            _BypassSoftwareInstallPermission = result;
            return result;
        }
        set
        {
            _BypassSoftwareInstallPermission = value;
            SecureStorage.SetAsync(BYPASS_SOFTWARE_INSTALL_PERMISSION_KEY, _BypassSoftwareInstallPermission?.ToString() ?? "");
        }
    }

    public bool DisableBatteryOptimization
    {
        get
        {
            if (_DisableBatteryOptimization.HasValue) return _DisableBatteryOptimization.Value;
            if (!TryGetSecureStorageValue(DisableBatteryOptimization_KEY, out bool result)) return false;
            _DisableBatteryOptimization = result;
            return result;
        }
        set
        {
            _DisableBatteryOptimization = value;
            SecureStorage.SetAsync(DisableBatteryOptimization_KEY, _DisableBatteryOptimization?.ToString() ?? "");
        }
    }

    public HashSet<PermissionType> ExcludedPermissions
    {
        get
        {
            // The result is cached even when it falls back to an empty set, so a missing or
            // malformed JSON entry is read only once. Callers share this set instance: changing it
            // alters the cache but is persisted only through the setter.
            return _ExcludedPermissions ??= 
                TryGetSecureStorageValue(EXCLUDED_PERMISSIONS_KEY, out string json)
                && JsonSerializer.TryDeserialize<HashSet<PermissionType>>(json, out var set, out var _)
                ? set 
                : [];
        }
        set
        {
            _ExcludedPermissions = value;
            // If serialization fails, the cache holds the new set while storage keeps the old
            // JSON.
            if (JsonSerializer.TrySerialize(_ExcludedPermissions, out var json, out var _))
            {
                SecureStorage.SetAsync(EXCLUDED_PERMISSIONS_KEY, json);
            }
        }
    }

    /// <summary>
    /// Built once during type initialization; the migration check in the constructor therefore runs
    /// once per process.
    /// </summary>
    public static LocalStorageSecure Instance { get; } = new LocalStorageSecure();
}
