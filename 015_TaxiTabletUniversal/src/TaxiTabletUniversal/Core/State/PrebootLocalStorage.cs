/*
 * Provides an ILocalStorage that works before full storage is available, as one lazily created
 * shared instance. Boot settings such as server address and port, vehicle and asset IDs, map
 * reference values, report intervals and permission options are forwarded to an IPrebootStore
 * resolved from the MvvmCross IoC container. When no store can be resolved, reads return fixed
 * defaults and writes are dropped. The remaining members keep nothing: collection getters return
 * new empty collections, counters and strings return constants, and save and delete methods do
 * nothing. A few auto-properties keep their values in memory on the instance only.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using MvvmCross;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.State
{
    public class PrebootLocalStorage : ILocalStorage
    {
        /// <summary>
        /// With its default mode, Lazy&lt;T&gt; creates the instance only once, even under
        /// concurrent first access. The private constructor makes Instance the only way to get one.
        /// </summary>
        private static readonly Lazy<PrebootLocalStorage> _Instance = new Lazy<PrebootLocalStorage>(() => { return new PrebootLocalStorage(); });

        public static PrebootLocalStorage Instance => _Instance.Value;

        /// <summary>
        /// The token and the saved device addresses live only in memory on this instance and are
        /// not passed to the preboot store.
        /// </summary>
        public string EncryptedMobileSessionToken { get; set; } = "";

        public Dictionary<Type, string> SavedDeviceAddresses { get; set; } = new Dictionary<Type, string>();

        private PrebootLocalStorage() { }
        /// <summary>
        /// Cached store reference; it stays null until resolution succeeds.
        /// </summary>
        IPrebootStore bap = null;
        /// <summary>
        /// Resolves the store on first use and caches it. If the store is not registered yet, or
        /// resolution throws, null is returned and the next access tries again, so a store
        /// registered later during startup is picked up then. Every member that forwards to the
        /// store checks this for null first.
        /// </summary>
        private IPrebootStore _PreBootStore
        {
            get
            {
                if (bap == null)
                {
                    try
                    {
                        // CanResolve is checked first so that Resolve is only called for a
                        // registered type.
                        if (Mvx.IoCProvider.CanResolve<IPrebootStore>())
                        {
                            bap = Mvx.IoCProvider.Resolve<IPrebootStore>();
                        }
                    }
                    catch (Exception)//this should never happen, but better safe than sorry
                    {
                        bap = null;
                    }

                }

                return bap;

            }
        }

        /// <summary>
        /// Reads as false when no store is available.
        /// </summary>
        public bool IsAutoStartDefined => _PreBootStore?.IsAutoStartDefined ?? false;

        /// <summary>
        /// The forwarding properties from here on share one pattern. The getter falls back to a
        /// default and the setter does nothing when the store is missing, so a value written before
        /// the store resolves is lost.
        /// </summary>
        public bool AutoRestart
        {
            get { return _PreBootStore?.AutoRestart ?? false; }
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.AutoRestart = value;
                }
            }
        }

        public string DispatchServerUri
        {
            // With no store this returns an empty string, not null.
            get => _PreBootStore != null ? _PreBootStore.DispatchServerUri : "";
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.DispatchServerUri = value;
                }
            }
        }

        public ushort DispatchServerPort
        {
            // Port 3000 is the fallback when no store is available.
            get => _PreBootStore?.DispatchServerPort ?? 3000;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.DispatchServerPort = value;
                }
            }
        }

        public uint AssetID
        {
            // Falls back to 0 with no store, while VehicleID below falls back to -1.
            get => _PreBootStore?.AssetId ?? 0;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.AssetId = value;
                }
            }
        }

        public int VehicleID
        {
            get => _PreBootStore?.VehicleId ?? -1;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.VehicleId = value;
                }
            }
        }

        /// <summary>
        /// All four map multiplier and reference values fall back to zero with no store.
        /// </summary>
        public int MultLatLonX
        {
            get => _PreBootStore?.MultLatLonX ?? 0;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.MultLatLonX = value;
                }
            }
        }

        public int MultLatLonY
        {
            get => _PreBootStore?.MultLatLonY ?? 0;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.MultLatLonY = value;
                }
            }
        }

        public float RefLatLonX
        {
            get => _PreBootStore?.RefLatLonX ?? 0F;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.RefLatLonX = value;
                }
            }
        }

        public float RefLatLonY
        {
            get => _PreBootStore?.RefLatLonY ?? 0F;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.RefLatLonY = value;
                }
            }
        }

        public int StandardReportFrequency_seconds
        {
            // Interval fallbacks with no store: standard report every 60 s, alarm retry every 30
            // s, alarm status every 5 s.
            get => _PreBootStore?.StandardReportFrequency_seconds ?? 60;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.StandardReportFrequency_seconds = value;
                }
            }
        }

        public int AlarmRetryInterval_seconds
        {
            get => _PreBootStore?.AlarmRetryInterval_seconds ?? 30;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.AlarmRetryInterval_seconds = value;
                }
            }
        }

        public int AlarmStatusReportInterval_seconds
        {
            get => _PreBootStore?.AlarmStatusReportInterval_seconds ?? 5;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.AlarmStatusReportInterval_seconds = value;
                }
            }
        }

        public bool BypassSoftwareInstallPermission
        {
            get => _PreBootStore?.BypassSoftwareInstallPermission ?? false;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.BypassSoftwareInstallPermission = value;
                }
            }
        }
      
        public bool DisableBatteryOptimization
        {
            get => _PreBootStore?.DisableBatteryOptimization ?? false;
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.DisableBatteryOptimization = value;
                }
            }
        }

        public ConcurrentBag<string> ExcludedPermissions
        {
            // With no store, each read returns a new empty bag, so items added to it are not kept.
            // PrebootDevices behaves the same way.
            get => _PreBootStore != null ? _PreBootStore.ExcludedPermissions : new ConcurrentBag<string>();
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.ExcludedPermissions = value;
                }
            }
        }

        public ConcurrentBag<PreBootDeviceDetails> PrebootDevices
        {
            get => _PreBootStore != null ? _PreBootStore.Devices : new ConcurrentBag<PreBootDeviceDetails>();
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.Devices = value;
                }
            }
        }

        public string DeviceID
        {
            // Empty string with no store, as with DispatchServerUri.
            get => _PreBootStore != null ? _PreBootStore.DeviceID : "";
            set
            {
                if (_PreBootStore != null)
                {
                    _PreBootStore.DeviceID = value;
                }
            }
        }

        /// <summary>
        /// The Flic2 pairing, event count and boot ID members ignore the address name. Getters
        /// return an empty array and setters discard the value.
        /// </summary>
        public byte[] GetFlic2PairingIdAndKey(string addressName)
        {
          return Array.Empty<byte>();
        }
        public void SetFlic2PairingIdAndKey(string addressName, byte[] value)
        {
          
        }
        public byte[] GetFlic2EventCount(string addressName)
        {
            return Array.Empty<byte>();
        }
        public void SetFlic2EventCount(string addressName, byte[] value)
        {
          
        }
        public byte[] GetFlic2BootId(string addressName)
        {
            return Array.Empty<byte>();
        }
        public void SetFlic2BootId(string addressName, byte[] value)
        {
          
        }

        /// <summary>
        /// Each read returns a new empty collection, so jobs added to the returned list are not
        /// kept, and assigned values are discarded. The other job lists and CompletedJobs behave
        /// the same way.
        /// </summary>
        public ConcurrentList<JobData> OnboardJobs
        {
            get { return new ConcurrentList<JobData>(); }
            set
            {
            }
        }

        public ConcurrentList<JobData> OfflineJobs
        {
            get { return new ConcurrentList<JobData>(); }
            set
            {
            }
        }

        public ConcurrentList<JobData> AbandonedJobs
        {
            get { return new ConcurrentList<JobData>(); }
            set
            {
            }
        }

        public ConcurrentDictionary<int, JobData> CompletedJobs
        {
            get { return new ConcurrentDictionary<int, JobData>(); }
            set
            {
            }
        }

        /// <summary>
        /// The fare and job counters always read 0 and ignore writes.
        /// </summary>
        public int AccumulatedSoftMeterFare
        {
            get { return 0; }
            set
            {
            }
        }

        public int AccumulatedSoftMeterJobCount
        {
            get { return 0; }
            set
            {
            }
        }


        public bool CachedOfflineModeDoesNotRequireInternet
        {
            get { return false; }
            set
            {
            }
        }

        public string DownloadedAppVersion
        {
            get { return ""; }
            set
            {
            }
        }

        public string PaymentSerialNumber
        {
            get { return ""; }
            set
            {
            }
        }

        /// <summary>
        /// Unlike its neighbours, this property has no setter.
        /// </summary>
        public string PaymentSerialNumberType
        {
            get { return ""; }
        }

        /// <summary>
        /// Plain auto-properties: values set here stay on the shared instance for the life of the
        /// process and start as null.
        /// </summary>
        public string PaymentTerminalModel { get; set; }
        public string PaymentTerminalFirmwareVersion { get; set; }

        public string SybenoUpdateLog
        {
            get { return ""; }
            set
            {
            }
        }

        public string SybenoSerialNumberForManifestVersion
        {
            get { return ""; }
            set
            {
            }
        }

        public string LastUsedPaymentTerminalId
        {
            get { return ""; }
            set
            {
            }
        }

        public string LatestCarNumber
        {
            get { return ""; }
            set
            {
            }
        }

        /// <summary>
        /// City and fleet read -1, not 0.
        /// </summary>
        public int LatestCityID
        {
            get { return -1; }
            set
            {
            }
        }

        public int LatestFleetSeq
        {
            get { return -1; }
            set
            {
            }
        }

        /// <summary>
        /// Every lifetime total and the odometer always read 0 and ignore writes.
        /// </summary>
        public int LifetimeAccumulatedMeteredFareCents
        {
            get { return 0; }
            set
            {
            }
        }

        public int LifetimeAccumulatedTollsCents
        {
            get { return 0; }
            set
            {
            }
        }

        public int LifetimeAccumulatedLeviesCents
        {
            get { return 0; }
            set
            {
            }
        }

        public int LifetimeAccumulatedTipsCents
        {
            get { return 0; }
            set
            {
            }
        }

        public int LifetimeAccumulatedTaxCents
        {
            get { return 0; }
            set
            {
            }
        }

        public double LifetimeJobMeters
        {
            get { return 0; }
            set
            {
            }
        }

        public double LifetimeShiftMeters
        {
            get { return 0; }
            set
            {
            }
        }

        public double OdometerMeters
        {
            get { return 0; }
            set
            {
            }
        }

        public string LastSuccesfulPaymentTerminalTransactionId
        {
            get { return ""; }
            set
            {
            }
        }

        /// <summary>
        /// In-memory auto-properties: null or false until set, and not passed to the preboot store.
        /// </summary>
        public Core.SoftMeterStateObject SoftMeterState { get; set; }

        public AutoDeplotState AutoDeplotState { get; set; }

        public bool WasLastShutdownCrash { get; set; }

        public JobData JobOffer { get; set; }

        public bool UseWebAPILogin { get; set; }

        /// <summary>
        /// Reads return null, not an empty array, so callers must handle null here.
        /// </summary>
        public byte[] ValidateVehicleResponse
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// This and the other save, delete and add methods below have no effect and keep nothing.
        /// </summary>
        public void AddSybenoFileApplied(string serialNumber, string appliedVersion)
        {
        }

        public void DeleteConfigSet(int cityID, int fleetSequenceNumber, VehicleModuleType vehicleModuleType)
        {
        }

        public void DeleteConfigSets(string dispatchServerUri, int cityID, int fleetSequenceNumber)
        {
        }

        public void DeleteSybenoPackages()
        {
        }

        public void DeleteSignatureFile(string signatureFilePath)
        {
        }

        /// <summary>
        /// Both out values are set to empty strings, so no reference numbers are ever produced
        /// here.
        /// </summary>
        public void GenerateRRN(out string stanNumber, out string rrn)
        {
            stanNumber = "";
            rrn = "";
        }

        public ushort GenerateStreetHailReference()
        {
            return 0;
        }

        /// <summary>
        /// Returns a new default DriverSettings for any city and driver, since SaveDriverSettings
        /// keeps nothing.
        /// </summary>
        public DriverSettings GetDriverSettings(int cityId, int driverNumber)
        {
            return new DriverSettings();
        }

        public HashSet<string> GetSybenoFilesApplied(string serialNumber)
        {
            return new HashSet<string>();
        }

        public string GetStanNumber()
        {
            return "";
        }

        public string IncrementStanNumber()
        {
            return "";
        }

        public bool IsIngeicoPackageNew(string fileName)
        {
            return false;
        }

        public void ResetStreetHailReferenceWaitTime()
        {
        }

        public string RetrieveClientSettingsFile(string fileName)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty array for any server, city and fleet, so nothing is ever loaded from
        /// cache.
        /// </summary>
        public ConfigSet[] RetrieveConfigSets(string dispatchServerUri, int cityID, int fleetSequenceNumber)
        {
            return Array.Empty<ConfigSet>();
        }

        public DataLog RetrieveDataLog()
        {
            return new DataLog();
        }

        public byte[] RetrieveSybenoFile(string filename)
        {
            return Array.Empty<byte>();
        }

        public ConcurrentDictionary<int, MessageData> RetrieveMessageHistory(string driverNumber)
        {
            return new ConcurrentDictionary<int, MessageData>();
        }

        public ConcurrentQueue<KeyValuePair<string, string>> RetrievePendingRemoteLogs()
        {
            return new ConcurrentQueue<KeyValuePair<string, string>>();
        }

        public List<MessageData> RetrieveSentMessageHistory(string driverNumber)
        {
            return new List<MessageData>();
        }

        /// <summary>
        /// Tariff, set fare ID and extras count are all 0, and the returned job number is 0.
        /// </summary>
        public ulong RetrieveSoftMeterSelections(out byte tariffNumber, out byte setFareID, out byte extrasCount)
        {
            tariffNumber = 0;
            setFareID = 0;
            extrasCount = 0;
            return 0;
        }

        public void SaveClientSettingsFile(string fileName, string content)
        {
        }

        public void SaveConfigSet(string dispatchServerUri, int cityID, int fleetSequenceNumber, VehicleModuleType vehicleModuleType, uint versionNumber, byte[] data)
        {
        }

        public void SaveDataLog(DataLog data)
        {
        }

        public void SaveDriverSettings(int cityId, int driverNumber, DriverSettings driverSettings)
        {
        }

        public void SaveSybenoPackage(string fileName, Stream fileStream)
        {
        }

        public void SaveMessageHistory(string driverNumber, ConcurrentDictionary<int, MessageData> data)
        {
        }

        public void SavePendingRemoteLogs(ConcurrentQueue<KeyValuePair<string, string>> data)
        {
        }

        public void SaveSentMessageHistory(string driverNumber, List<MessageData> sentMessages)
        {
        }

        public void SaveSoftMeterSelections(ulong jobNumber, byte tariffNumber, uint setFareID, uint extrasCount)
        {
        }

        public void SaveLifetimeAccumulatedPriceDetails()
        {
        }

        public List<ShiftDataExtended> RetrieveShiftHistory(int driverNumber)
        {
            return new List<ShiftDataExtended>();
        }

        public void SaveShiftData(ShiftDataExtended shiftData)
        {
        }

        /// <summary>
        /// Returns false and closes no shifts.
        /// </summary>
        public bool CloseAllOpenShifts(DateTime shiftEnd_Utc)
        {
            return false;
        }

        public List<ShiftDataExtended> GetShiftsAwaitingMeterData(uint maxAttempts)
        {
            return new List<ShiftDataExtended>();
        }

        /// <summary>
        /// Returns DateTime.MinValue paired with a null response, since SaveActiveLogonResponse
        /// stores nothing.
        /// </summary>
        public (DateTime, LoginResponseData) RetriveActiveLogonResponse()
        {
            return (DateTime.MinValue, null);
        }

        public void SaveActiveLogonResponse(DateTime receivedTime_UTC, LoginResponseData logonResponse)
        {
        }

        public void ClearActiveLogonResponse()
        {
        }

        /// <summary>
        /// Returns the default DispatchStatus for every driver.
        /// </summary>
        public DispatchStatus RetrieveDispatchStatus(string driverNumber)
        {
            return default(DispatchStatus);
        }

        public void SaveDispatchStatus(string driverNumber, DispatchStatus dispatchStatus)
        {
        }

        public void SaveCarRegistrationNumber(string registrationNumber)
        {
        }

        public List<string> RetrieveLastCarRegistrationNumbers()
        {
            return new List<string>();
        }

        public void ClearCachedData()
        {
        }

        /// <summary>
        /// A new empty cache on every call, and SaveCarNumberCache keeps nothing, so lookups made
        /// here never find an entry.
        /// </summary>
        public ConcurrentDictionary<short, string> GetCarNumberCache(string dispatchServerUri, int cityID)
        {
            return new ConcurrentDictionary<short, string>();
        }

        public void SaveCarNumberCache(string dispatchServerUri, int cityID, ConcurrentDictionary<short, string> data)
        {
        }
    }
}
