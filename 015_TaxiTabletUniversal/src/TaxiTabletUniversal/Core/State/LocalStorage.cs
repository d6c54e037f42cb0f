/*
 * Persists the tablet's state as separate files under the local application data folder, reached
 * through one eagerly created instance. Simple values are stored as text or raw bytes under fixed
 * file names. Objects go through SaveBinaryData and the
 * RetrieveBinaryData/RetrieveNullableBinaryData pair, which serialize with JsonSerializer and keep
 * each object in a cache keyed by full path, so repeated reads skip the disk. Writes go through
 * ThreadSafeWrite, which locks on the path string and then lets UnSafeWrite replace the file. Most
 * read and write failures are swallowed or logged and turn into a default, an empty object or
 * null. Shifts awaiting a server acknowledgement are retried by a background loop every two
 * minutes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities.SamsungKnox;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Providers;
using TaxiTabletUniversal.Core.SettlementServices.Models;
using TaxiTabletUniversal.Plugins;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.Payment;
using ShiftItem = TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities.ShiftItem;

namespace TaxiTabletUniversal.Core.State;

public sealed class LocalStorage
{
    #region Constants

    /// <summary>
    /// Tag passed to every Logger call from this class, so its log lines can be grouped together.
    /// </summary>
    private const string EventName = "LocalStorage";

    /// <summary>
    /// Retention window for RetrieveShiftHistory and GetShiftsAwaitingMeterData, compared against
    /// ShiftEnd in UTC. Shifts older than this drop out of reads, and out of the file on the next
    /// SaveShiftData.
    /// </summary>
    private const int _ShiftHistoryDays = 100;
    /// <summary>
    /// Retention window for job history, offline, onboard and abandoned jobs, compared against
    /// JobStartDateTime in local time.
    /// </summary>
    private const int _JobHistoryDays = 14;
    /// <summary>
    /// Separates module type from version number in configuration file names, for example "X.12".
    /// RetrieveConfigSets splits on it and DeleteConfigSet matches on it, so module type names must
    /// not contain it.
    /// </summary>
    private const char _ConfigurationDelimiter = '.';

    #region Directory Names

    /// <summary>
    /// Folder names are relative to _BasePath and are created on first write by the write helpers.
    /// Most folders hold one file per driver, city, id or other key.
    /// </summary>
    private const string _FolderName_ClientConfig = "ClientConfig";
    private const string _FolderName_Configuration = "Configuration";
    private const string _FolderName_TerminalDetails = "TerminalDetails";
    private const string _FolderName_DriverSettings = "DriverSettings";
    private const string _FolderName_DriverDetails = "DriverDetails";
    private const string _FolderName_JobOffer = "JobOffer";
    private const string _FolderName_OnboardJobs = "ActiveJobs";
    private const string _FolderName_OfflineJobs = "OfflineJobs";
    private const string _FolderName_UncompletedJobHistory = "UncompletedJobHistory";
    private const string _FolderName_JobHistory = "JobHistory";
    private const string _FolderName_ShiftHistory = "ShiftHistory";
    private const string _FolderName_CarNumberCache = "CarNumberCache";
    private const string _FolderName_MessageHistory = "MessageHistory";
    private const string _FolderName_PendingRemoteLogs = "PendingRemoteLogs";
    private const string _FolderName_SentMessageHistory = "SentMessageHistory";
    private const string _FolderName_SybenoPackages = "SybenoPackages";
    private const string _FolderName_SybenoFilesApplied = "SybenoFilesApplied_{0}";
    private const string _FolderName_Flic2PairingIdAndKeys = "Flic2PairingIdAndKeys";
    private const string _FolderName_Flic2EventCounts = "Flic2EventCounts";
    private const string _FolderName_Flic2BootIds = "Flic2BootIds";
    private const string _FolderName_FixedPriceMatrix = "FixedPriceMatrix";
    private const string _FolderName_SettlementServices = "SettlementServices";
    private const string _FolderName_EventBasedGantry = "EventBasedGantry";
    private const string _FolderName_GeoFenceGantry = "GeoFenceGantry";
    private const string _FolderName_VehicleLocationReport = "VehicleLocationReport";
    private const string _FolderName_PaxPaymentTerminal = "PaxPaymentTerminal";
    private const string _FolderName_PaxPaymentResponse = "PaxPaymentResponse";
    private const string _FolderName_ReconcilePayments = "ReconcilePayments";
    private const string _FolderName_MeterDiagnostics = "MeterDiagnostics";
    private const string _FolderName_LorririaJobBridge = "LorririaJobBridge";

    #endregion

    #region FileNames

    /// <summary>
    /// File names are relative to _BasePath and sit directly in it unless a caller prefixes them,
    /// as the per-driver properties do with "&lt;driver number&gt;_".
    /// </summary>
    private const string _FileName_SybenoSerialNumberForManifestVersion = "SybenoSerialNumberForManifestVersion";
    private const string _FileName_SybenoUpdateLog = "SybenoUpdateLog";
    private const string _FileName_DataLog = "DataLog";
    private const string _FileName_EncryptedMobileSessionToken = "EncryptedMobileSessionToken";
    private const string _FileName_DownloadedAppVersion = "DownloadedAppVersion";
    private const string _FileName_LastDispatchStatus = "LastDispatchStatus";
    private const string _FileName_LastCrashLog = "LastCrashLog";
    private const string _FileName_CityId = "CityId";
    private const string _FileName_PaymentSerialNumber = "PaymentTerminalId";
    private const string _FileName_IsVerified = "IsVerified";
    private const string _FileName_PaymentTerminalModel = "PaymentTerminalModel";
    private const string _FileName_PaymentTerminalFirmwareVersion = "PaymentTerminalFirmwareVersion";
    private const string _FileName_ValidateVehicleResponse = "ValidateVehicleResponse";
    private const string _FileName_PaxTerminalInfo = "PaxTerminalInfo";
    private const string _FileName_PaxTerminalShift = "PaxTerminalShift";
    private const string _FileName_WasLastShutdownCrash = "WasLastShutdownCrash";
    private const string _FileName_FleetSeq = "FleetSeq";
    private const string _FileName_CarNumber = "CarNumber";
    private const string _FileName_RegistrationNumber = "RegistrationNumber";
    private const string _FileName_LastRegistrationNumbers = "LastRegistrationNumbers";
    private const string _FileName_StreetHailReference = "StreetHailReference";
    private const string _FileName_STANNumber = "STANNumber";
    private const string _FileName_OdometerMeters = "OdometerMeters";
    private const string _FileName_LifetimeJobMeters = "LifetimeJobMeters";
    private const string _FileName_LifetimeShiftMeters = "LifetimeShiftMeters";
    private const string _FileName_BluetoothDevices = "BluetoothDevices";
    private const string _FileName_LoggedInMarker = "LoggedInMarker";
    private const string _FileName_LoggedInCredentials = "LoggedInCredentials";
    private const string _FileName_SoftMeterAccumulatedJobCount = "SoftMeterAccumulatedJobCount";
    private const string _FileName_SoftMeterState = "SoftMeterState";
    private const string _FileName_AutoDeplotState = "AutoDeplotState";
    private const string _FileName_LastDispatchSystem = "LastDispatchSystem";
    private const string _FileName_LifetimeAccumulatedIncome = "LifetimeAccumulatedIncome";
    private const string _FileName_LifetimeAccumulatedPriceDetails = "LifetimeAccumulatedPriceDetails";
    private const string _FileName_CachedOfflineModeDoesNotRequireInternet = "CachedOfflineModeDoesNotRequireInternet";
    private const string _Filename_LastUsedPaymentTerminalId = "LastUsedPaymentTerminalId";
    private const string _FileName_CurrentPaymentTerminalTransactionId = "CurrentPaymentTerminalTransactionId";
    private const string _FileName_LastSuccesfulPaymentTerminalTransactionId = "LastSuccesfulPaymentTerminalTransactionId";
    private const string _FileName_ActiveLogonResponse = "ActiveLogonResponse";
    private const string _FileName_ActivePenaltyExpiry = "ActivePenaltyExpiry";
    private const string _FileName_ShiftHistoryAwaitingUpload = "ShiftHistoryAwaitingUpload";
    private const string _FileName_SettlementTrips = "SettlementTrips";
    private const string _FileName_DriverShiftId = "DriverShiftId";
    private const string _FileName_PaymentCounter = "PaymentCounter";
    private const string _FileName_CrossingHistory = "CrossingHistory";
    private const string _FileName_DataUsageReportDateTime = "DataUsageReportDateTime";
    private const string _FileName_PreviousDriverVacantTime = "PreviousDriverVacantTime";
    private const string _FileName_DriverVacantTime = "DriverVacantTime";
    private const string _FileName_DriverPlotTime = "DriverPlotTime";
    private const string _FileName_DriverRoster = "DriverRoster";
    private const string _FileName_WideAreaDeplotRemainingTime = "WideAreaDeplotRemainingTime";
    private const string _FileName_MaliciousOfflinePenaltyRemainingTime = "MaliciousOfflinePenaltyRemainingTime";
    private const string _FileName_UploadServiceMessages = "UploadServiceMessages";
    private const string _FileName_SamsungKnox = "SamsungKnox";

    #endregion

    #endregion // Constants

    #region Fields
    /// <summary>
    /// Cache of deserialized objects, keyed by the full file path. Retrieve methods hand back the
    /// stored instance itself, so changes a caller makes to a returned object are seen by later
    /// reads of the same path until it is saved again or ClearCachedData runs. A cached value is
    /// used only when it is of the requested type.
    /// </summary>
    private readonly ConcurrentDictionary<string, object> _Cache = new ConcurrentDictionary<string, object>();

    /// <summary>
    /// Root for every relative path in this class. It is set in the constructor before anything is
    /// read.
    /// </summary>
    private readonly string _BasePath;
    /// <summary>
    /// Backing fields for the meter totals. A value of zero or less means the file has not been
    /// loaded yet, so the getter reads it again.
    /// </summary>
    private double _OdometerMeters;
    private double _LifetimeJobMeters;
    private double _LifetimeShiftMeters;
    /// <summary>
    /// Null until LifetimeJobPriceComponents first loads or migrates it. After that, the lifetime
    /// cent properties change only this in-memory object.
    /// </summary>
    private JobPriceComponents _LifetimeJobPriceComponents;

    /// <summary>
    /// Empty or whitespace means "not loaded yet", so the getters fall back to the file.
    /// </summary>
    private string _PaymentSerialNumber = "";
    private string _PaymentTerminalModel = "";
    private string _PaymentTerminalFirmwareVersion = "";

    /// <summary>
    /// Bluetooth device addresses keyed by device type. _SavedDeviceAddressesRetrieved makes sure
    /// the file is read into this only once.
    /// </summary>
    private readonly ConcurrentDictionary<Type, string> _SavedDeviceAddresses = new ConcurrentDictionary<Type, string>();
    private bool _SavedDeviceAddressesRetrieved;

    /// <summary>
    /// In-memory copies of saved terminal details, keyed by (dispatch host, asset id, driver
    /// number). They are filled only by SaveTerminalDetails. Disk reads go through the general
    /// object cache instead.
    /// </summary>
    private readonly ConcurrentDictionary<(string, uint, int), TerminalDetails> _TerminalDetails = new ConcurrentDictionary<(string, uint, int), TerminalDetails>();
    /// <summary>
    /// Driver settings and details are keyed by (city id, driver number). As with terminal details,
    /// these are filled only when the data is saved.
    /// </summary>
    private readonly ConcurrentDictionary<(int, int), DriverSettings> _DriverSettings = new ConcurrentDictionary<(int, int), DriverSettings>();
    private readonly ConcurrentDictionary<(int, int), DriverDetails> _DriverDetails = new ConcurrentDictionary<(int, int), DriverDetails>();

    /// <summary>
    /// Loaded once from the registration number file and then kept and returned as the same list.
    /// </summary>
    private List<string> _LastCarRegistrationNumbers;

    /// <summary>
    /// Separate locks so street hail references and STAN numbers each run their
    /// read-increment-write step without another thread slipping in between.
    /// </summary>
    private readonly object _StreetHailLock = new object();
    private readonly object _StanNumberLock = new object();
    /// <summary>
    /// One lock object per path string, created on demand by ThreadSafeWrite. The key is the path
    /// exactly as passed, so a file reached once by a relative path and once by an absolute path
    /// gets two different locks.
    /// </summary>
    private readonly ConcurrentDictionary<string, object> _WriteLocks = new ConcurrentDictionary<string, object>();
    /// <summary>
    /// Shifts whose meter data still needs an acknowledgement from the server. The background loop
    /// removes each one once the server confirms it.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, ShiftDataExtended> _ShiftDataAwaitingUpload = new ConcurrentDictionary<Guid, ShiftDataExtended>();

    /// <summary>
    /// Counter for ShiftNumber on shifts newly added by SaveShiftData. It lives only in memory and
    /// starts at zero in each process.
    /// </summary>
    private ulong _LastSoftmeterShiftNumber;
    /// <summary>
    /// 1 while CheckShiftDataAwaitingUploadAsync is running and 0 otherwise. It is switched with
    /// Interlocked so only one loop runs at a time.
    /// </summary>
    private int _ShiftDataUploadCheckRunning;

    #endregion

    #region Construction & Initiatilization

    /// <summary>
    /// Reads the previous session's dispatch status, soft meter state and crash log once, at
    /// construction. _BasePath must be set first because every read combines paths with it.
    /// </summary>
    private LocalStorage()
    {
        _BasePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        LastSessionDispatchStatus = RetrieveDispatchStatus();
        LastSoftMeterState = RetrieveSoftMeterState();
        // Reading the crash log also blanks the file. From then on only this property holds the
        // previous session's log.
        LastSessionCrashLog = ResetLastSessionCrashLog();
    }

    /// <summary>
    /// Created eagerly with the type, so the startup reads in the constructor happen on first use
    /// of the class.
    /// </summary>
    public static LocalStorage Instance { get; } = new LocalStorage(); 

    #endregion // Construction & Initiatilization

    #region Properties

    /// <summary>
    /// Snapshots taken at construction. Later saves update the files but not these properties.
    /// </summary>
    public DispatchStatus LastSessionDispatchStatus { get; private set; }
    public string? LastSessionCrashLog { get; private set; }
    public Core.SoftMeterStateObject LastSoftMeterState { get; private set; }

    public string EncryptedMobileSessionToken
    {
        get
        {
            // TryReadText returns "" when the file is missing or unreadable, so the getter never
            // returns null from a failed read.
            TryReadText(_FileName_EncryptedMobileSessionToken, out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite(_FileName_EncryptedMobileSessionToken, value.ToString());
        }
    }

    /// <summary>
    /// The last logon response, encrypted with the city's logon response key, and the encryption
    /// value it was encrypted with; together they let a restart take the logon up again.
    /// </summary>
    public string StoredResponseLogon
    {
        get
        {
            TryReadText("StoredResponseLogon", out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite("StoredResponseLogon", value);
        }
    }

    public string StoredResponseLogonEncryption
    {
        get
        {
            TryReadText("StoredResponseLogonEncryption", out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite("StoredResponseLogonEncryption", value);
        }
    }

    /// <summary>
    /// Decrypts Base64 text stored AES-256 encrypted (as the dispatch link's AESCypher does) with
    /// the key text and the Base64 IV stored beside it.
    /// </summary>
    public static string DecryptString(string key, string encryption, string cypherText)
    {
        // The key string is turned into bytes as UTF-8 and the IV is Base64-decoded, so both must
        // match what the encrypting side used.
        return new Shared.AESCypher(AESKeySize.Bits256, Encoding.UTF8.GetBytes(key), Convert.FromBase64String(encryption)).Decrypt(cypherText);
    }

    /// <summary>
    /// Whether a dispatch status was saved in the last session, and how many seconds before the
    /// given time it was saved.
    /// </summary>
    public (bool valid, double timeSinceLastSavedStatus_s) GetActiveLogonTime(DateTime receivedTime_UTC)
    {
        var lastSave = LastSessionDispatchStatus;
        // A SaveTime_UTC still at its default means RetrieveBinaryData found no usable file and
        // gave back a fresh DispatchStatus. In that case no elapsed time is reported.
        if (lastSave.SaveTime_UTC == default)
        {
            return (false, 0);
        }
        // Example: saved at 10:00:00 UTC and received at 10:00:30 UTC gives (true, 30).
        return (true, (receivedTime_UTC - lastSave.SaveTime_UTC).TotalSeconds);
    }

    public string DownloadedAppVersion
    {
        get
        {
            TryReadText(_FileName_DownloadedAppVersion, out var data);
            // A stored version whose APK the native layer no longer reports as downloaded is
            // cleared. The setter writes "" so later reads skip this check.
            if (!string.IsNullOrEmpty(data) && !AppState.NativeSystem.IsApkDownloaded(data))
            {
                data = "";
                DownloadedAppVersion = "";
            }
            return data;
        }
        set
        {
            ThreadSafeWrite(_FileName_DownloadedAppVersion, value);
        }
    }

    public int LatestCityId
    {
        get
        {
            // A missing or non-numeric file reads as 0, which callers see as "no city stored". The
            // fleet sequence below works the same way.
            if (TryReadText(_FileName_CityId, out var data) && int.TryParse(data, out var value))
                return value;

            return 0;
        }
        set
        {
            ThreadSafeWrite(_FileName_CityId, value.ToString());
        }
    }

    public int LatestFleetSeq
    {
        get
        {
            if (TryReadText(_FileName_FleetSeq, out var data) && int.TryParse(data, out var value))
                return value;

            return 0;
        }
        set
        {
            ThreadSafeWrite(_FileName_FleetSeq, value.ToString());
        }
    }

    public string LatestCarNumber
    {
        get
        {
            // Unlike the numeric properties, a car number file is returned as written, with no
            // parsing.
            if (TryReadText(_FileName_CarNumber, out var value))
                return value;

            return "";
        }
        set
        {
            ThreadSafeWrite(_FileName_CarNumber, value.ToString());
        }
    }

    public bool WasLastShutdownCrash
    {
        get
        {
            // Falls back to false when the file is missing or is not "True"/"False" as written by
            // bool.ToString.
            if (TryReadText(_FileName_WasLastShutdownCrash, out var data) && bool.TryParse(data, out var value))
                return value;

            return false;
        }
        set
        {
            ThreadSafeWrite(_FileName_WasLastShutdownCrash, value.ToString());
        }
    }
    /// <summary>
    /// Looks only at the backing field and never reads the file, so it reports "Device Id" until
    /// PaymentSerialNumber has been read or set in this process.
    /// </summary>
    public string PaymentSerialNumberType => string.IsNullOrWhiteSpace(_PaymentSerialNumber) ? "Device Id" : "Terminal S/N";
    public string PaymentSerialNumber 
    {
        get 
        {
            // The stored file is tried first. If it is missing, the device id from the resolved
            // IDeviceInfo is used instead. That fallback is kept in the field but not written to
            // disk.
            if (string.IsNullOrWhiteSpace(_PaymentSerialNumber) && !TryReadText(_FileName_PaymentSerialNumber, out _PaymentSerialNumber))
                if (AppState.TryResolveIoCProvider(out IDeviceInfo devideInfo))
                    _PaymentSerialNumber = devideInfo.GetDeviceId();
            return _PaymentSerialNumber;
        }
        set
        {
            _PaymentSerialNumber = value;
            ThreadSafeWrite(_FileName_PaymentSerialNumber, _PaymentSerialNumber);
        }
    }

    public string PaymentTerminalModel
    {
        get
        {
            // A missing file leaves the field empty, so every later read tries the file again
            // until a model is set.
            if (string.IsNullOrWhiteSpace(_PaymentTerminalModel) && !TryReadText(_FileName_PaymentTerminalModel, out _PaymentTerminalModel))
                _PaymentTerminalModel = "";
            return _PaymentTerminalModel;
        }
        set
        {
            _PaymentTerminalModel = value;
            ThreadSafeWrite(_FileName_PaymentTerminalModel, _PaymentTerminalModel);
        }
    }
    public string PaymentTerminalFirmwareVersion
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_PaymentTerminalFirmwareVersion))
                TryReadText(_FileName_PaymentTerminalFirmwareVersion, out _PaymentTerminalFirmwareVersion);
            return _PaymentTerminalFirmwareVersion;
        }
        set
        {
            _PaymentTerminalFirmwareVersion = value;
            ThreadSafeWrite(_FileName_PaymentTerminalFirmwareVersion, _PaymentTerminalFirmwareVersion);
        }
    }

    public bool IsVerified
    {
        get
        {
            // Missing or unparsable content reads as false.
            return TryReadText(_FileName_IsVerified, out var data) && bool.TryParse(data, out var isVerified) ? isVerified : false;
        }
        set
        {
            ThreadSafeWrite(_FileName_IsVerified, value.ToString());
        }
    }

    public bool CachedOfflineModeDoesNotRequireInternet
    {
        get
        {
            // Unlike IsVerified, missing or unparsable content reads as true here.
            return TryReadText(_FileName_CachedOfflineModeDoesNotRequireInternet, out var data) && bool.TryParse(data, out var doesNotRequireInternet) ? doesNotRequireInternet : true;
        }
        set
        {
            ThreadSafeWrite(_FileName_CachedOfflineModeDoesNotRequireInternet, value.ToString());
        }
    }

    public string LastUsedPaymentTerminalId
    {
        get
        {
            TryReadText(_Filename_LastUsedPaymentTerminalId, out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite(_Filename_LastUsedPaymentTerminalId, value);
        }
    }

    public double OdometerMeters
    {
        get
        {
            try
            {
                if (_OdometerMeters <= 0 && TryReadBytes(_FileName_OdometerMeters, out var data))
                {
                    _OdometerMeters = BitConverter.ToDouble(data, 0);
                }
            }
            catch { }
            return _OdometerMeters;
        }
        set
        {
            _OdometerMeters = value;
            // Stored as the 8 raw bytes from BitConverter, in the machine's byte order.
            ThreadSafeWrite(_FileName_OdometerMeters, BitConverter.GetBytes(_OdometerMeters));
        }
    }

    public string CurrentPaymentTerminalTransactionId
    {
        get
        {
            TryReadText(_FileName_CurrentPaymentTerminalTransactionId, out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite(_FileName_CurrentPaymentTerminalTransactionId, value);
        }
    }
    public string LastSuccesfulPaymentTerminalTransactionId
    {
        get
        {
            TryReadText(_FileName_LastSuccesfulPaymentTerminalTransactionId, out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite(_FileName_LastSuccesfulPaymentTerminalTransactionId, value);
        }
    }

    public double LifetimeJobMeters
    {
        get
        {
            // The length check accepts only the 8 bytes written by the setter. Any other length
            // leaves the in-memory value as it is instead of throwing.
            if (_LifetimeJobMeters <= 0 && TryReadBytes(_FileName_LifetimeJobMeters, out var data) && data.Length == 8)
            {
                _LifetimeJobMeters = BitConverter.ToDouble(data, 0);
            }
            return _LifetimeJobMeters;
        }
        set
        {
            _LifetimeJobMeters = value;
            ThreadSafeWrite(_FileName_LifetimeJobMeters, BitConverter.GetBytes(_LifetimeJobMeters));
        }
    }

    public double LifetimeShiftMeters
    {
        get
        {
            if (_LifetimeShiftMeters <= 0 && TryReadBytes(_FileName_LifetimeShiftMeters, out var data) && data.Length == 8)
            {
                _LifetimeShiftMeters = BitConverter.ToDouble(data, 0);
            }
            return _LifetimeShiftMeters;
        }
        set
        {
            _LifetimeShiftMeters = value;
            ThreadSafeWrite(_FileName_LifetimeShiftMeters, BitConverter.GetBytes(_LifetimeShiftMeters));
        }
    }

    public void SaveLifetimeAccumulatedPriceDetails()
    {
        // Nothing is written before LifetimeJobPriceComponents has been loaded, because the cent
        // setters only change the in-memory object. This file uses DataContractSerializer, not the
        // JsonSerializer path used for other objects, and the getter reads it the same way.
        if (_LifetimeJobPriceComponents != null)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractSerializer ser = new DataContractSerializer(_LifetimeJobPriceComponents.GetType());
                    ser.WriteObject(ms, _LifetimeJobPriceComponents);
                    ThreadSafeWrite(_FileName_LifetimeAccumulatedPriceDetails, ms.ToArray());
                }
            }
            catch (Exception)
            {
            }
        }
    }

    public JobPriceComponents LifetimeJobPriceComponents
    {
        get
        {
            if (_LifetimeJobPriceComponents == null)
            {
                try
                {
                    // Delete Legacy (< 4.6.2) Lifetime Jobs
                    if (TryReadText(_FileName_LifetimeAccumulatedIncome, out var data))
                    {
                        // An unparsable legacy value becomes 0.
                        int.TryParse(data, out var value);
                        _LifetimeJobPriceComponents = new JobPriceComponents { MeteredFareCents = value };
                        DeleteFile(_FileName_LifetimeAccumulatedIncome);
                    }
                    else if (TryReadBytes(_FileName_LifetimeAccumulatedPriceDetails, out var fileBytes))
                    {
                        using (MemoryStream stream = new MemoryStream(fileBytes))
                        {
                            DataContractSerializer ser = new DataContractSerializer(typeof(JobPriceComponents));
                            // Content that deserializes to something other than JobPriceComponents
                            // is replaced by an empty object rather than null.
                            _LifetimeJobPriceComponents = ser.ReadObject(stream) as JobPriceComponents ?? new JobPriceComponents();
                        }
                    }
                    else
                    {
                        _LifetimeJobPriceComponents = new JobPriceComponents();
                    }
                }
                catch (Exception)
                {
                    _LifetimeJobPriceComponents = new JobPriceComponents();
                }
            }
            return _LifetimeJobPriceComponents;
        }
    }
    /// <summary>
    /// These accessors go through LifetimeJobPriceComponents, so the first use loads or migrates
    /// the totals. A set is not persisted until SaveLifetimeAccumulatedPriceDetails is called.
    /// </summary>
    public int LifetimeAccumulatedMeteredFareCents
    {
        get => LifetimeJobPriceComponents.MeteredFareCents;
        set => LifetimeJobPriceComponents.MeteredFareCents = value;
    }
    public int LifetimeAccumulatedTollsCents
    {
        get => LifetimeJobPriceComponents.TollsCents;
        set => LifetimeJobPriceComponents.TollsCents = value;
    }
    public int LifetimeAccumulatedLeviesCents
    {
        get => LifetimeJobPriceComponents.LeviesCents;
        set => LifetimeJobPriceComponents.LeviesCents = value;
    }
    public int LifetimeAccumulatedTipsCents
    {
        get => LifetimeJobPriceComponents.TipsCents;
        set => LifetimeJobPriceComponents.TipsCents = value;
    }
    public int LifetimeAccumulatedTaxCents
    {
        get => LifetimeJobPriceComponents.TaxCents;
        set => LifetimeJobPriceComponents.TaxCents = value;
    }

    public DateTime LoggedInMarker
    {
        get
        {
            DateTime result = DateTime.MinValue;

            if (TryReadBytes(_FileName_LoggedInMarker, out var data))
            {
                // The file holds the 8-byte DateTime.ToBinary form, which keeps the DateTimeKind.
                // A missing file gives DateTime.MinValue.
                result = DateTime.FromBinary(BitConverter.ToInt64(data, 0));
            }

            return result;
        }
        set
        {
            ThreadSafeWrite(_FileName_LoggedInMarker, BitConverter.GetBytes(value.ToBinary()));
        }
    }

    public string GetStanNumber()
    {
        // Monitor locks are re-entrant, so GenerateRRN and IncrementStanNumber can call this while
        // already holding the same lock.
        lock (_StanNumberLock)
        {
            if (!TryReadText(_FileName_STANNumber, out string data))
            {
                // The first read on a device seeds the counter file with "000001", so that number
                // is the first one handed out.
                data = "000001";
                UnSafeWrite(_FileName_STANNumber, data);
            }
            return data;
        }
    }

    /// <summary>
    /// Returns the next reference number, kept across restarts in a text file. The sequence runs 1
    /// to 65535 and then starts over at 1, so 0 is never returned.
    /// </summary>
    public ushort GenerateStreetHailReference()
    {
        lock (_StreetHailLock)
        {
            ushort crntValue = 0;
            if (TryReadText(_FileName_StreetHailReference, out var data))
            {
                // A missing or unparsable file leaves 0, so the first reference is 1.
                ushort.TryParse(data, out crntValue);
            }

            // Example: a stored "65535" yields 1, not an overflow to 0.
            if (crntValue == ushort.MaxValue)
            {
                crntValue = 1;
            }
            else
            {
                crntValue++;
            }

            // The write happens inside the lock, so two callers can never get the same value.
            UnSafeWrite(_FileName_StreetHailReference, crntValue.ToString());
            return crntValue;
        }
    }

    /// <summary>
    /// Hands out the current STAN and then advances the counter, all under one lock so the pair
    /// cannot interleave with another caller.
    /// </summary>
    public void GenerateRRN(out string stanNumber, out string rrn)
    {
        lock(_StanNumberLock)
        {
            stanNumber = GetStanNumber();
            string rrnTID = AuthorizationMelbemexSybeno.TerminalTID ?? "";
            // Only the last two characters of the terminal TID are used, and "00" stands in when
            // fewer than two are available. Example: TID "12345678" and STAN "000001" give RRN
            // "000078000001".
            rrnTID = (rrnTID.Length >= 2) ? rrnTID.Substring(rrnTID.Length - 2) : "00";
            rrn = "0000"+ rrnTID + stanNumber;
            IncrementStanNumber();
        }
    }

    public string IncrementStanNumber()
    {
        lock (_StanNumberLock)
        {
            // A stored value that is not numeric restarts the count, so the next value is 2.
            if (!int.TryParse(GetStanNumber(), out var crntValue))
            {
                crntValue = 1;
            }

            // The modulo keeps six digits. Example: "999999" becomes 1000000 % 1000000 = 0,
            // written as "000000", and "000041" becomes "000042".
            crntValue = ++crntValue % 1000000;
            var newValue = crntValue.ToString("D6");
            UnSafeWrite(_FileName_STANNumber, newValue);
            return newValue;
        }
    }
    public ConcurrentDictionary<Type, string> SavedDeviceAddresses
    {
        get
        {
            // The file is read only on the first access. Add and Remove keep the dictionary
            // current afterwards. Even after a read failure the flag is set, so it is not tried
            // again.
            if (!_SavedDeviceAddressesRetrieved)
            {
                try
                {
                    if (TryReadBytes(_FileName_BluetoothDevices, out var bytes))
                    {
                        using (MemoryStream ms = new MemoryStream(bytes))
                        {
                            DataContractSerializer ser = new DataContractSerializer(typeof(KeyValuePair<string, string>[]));
                            if (ser.ReadObject(ms) is KeyValuePair<string, string>[] result)
                            {
                                foreach (var item in result)
                                {
                                    // Keys are stored as Type.ToString(). Entries whose name
                                    // Type.GetType cannot resolve in this process are skipped
                                    // rather than failing the whole load.
                                    if (Type.GetType(item.Key) is Type deviceType)
                                        _SavedDeviceAddresses[deviceType] = item.Value;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "Error on save device address", ex);
                }
                _SavedDeviceAddressesRetrieved = true;
            }
            return _SavedDeviceAddresses;
        }
    }

    public void AddSavedDeviceAddress(Type deviceType, string address)
    {
        try
        {
            // The whole in-memory set is written back. Entries that so far exist only on disk are
            // kept only if SavedDeviceAddresses was read before this call.
            _SavedDeviceAddresses[deviceType] = address;

            using (MemoryStream ms = new MemoryStream())
            {
                var saveDeviceAddresses = _SavedDeviceAddresses.Select(x => new KeyValuePair<string, string>(x.Key.ToString(), x.Value)).ToArray();
                DataContractSerializer ser = new DataContractSerializer(saveDeviceAddresses.GetType());
                ser.WriteObject(ms, saveDeviceAddresses);
                ThreadSafeWrite(_FileName_BluetoothDevices, ms.ToArray());
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on add saved device address", ex);
        }
    }

    public void RemoveSavedDeviceAddress(Type deviceType)
    {
        try
        {
            // As in Add, the full remaining set overwrites the file, so removing the last entry
            // leaves an empty array on disk rather than deleting the file.
            _SavedDeviceAddresses.TryRemove(deviceType);

            using (MemoryStream ms = new MemoryStream())
            {
                var saveDeviceAddresses = _SavedDeviceAddresses.Select(x => new KeyValuePair<string, string>(x.Key.ToString(), x.Value)).ToArray();
                DataContractSerializer ser = new DataContractSerializer(saveDeviceAddresses.GetType());
                ser.WriteObject(ms, saveDeviceAddresses);
                ThreadSafeWrite(_FileName_BluetoothDevices, ms.ToArray());
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on remove saved device address", ex);
        }
    }

    public void SaveSentMessageHistory(string driverNumber, List<MessageData> sentMessages)
    {
        // One file per driver number under the sent-message folder. The list is cached and
        // serialized as a whole.
        SaveBinaryData(_FolderName_SentMessageHistory, driverNumber, sentMessages);
    }

    public List<MessageData> RetrieveSentMessageHistory(string driverNumber)
    {
        List<MessageData> sentMessages;
        // A missing or unreadable file gives an empty list, so the loop below never sees null.
        RetrieveBinaryData(_FolderName_SentMessageHistory, driverNumber, out sentMessages);

        DateTime currDateTime = DateTime.Now;
        // Runs backwards so RemoveAt does not shift items that are still to be checked. Messages
        // more than two days older than the local time now are dropped from the returned list. The
        // file is not rewritten here.
        for (int i = sentMessages.Count - 1; i >= 0; i--)
        {
            var item = sentMessages[i];
            if ((currDateTime - item.MessageDateTime).TotalDays > 2)
            {
                sentMessages.RemoveAt(i);
            }
        }
        return sentMessages;
    }

    #region Custom Fleet Screen - Flic2

    /// <summary>
    /// The Flic2 getters return an empty array when no file exists for the address, never null.
    /// Each kind of value lives in its own folder, one file per address name.
    /// </summary>
    public byte[] GetFlic2PairingIdAndKey(string addressName)
    {
        RetrieveNullableBinaryData(_FolderName_Flic2PairingIdAndKeys, addressName, out byte[] result);
        return result ?? Array.Empty<byte>();
    }

    public void SetFlic2PairingIdAndKey(string addressName, byte[] value)
    {
        SaveBinaryData(_FolderName_Flic2PairingIdAndKeys, addressName, value);
    }

    public byte[] GetFlic2EventCount(string addressName)
    {
        RetrieveNullableBinaryData(_FolderName_Flic2EventCounts, addressName, out byte[] result);
        return result ?? Array.Empty<byte>();
    }

    public void SetFlic2EventCount(string addressName, byte[] value)
    {
        SaveBinaryData(_FolderName_Flic2EventCounts, addressName, value);
    }

    public byte[] GetFlic2BootId(string addressName)
    {
        RetrieveNullableBinaryData(_FolderName_Flic2BootIds, addressName, out byte[] result);
        return result ?? Array.Empty<byte>();
    }

    public void SetFlic2BootId(string addressName, byte[] value)
    {
        SaveBinaryData(_FolderName_Flic2BootIds, addressName, value);
    }

    #endregion

    #region Custom Sybeno Screen
    /// <summary>
    /// RetrieveBinaryData creates an empty set when the file is missing, so in practice this does
    /// not return null.
    /// </summary>
    public HashSet<string>? GetSybenoFilesApplied(string serialNumber)
    {
        RetrieveBinaryData(_FolderName_SybenoFilesApplied, serialNumber, out HashSet<string>? result);
        return result;
    }

    public void AddSybenoFileApplied(string serialNumber, string appliedVersion)
    {
        // A read failure yields an empty set. Adding to it and saving would then replace an
        // unreadable file with a set holding only this version.
        RetrieveBinaryData(_FolderName_SybenoFilesApplied, serialNumber, out HashSet<string>? result);
        result.Add(appliedVersion);
        SaveBinaryData(_FolderName_SybenoFilesApplied, serialNumber, result);
    }

    public string SybenoUpdateLog
    {
        get
        {
            TryReadText(_FileName_SybenoUpdateLog, out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite(_FileName_SybenoUpdateLog, value);
        }
    }

    public string SybenoSerialNumberForManifestVersion
    {
        get
        {
            TryReadText(_FileName_SybenoSerialNumberForManifestVersion, out var data);
            return data;
        }
        set
        {
            ThreadSafeWrite(_FileName_SybenoSerialNumberForManifestVersion, value);
        }
    }

    /// <summary>
    /// Removes the stored manifest serial number and every file directly inside the packages
    /// folder. Subfolders are not touched.
    /// </summary>
    public void DeleteSybenoPackages()
    {
        try
        {
            DeleteFile(_FileName_SybenoSerialNumberForManifestVersion);
            DeleteDirectoryContents(_FolderName_SybenoPackages);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Exception Deleting Sybeno Packages from local stroage", ex);
        }
    }

    public void SaveSybenoPackage(string fileName, Stream inStream)
    {
        var relativePath = Path.Combine(_FolderName_SybenoPackages, fileName);
        // The stream is copied from its current position into the file under the per-path lock.
        // The parent folder is created if needed.
        ThreadSafeWrite(relativePath, inStream);
    }

    public byte[] RetrieveSybenoFile(string filename)
    {
        var relativePath = Path.Combine(_FolderName_SybenoPackages, filename);
        // A missing package yields an empty array rather than null.
        TryReadBytes(relativePath, out var result);
        return result ?? Array.Empty<byte>();
    }

    public bool IsIngeicoPackageNew(string fileName)
    {
        // True when no file with exactly this name is in the packages folder, which includes the
        // case where the folder does not exist.
        return !GetFileNames(_FolderName_SybenoPackages).Contains(fileName);
    }

    #endregion

    public void SaveClientSettingsFile(string fileName, string content)
    {
        // Client settings are plain text files named by the caller, inside the ClientConfig
        // folder.
        var relativePath = Path.Combine(_FolderName_ClientConfig, fileName);
        ThreadSafeWrite(relativePath, content);
    }

    public string RetrieveClientSettingsFile(string fileName)
    {
        var relativePath = Path.Combine(_FolderName_ClientConfig, fileName);
        TryReadText(relativePath, out var result);
        return result;
    }

    public void SaveConfigSet(string dispatchServerUri
                            , int cityID
                            , int fleetSequenceNumber
                            , VehicleModuleType vehicleModuleType
                            , uint versionNumber
                            , byte[] data)
    {
        try
        {
            // Earlier versions of the same module are deleted first, so each module keeps one
            // file. That deletion uses AppState.StorageSecure.DispatchServerUri rather than the
            // dispatchServerUri argument, so it works on that folder.
            DeleteConfigSet(cityID, fleetSequenceNumber, vehicleModuleType);
            // Example: module type X with version 12 is stored as "X.12" under
            // Configuration/<server>/<city>/<fleet>.
            var fileName = vehicleModuleType.ToString() + _ConfigurationDelimiter + versionNumber;
            var relativePath = _FolderName_Configuration;
            relativePath = Path.Combine(relativePath, dispatchServerUri);
            relativePath = Path.Combine(relativePath, cityID.ToString());
            relativePath = Path.Combine(relativePath, fleetSequenceNumber.ToString());
            relativePath = Path.Combine(relativePath, fileName);
            ThreadSafeWrite(relativePath, data);
        }
        catch (Exception)
        {
        }
    }

    public ConfigSet[] RetrieveConfigSets(string dispatchServerUri, int cityID, int fleetSequenceNumber)
    {
        try
        {
            var result = new ConcurrentBag<ConfigSet>();
            var relativePath = _FolderName_Configuration;
            relativePath = Path.Combine(relativePath, dispatchServerUri);
            relativePath = Path.Combine(relativePath, cityID.ToString());
            relativePath = Path.Combine(relativePath, fleetSequenceNumber.ToString());
            var fileNames = GetFileNames(relativePath);
            foreach (var fileName in fileNames)
            {
                // A name yields a ConfigSet only when it splits into exactly two parts, the first
                // a VehicleModuleType name (case-sensitive) and the second an unsigned version.
                // Other files are logged and skipped.
                var parts = fileName.Split(_ConfigurationDelimiter);
                if (parts.Length == 2
                && Enum.TryParse(parts[0], false, out VehicleModuleType vehicleModuleType)
                && uint.TryParse(parts[1], out var versionNumber))
                {
                    var filePath = Path.Combine(relativePath, fileName);
                    // If the file vanishes between the listing and the read, the set is still
                    // returned with empty SourceBytes.
                    TryReadBytes(filePath, out var data);
                    ConfigSet configSet = new ConfigSet
                    {
                        ModuleType = vehicleModuleType,
                        VersionNumber = versionNumber,
                        SourceBytes = data ?? new byte[0],
                    };
                    result.Add(configSet);
                }
                else
                {
                    Logger.LogWarning(EventName, $"RetrieveConfigSets: Could not parse '{fileName}' into VehicleModuleType_VersionNumber.");
                }
            }
            // The bag does not keep the directory order, so callers should not rely on the order
            // of the array.
            return result.ToArray();
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on retrieve ConfigSets", ex);
            return Array.Empty<ConfigSet>();
        }
    }

    public void DeleteConfigSet(int cityID, int fleetSequenceNumber, VehicleModuleType vehicleModuleType)
    {
        try
        {
            var relativePath = _FolderName_Configuration;
            relativePath = Path.Combine(relativePath, AppState.StorageSecure.DispatchServerUri);
            relativePath = Path.Combine(relativePath, cityID.ToString());
            relativePath = Path.Combine(relativePath, fleetSequenceNumber.ToString());
            // Including the delimiter in the prefix keeps other module types whose names start
            // with the same letters. Example: prefix "X." matches "X.3" but not "XY.3".
            var fileNamePrefix = vehicleModuleType + "" + _ConfigurationDelimiter;
            DeleteDirectoryContents(relativePath, fileNamePrefix);
        }
        catch (Exception)
        {
        }
    }
    public void DeleteConfigSets(string dispatchServerUri, int cityID, int fleetSequenceNumber)
    {
        try
        {
            var relativePath = _FolderName_Configuration;
            relativePath = Path.Combine(relativePath, dispatchServerUri);
            relativePath = Path.Combine(relativePath, cityID.ToString());
            relativePath = Path.Combine(relativePath, fleetSequenceNumber.ToString());
            // Removes every file directly in that fleet's folder, for all module types.
            DeleteDirectoryContents(relativePath);
        }
        catch (Exception)
        {
        }
    }

    public TerminalDetails? GetTerminalDetails(int driverNumber)
    {
        TerminalDetails? result;
        var assetId = AppState.StorageSecure.AssetId;
        // Terminal details are split by dispatch host and asset id, so switching server or vehicle
        // does not return another setup's data.
        var hostname = TryGetHostName(AppState.StorageSecure.DispatchServerUri);
        if (_TerminalDetails.TryGetValue((hostname, assetId, driverNumber), out var savedData))
        {
            result = savedData;
        }
        else
        {
            var subDirectoryName = Path.Combine(_FolderName_TerminalDetails, hostname, assetId.ToString(CultureInfo.InvariantCulture));
            // When nothing is held in memory, RetrieveBinaryData returns a new TerminalDetails for
            // a missing file, so callers get an empty object rather than null.
            RetrieveBinaryData(subDirectoryName, driverNumber.ToString(CultureInfo.InvariantCulture), out result);
        }
        return result;
    }

    public void SaveTerminalDetails(int driverNumber, LoginResponseData loginResponseData)
    {
        try
        {
            var assetId = AppState.StorageSecure.AssetId;
            var hostname = TryGetHostName(AppState.StorageSecure.DispatchServerUri);
            var value = new TerminalDetails
            {
                SystemId = loginResponseData.SystemID,
                CityId = loginResponseData.Fleet.CityID,
                CarNumber = loginResponseData.Vehicle.CarNumber,
                RegistrationNumber = loginResponseData.RegistrationNumber
            };
            // The in-memory entry is updated before the write, so later gets in this process see
            // the new value even if the disk write fails.
            _TerminalDetails[(hostname, assetId, driverNumber)] = value;
            var subDirectoryName = Path.Combine(_FolderName_TerminalDetails, hostname, assetId.ToString(CultureInfo.InvariantCulture));
            SaveBinaryData(subDirectoryName, driverNumber.ToString(CultureInfo.InvariantCulture), value);
        }
        catch (Exception)
        {
        }
    }

    private string TryGetHostName(string url, string defaultValue = "Unknown")
    {
        try
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    var uri = new Uri(url);
                    return uri.Host;
                }
                else
                {
                    return url;
                }
            }
        }
        catch (Exception)
        {
        }
        return defaultValue;
    }

    public DriverDetails? GetDriverDetails(int cityId, int driverNumber)
    {
        DriverDetails? result;
        // The in-memory dictionary answers first. Otherwise the per-city file is read through the
        // object cache, and a missing file yields a new, empty DriverDetails.
        if (_DriverDetails.TryGetValue((cityId, driverNumber), out var savedData))
        {
            result = savedData;
        }
        else
        {
            var subDirectoryName = Path.Combine(_FolderName_DriverDetails, cityId.ToString());
            RetrieveBinaryData(subDirectoryName, driverNumber.ToString(), out result);
        }
        return result;
    }

    public void SaveDriverDetails(int cityId, int driverNumber, DriverDetails driverDetails)
    {
        try
        {
            // Errors are swallowed, so a failed save leaves only the in-memory dictionary updated.
            _DriverDetails[(cityId, driverNumber)] = driverDetails;
            var subDirectoryName = Path.Combine(_FolderName_DriverDetails, cityId.ToString());
            SaveBinaryData(subDirectoryName, driverNumber.ToString(), driverDetails);
        }
        catch (Exception)
        {
        }
    }

    public DriverSettings GetDriverSettings(int cityId, int driverNumber)
    {
        DriverSettings? result;
        if (_DriverSettings.TryGetValue((cityId, driverNumber), out var savedData))
        {
            result = savedData;
        }
        else
        {
            var subDirectoryName = Path.Combine(_FolderName_DriverSettings, cityId.ToString());
            RetrieveBinaryData(subDirectoryName, driverNumber.ToString(), out result);
        }
        return result;
    }

    public void SaveDriverSettings(int cityId, int driverNumber, DriverSettings driverSettings)
    {
        try
        {
            _DriverSettings[(cityId, driverNumber)] = driverSettings;
            var subDirectoryName = Path.Combine(_FolderName_DriverSettings, cityId.ToString());
            SaveBinaryData(subDirectoryName, driverNumber.ToString(), driverSettings);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Completed jobs are kept in one dictionary per driver and filtered here to jobs started
    /// within the last 14 days. The result is a new dictionary, so changes to it do not reach the
    /// cache or the file.
    /// </summary>
    public ConcurrentDictionary<int, JobData> TryGetCompletedJobs(int driverNumber)
    {
        RetrieveBinaryData(_FolderName_JobHistory, driverNumber.ToString(), out ConcurrentDictionary<int, JobData> value);

        var expiry = DateTime.Now.AddDays(-_JobHistoryDays);
        value = new ConcurrentDictionary<int, JobData>(value.Where(x => x.Value.JobStartDateTime >= expiry));
        return value;
    }

    public ConcurrentQueue<JobData> TryGetOfflineJobs(int driverNumber)
    {
        // The offline and onboard queues per driver are filtered through RetrieveOrderedJobs,
        // which also drops null entries and entries without a job packet.
        return RetrieveOrderedJobs(_FolderName_OfflineJobs, driverNumber, _JobHistoryDays);
    }

    public ConcurrentQueue<JobData> TryGetOnboardJobs(int driverNumber)
    {
        return RetrieveOrderedJobs(_FolderName_OnboardJobs, driverNumber, _JobHistoryDays);
    }

    #region Deprecated Job Methods

    /// <summary>
    /// The same storage as the driver-number methods above, with the driver number taken from
    /// AppState.Vehicle at call time. Changing drivers between a get and a set therefore points
    /// them at different files.
    /// </summary>
    public ConcurrentDictionary<int, JobData> CompletedJobs
    {
        get
        {
            RetrieveBinaryData(_FolderName_JobHistory, AppState.Vehicle.DriverNumber.ToString(), out ConcurrentDictionary<int, JobData> value);

            var expiry = DateTime.Now.AddDays(-_JobHistoryDays);
            value = new ConcurrentDictionary<int, JobData>(value.Where(x => x.Value.JobStartDateTime >= expiry));
            return value;
        }
        set
        {
            SaveBinaryData(_FolderName_JobHistory, AppState.Vehicle.DriverNumber.ToString(), value);
        }
    }

    public ConcurrentQueue<JobData> OnboardJobs
    {
        get
        {
            return RetrieveOrderedJobs(_FolderName_OnboardJobs, AppState.Vehicle.DriverNumber, _JobHistoryDays);
        }
        set
        {
            SaveBinaryData(_FolderName_OnboardJobs, AppState.Vehicle.DriverNumber.ToString(), value);
        }
    }

    public ConcurrentBag<UploadData> UploadServiceMessages
    {
        get
        {
            // Stored directly under _BasePath. A missing or unreadable file yields a new bag, so
            // the getter never returns null.
            if (RetrieveBinaryData(_FileName_UploadServiceMessages, out ConcurrentBag<UploadData> data))
            {
                return data;
            }
            return new ConcurrentBag<UploadData>();
        }
        set
        {
            SaveBinaryData(_FileName_UploadServiceMessages, value);
        }
    }


    public ConcurrentQueue<JobData> OfflineJobs
    {
        get
        {
            return RetrieveOrderedJobs(_FolderName_OfflineJobs, AppState.Vehicle.DriverNumber, _JobHistoryDays);
        }
        set
        {
            SaveBinaryData(_FolderName_OfflineJobs, AppState.Vehicle.DriverNumber.ToString(), value);
        }
    }

    /// <summary>
    /// Abandoned jobs use the uncompleted-job folder and the same 14-day filter as the other
    /// queues.
    /// </summary>
    public ConcurrentQueue<JobData> AbandonedJobs
    {
        get
        {
            return RetrieveOrderedJobs(_FolderName_UncompletedJobHistory, AppState.Vehicle.DriverNumber, _JobHistoryDays);
        }
        set
        {
            SaveBinaryData(_FolderName_UncompletedJobHistory, AppState.Vehicle.DriverNumber.ToString(), value);
        }
    }

    #endregion Deprecated Job Methods

    public List<ShiftDataExtended> RetrieveShiftHistory(int driverNumber)
    {
        RetrieveBinaryData(_FolderName_ShiftHistory, driverNumber.ToString(), out List<ShiftDataExtended> result);

        // The cutoff is 100 days before now in UTC, compared with ShiftEnd. The filtered copy is
        // what SaveShiftData writes back, so pruned shifts are removed from the file then.
        var shiftHistoryDaysAgo_UTC = DateTime.UtcNow.AddDays(-_ShiftHistoryDays);
        result = new List<ShiftDataExtended>(result.Where(x => x.ShiftEnd >= shiftHistoryDaysAgo_UTC));
        return result;
    }

    public void SaveShiftData(ShiftDataExtended shiftData)
    {
        var shiftHistory = RetrieveShiftHistory(shiftData.DriverNumber);
        // Shifts are matched by Id. A known Id replaces its entry in place, so saving the same
        // shift twice does not add a duplicate.
        var index = shiftHistory.FindIndex(x => x.Id == shiftData.Id);
        if (index >= 0)
        {
            shiftHistory[index] = shiftData;
        }
        else
        {
            if (AppState.CityFleetSettings.AddSoftMeterTripToShiftHistory)
            {
                // New shifts get the next number from the in-memory counter. If it wraps past
                // ulong.MaxValue to 0, it is bumped to 1, so 0 is never assigned.
                _LastSoftmeterShiftNumber++;
                if (_LastSoftmeterShiftNumber == 0)
                    _LastSoftmeterShiftNumber++;
                shiftData.ShiftNumber = _LastSoftmeterShiftNumber;
            }
            shiftHistory.Add(shiftData);
        }
        SaveBinaryData(_FolderName_ShiftHistory, shiftData.DriverNumber.ToString(), shiftHistory);
        // A shift still needing its acknowledgement is registered and the retry loop is started
        // without awaiting it. If a loop is already running, it picks the shift up on its next
        // pass.
        if (shiftData.IsAwaitingMeterShiftUploadAck)
        {
            _ShiftDataAwaitingUpload[shiftData.Id] = shiftData;
            CheckShiftDataAwaitingUploadAsync();
        }
    }

    public List<ShiftDataExtended> CloseAllOpenShifts(DateTime shiftEnd_Utc)
    {
        List<ShiftDataExtended> result = new List<ShiftDataExtended>();
        try
        {
            // Reads every driver's shift file, not just the current driver's. Each file that
            // cannot be read gives an empty list and adds nothing.
            foreach (var item in ReadAllFiles<List<ShiftDataExtended>>(_FolderName_ShiftHistory).SelectMany(x => x))
            {
                if (!item.IsComplete)
                {
                    item.ShiftEnd = shiftEnd_Utc;
                    // An existing ShiftEndNumber is kept. Only a null one is filled from
                    // PaymentCounterProvider.
                    item.ShiftEndNumber ??= PaymentCounterProvider.GetShiftEndNumber();
                    item.GpsOdometerEnd_m = AppState.Location.OdometerMeters;
                    // SaveShiftData writes the closed shift back into its own driver's file and
                    // replaces the entry there by Id.
                    SaveShiftData(item);
                    result.Add(item);
                }
                // Shifts that are already complete but still lack the acknowledgement are queued
                // as well, so a restart resumes their upload.
                if (item.IsAwaitingMeterShiftUploadAck)
                {
                    _ShiftDataAwaitingUpload[item.Id] = item;
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, nameof(CloseAllOpenShifts), ex);
        }
        // Runs even after an exception, so shifts queued before the failure are still retried.
        CheckShiftDataAwaitingUploadAsync();
        return result;
    }

    public List<ShiftDataExtended> GetShiftsAwaitingMeterData(uint maxAttempts)
    {
        var shiftHistoryDaysAgo_UTC = DateTime.UtcNow.AddDays(-_ShiftHistoryDays);
        // Reads shifts from every driver file. A shift qualifies when it still needs meter data,
        // ended within the retention window and has had fewer attempts than the limit.
        return ReadAllFiles<List<ShiftDataExtended>>(_FolderName_ShiftHistory).SelectMany(x => x).Where(x => x.IsAwaitingDataFromMeter
        && x.ShiftEnd >= shiftHistoryDaysAgo_UTC
        && x.AttemptsToRetrieveShiftData < maxAttempts).ToList();
    }
    
    private async Task CheckShiftDataAwaitingUploadAsync()
    {
        // Only the caller that moves the flag from 0 to 1 runs the loop. Every other caller
        // returns at once.
        if (Interlocked.CompareExchange(ref _ShiftDataUploadCheckRunning, 1, 0) != 0)
            return;
        bool recheck = false;
        try
        {
            // All pending uploads run at the same time. A shift is removed from the pending set
            // and saved only once the server acknowledges it.
            await Task.WhenAll(_ShiftDataAwaitingUpload.Values.Select(async x =>
            {
                if (x.IsAwaitingMeterShiftUploadAck)
                {
                    x.IsMeterShiftDetailsAckReceived = await AppState.CommsWeb.UploadMeterShiftDataAsync(x);
                    if (x.IsMeterShiftDetailsAckReceived)
                    {
                        _ShiftDataAwaitingUpload.TryRemove(x.Id);
                        SaveShiftData(x);
                    }
                }
            }));
            // Only one loop runs at a time; calls made while it is running return at once and
            // their shifts are picked up from the pending set by the running loop.
            if (_ShiftDataAwaitingUpload.Any())
            {
                // After a two-minute wait the flag is released in the finally block, and the
                // method then calls itself. The recursive call can win the flag again, as long as
                // nothing else took it in between.
                await Task.Delay(TimeSpan.FromMinutes(2));
                recheck = true;
            }
        }
        catch (Exception ex)
        {
            // An exception ends the cycle without a recheck, so pending shifts wait until the next
            // SaveShiftData or CloseAllOpenShifts starts the loop again.
            Logger.LogException(EventName, nameof(CheckShiftDataAwaitingUploadAsync), ex);
        }
        finally
        {
            Interlocked.Exchange(ref _ShiftDataUploadCheckRunning, 0);
        }
        if (recheck)
            await CheckShiftDataAwaitingUploadAsync();
    }

    public ConcurrentDictionary<int, string> GetCarNumberCache(string dispatchServerUri, int cityID)
    {
        // Car numbers are cached per dispatch server folder, with one file per city. A missing
        // file yields an empty dictionary.
        var relativePath = Path.Combine(_FolderName_CarNumberCache, dispatchServerUri);
        RetrieveBinaryData(relativePath, cityID.ToString(), out ConcurrentDictionary<int, string> value);
        return value;
    }

    public void SaveCarNumberCache(string dispatchServerUri, int cityID, ConcurrentDictionary<int, string> data)
    {
        var relativePath = Path.Combine(_FolderName_CarNumberCache, dispatchServerUri);
        SaveBinaryData(relativePath, cityID.ToString(), data);
    }

    public JobData? JobOffer
    {
        get
        {
            // One offer file per current driver. Setting null makes SaveBinaryData delete the file
            // and its cache entry.
            RetrieveNullableBinaryData(_FolderName_JobOffer, AppState.Vehicle.DriverNumber.ToString(), out JobData value);
            return value;
        }
        set
        {
            SaveBinaryData(_FolderName_JobOffer, AppState.Vehicle.DriverNumber.ToString(), value);
        }
    }

    private ConcurrentQueue<JobData> RetrieveOrderedJobs(string folderName, int driverNumber, int historyDays)
    {
        RetrieveBinaryData(folderName, driverNumber.ToString(), out ConcurrentQueue<JobData> data);

        var expiry = DateTime.Now.AddDays(-historyDays);
        // Drops null entries, entries without a JobPacket, and jobs started before the cutoff in
        // local time. The original order of the queue is kept.
        return new ConcurrentQueue<JobData>(data.Where(jobData => !(jobData == null || jobData.JobPacket == null || jobData.JobStartDateTime < expiry)));
    }

    public void SavePendingRemoteLogs(ConcurrentQueue<KeyValuePair<string, string>> data)
    {
        // Stored as one file, named by the folder constant, directly under _BasePath.
        SaveBinaryData(_FolderName_PendingRemoteLogs, data);
    }

    public ConcurrentQueue<KeyValuePair<string, string>> RetrievePendingRemoteLogs()
    {
        RetrieveBinaryData(_FolderName_PendingRemoteLogs, out ConcurrentQueue<KeyValuePair<string, string>> result);
        return result;
    }

    #region DataLog

    public void SaveDataLog(DataLog data)
    {
        SaveBinaryData(_FileName_DataLog, data);
    }

    public DataLog RetrieveDataLog()
    {
        // A missing or unreadable file yields a new DataLog rather than null.
        RetrieveBinaryData(_FileName_DataLog, out DataLog result);
        return result;
    }
    #endregion //DataLog

    public int AccumulatedSoftMeterJobCount
    {
        get
        {
            // A missing or non-numeric file counts as zero jobs.
            if (TryReadText(_FileName_SoftMeterAccumulatedJobCount, out var data) && int.TryParse(data, out var value))
                return value;
            return 0;

        }
        set
        {
            ThreadSafeWrite(_FileName_SoftMeterAccumulatedJobCount, value.ToString());
        }
    }

    public AutoDeplotState? AutoDeplotState
    {
        get
        {
            // RetrieveBinaryData creates a new AutoDeplotState when the file is missing, so the
            // getter does not return null for a missing file. Setting null deletes the file.
            RetrieveBinaryData(_FileName_AutoDeplotState, out AutoDeplotState value);
            return value;
        }
        set
        {
            SaveBinaryData(_FileName_AutoDeplotState, value);
        }
    }

    public DispatchSystemInfo? LastDispatchSystem
    {
        get
        {
            RetrieveBinaryData(_FileName_LastDispatchSystem, out DispatchSystemInfo? value);
            return value;
        }
        set
        {
            SaveBinaryData(_FileName_LastDispatchSystem, value);
        }
    }

    public byte[]? ValidateVehicleResponse
    {
        get
        {
            // Raw bytes with no serialization. A missing file gives null.
            TryReadBytes(_FileName_ValidateVehicleResponse, out var value);
            return value;
        }
        set
        {
            ThreadSafeWrite(_FileName_ValidateVehicleResponse, value);
        }
    }

    public void SaveMessageHistory(string driverNumber, ConcurrentDictionary<int, MessageData> data)
    {
        SaveBinaryData(_FolderName_MessageHistory, driverNumber, data);
    }

    public ConcurrentDictionary<int, MessageData> RetrieveMessageHistory(string driverNumber)
    {
        // A missing file yields an empty dictionary.
        RetrieveBinaryData(_FolderName_MessageHistory, driverNumber, out ConcurrentDictionary<int, MessageData> data);

        DateTime currDateTime = DateTime.Now;
        // ConcurrentDictionary allows removal while it is being enumerated, so messages more than
        // two days old are removed from the dictionary that is returned. That dictionary is the
        // cached instance.
        foreach (var item in data)
        {
            MessageData result = item.Value;
            if ((currDateTime - result.MessageDateTime).TotalDays > 2)
            {
                data.TryRemove(item.Key);

            }
        }
        return data;
    }

    public (DateTime RecievedTime_UTC, LoginResponseData LogonResponse) RetriveActiveLogonResponse()
    {
        // A missing file gives a default tuple, with DateTime.MinValue and a null response.
        RetrieveBinaryData(_FileName_ActiveLogonResponse, out (DateTime RecievedTime_UTC, LoginResponseData LogonResponse) value);
        return value;
    }
    public void SaveActiveLogonResponse(DateTime receivedTime_UTC, LoginResponseData logonResponse)
    {
        SaveBinaryData(_FileName_ActiveLogonResponse, (receivedTime_UTC, logonResponse));
    }
    public void ClearActiveLogonResponse()
    {
        // Writes a tuple holding MinValue and null rather than deleting the file. The tuple itself
        // is never null, so SaveBinaryData stores it.
        SaveBinaryData(_FileName_ActiveLogonResponse, (RecievedTime_UTC: DateTime.MinValue, LogonResponse: (LoginResponseData?)null));
    }

    public DateTime RetrieveActivePenaltyExpiry()
    {
        // A missing file yields the default DateTime (MinValue), which is already in the past.
        RetrieveBinaryData(_FileName_ActivePenaltyExpiry, out DateTime value);
        return value;
    }
    public void SaveActivePenaltyExpiry(DateTime penaltyExpiry_UTC)
    {
        SaveBinaryData(_FileName_ActivePenaltyExpiry, penaltyExpiry_UTC);
    }
    private DispatchStatus RetrieveDispatchStatus()
    {
        // A missing file gives a new DispatchStatus, whose default SaveTime_UTC GetActiveLogonTime
        // treats as "nothing saved".
        RetrieveBinaryData(_FileName_LastDispatchStatus, out DispatchStatus result);
        return result;
    }

    public void SaveDispatchStatus(DispatchStatus dispatchStatus)
    {
        SaveBinaryData(_FileName_LastDispatchStatus, dispatchStatus);
    }
    private Core.SoftMeterStateObject RetrieveSoftMeterState()
    {
        RetrieveBinaryData(_FileName_SoftMeterState, out Core.SoftMeterStateObject result);
        return result;
    }

    public void SaveSoftMeterState(Core.SoftMeterStateObject softMeterState)
    {
        SaveBinaryData(_FileName_SoftMeterState, softMeterState);
    }

    private string? ResetLastSessionCrashLog()
    {
        // The log is read before the file is blanked. A missing file gives "", not null.
        TryReadText(_FileName_LastCrashLog, out var value);
        ThreadSafeWrite(_FileName_LastCrashLog, "");
        return value;
    }

    public void SaveLastSessionCrashLog(string crashLog)
    {
        ThreadSafeWrite(_FileName_LastCrashLog, crashLog);
    }

    public void SaveCarRegistrationNumber(string registrationNumber)
    {
        // The list returned is the cached field, so the new number also appears in it straight
        // away. Numbers already present are not added again, but the list is still saved.
        var registrationNumbers = RetrieveLastCarRegistrationNumbers();
        if (!registrationNumbers.Contains(registrationNumber))
        {
            registrationNumbers.Add(registrationNumber);
        }

        SaveBinaryData(_FileName_LastRegistrationNumbers, registrationNumbers);
    }

    public List<string> RetrieveLastCarRegistrationNumbers()
    {
        if (_LastCarRegistrationNumbers == null)
        {
            RetrieveBinaryData(_FileName_LastRegistrationNumbers, out List<string> result);
            // ToList copies the cached result, so later additions change only this field until it
            // is saved.
            _LastCarRegistrationNumbers = result.ToList();
        }

        return _LastCarRegistrationNumbers;
    }

    public void ClearCachedData()
    {
        // Clears only the object cache. The separate dictionaries for terminal details, driver
        // settings and details, and device addresses are left as they are.
        _Cache.Clear();
    }

    public bool TryRetrieveFixedPriceMatrix(string fileName, out string priceMatrixFile)
    {
        var relativePath = Path.Combine(_FolderName_FixedPriceMatrix, fileName);
        // Fixed price matrices are text files named by the caller. The return value says whether
        // the file existed and could be read.
        return TryReadText(relativePath, out priceMatrixFile);
    }

    public void SaveFixedPriceMatrix(string fileName, string priceMatrixFile)
    {
        var relativePath = Path.Combine(_FolderName_FixedPriceMatrix, fileName);
        ThreadSafeWrite(relativePath, priceMatrixFile);
    }
    #region Payments
    public int PaymentCounterNumber
    {
        get
        {
            // Stored with the invariant culture. A missing or unparsable file reads as 0.
            if (TryReadText(_FileName_PaymentCounter, out var data) && int.TryParse(data, out var value))
                return value;

            return 0;
        }
        set
        {
            ThreadSafeWrite(_FileName_PaymentCounter, value.ToString(CultureInfo.InvariantCulture));
        }
    }
    #endregion

    #region DriversShift
    public void TryStartDriverShift()
    {
        // A new shift id is made only when none is stored, so repeated calls during a shift keep
        // the same id.
        if (DriverShiftId == Guid.Empty)
            DriverShiftId = Guid.NewGuid();
    }
    public void TryEndDriverShift()
    {
        // Guid.Empty is the "no shift" value. It is written as text rather than deleting the file.
        DriverShiftId = Guid.Empty;
    }
    public Guid DriverShiftId
    {
        get
        {
            // A missing or unparsable file reads as Guid.Empty, which TryStartDriverShift treats
            // as "no shift".
            if (TryReadText(_FileName_DriverShiftId, out var data) && Guid.TryParse(data, out var value))
            {
                return value;
            }

            return Guid.Empty;
        }
        set
        {
            ThreadSafeWrite(_FileName_DriverShiftId, value.ToString());
        }
    }

    public List<TripItem> RetrieveSettlementTrips()
    {
        // A missing or unreadable file gives a new, empty list.
        RetrieveNullableBinaryData(_FolderName_SettlementServices, _FileName_SettlementTrips, out List<TripItem>? result);
        return result ?? new List<TripItem>();
    }

    public void SaveSettlementTrips(List<TripItem> trips)
    {
        SaveBinaryData(_FolderName_SettlementServices, _FileName_SettlementTrips, trips);
    }

    public List<Dictionary<string, object>>? RetrieveMeterDiagnostic(Guid id)
    {
        // Guid.Empty is refused, so there is never a diagnostics file named after the empty id.
        if (id == Guid.Empty)
            return null;
        
        RetrieveNullableBinaryData(_FolderName_MeterDiagnostics, id.ToString("D"), out List<Dictionary<string, object>>? result);
        return result;
    }

    public void SaveMeterDiagnostic(Guid id, List<Dictionary<string, object>> item)
    {
        if (id == Guid.Empty || item == null)
            return;
        // The first save for an id wins. Once its file exists on disk, later saves for the same id
        // are ignored.
        if (File.Exists(Path.Combine(_BasePath, _FolderName_MeterDiagnostics, id.ToString("D"))))
            return;
        SaveBinaryData(_FolderName_MeterDiagnostics, id.ToString("D"), item);
    }

    public void DeleteMeterDiagnostic(Guid id)
    {
        if (id == Guid.Empty)
            return;
        
        // Removes the file but not the object cache entry for its full path, so a
        // RetrieveMeterDiagnostic in the same process can still return the cached list.
        DeleteFile(Path.Combine(_FolderName_MeterDiagnostics, id.ToString("D")));
    }

    #endregion

    #region Gantry

    #region The following implementation is required for GeoFenceGantry

    /// <summary>
    /// Gantry ids mapped to crossing times. A missing file yields an empty dictionary rather than
    /// null.
    /// </summary>
    public ConcurrentDictionary<ushort, DateTime> RetrieveGeoFenceGantryCrossingHistory()
    {
        RetrieveNullableBinaryData(_FolderName_GeoFenceGantry, _FileName_CrossingHistory, out ConcurrentDictionary<ushort, DateTime>? result);

        return result ?? new ConcurrentDictionary<ushort, DateTime>();
    }

    public void SaveGeoFenceGantryCrossingHistory(ConcurrentDictionary<ushort, DateTime> gantries)
    {
        SaveBinaryData(_FolderName_GeoFenceGantry, _FileName_CrossingHistory, gantries);
    }

    public void ClearGeoFenceGantryCrossingHistory()
    {
        // Clearing writes an empty dictionary rather than deleting the file. The event-based
        // history below works the same way.
        SaveBinaryData(_FolderName_GeoFenceGantry, _FileName_CrossingHistory, new ConcurrentDictionary<ushort, DateTime>());
    }

    #endregion //GeoFenceGantry

    #region The following implementation is required for EventBasedGantry

    public ConcurrentDictionary<ushort, DateTime> RetrieveEventGantryCrossingHistory()
    {
        RetrieveNullableBinaryData(_FolderName_EventBasedGantry, _FileName_CrossingHistory, out ConcurrentDictionary<ushort, DateTime>? result);

        return result ?? new ConcurrentDictionary<ushort, DateTime>();
    }

    public void SaveEventGantryCrossingHistory(ConcurrentDictionary<ushort, DateTime> gantries)
    {
        SaveBinaryData(_FolderName_EventBasedGantry, _FileName_CrossingHistory, gantries);
    }

    public void ClearEventGantryCrossingHistory()
    {
        SaveBinaryData(_FolderName_EventBasedGantry, _FileName_CrossingHistory, new ConcurrentDictionary<ushort, DateTime>());
    }

    #endregion //EventBasedGantry

    #endregion

    #region Vehicle Location Reporting
    public VehicleTrackingItem? RetrieveVehicleLocationReport(string tripId)
    {
        RetrieveNullableBinaryData(_FolderName_VehicleLocationReport, tripId, out VehicleTrackingItem? result);
        return result;
    }

    public void SaveVehicleLocationReport(VehicleTrackingItem item)
    {
        // The trip id is formatted in "D" form and lower-cased. RetrieveVehicleLocationReport must
        // be given a string in that same form to find the file.
        SaveBinaryData(_FolderName_VehicleLocationReport, item.TripId.ToString("D").ToLower(), item);
    }
    #endregion

    #region Main App Payment

    public TerminalItem? RetrievePaxPaymentTerminalInfo()
    {
        RetrieveNullableBinaryData(_FolderName_PaxPaymentTerminal, _FileName_PaxTerminalInfo, out TerminalItem? result);
        if (result != null)
        {
            // These three fields are set to null on every read, so they never come back from
            // storage. The object may be the cached instance, so the cleared values stay in the
            // cache too.
            result.TssEnabledInPaymentJurisdictionState = null;
            result.TssPromptHeader = null;
            result.TssPromptBody = null;
        }
        return result;
    }
    public void SavePaxPaymentTerminalInfo(TerminalItem item)
    {
        SaveBinaryData(_FolderName_PaxPaymentTerminal, _FileName_PaxTerminalInfo, item);
        // Besides storing the item, this updates the fields reported for the payment terminal.
        SavePaxTerminalInfoToDeviceReport(item);
    }
    public void SavePaxTerminalInfoToDeviceReport(TerminalItem item)
    {
        // Example: a null DeviceModel with MerchantId M, TerminalId T and ClientId C gives
        // "PAX|MID=M|TID=T|ClientID=C".
        PaymentTerminalModel = $"{item.DeviceModel ?? "PAX"}|MID={item.MerchantId}|TID={item.TerminalId}|ClientID={item.ClientId}";
        PaymentTerminalFirmwareVersion = $"Satellite={item.PaymentAppVersion}|QuasaTo={item.QuasaToAppVersion}";
        // Each of these setters also writes its own file. A null serial number is stored as "", so
        // the serial number getter then falls back to the device id.
        PaymentSerialNumber = item.SerialNumber ?? "";
    }
    public ShiftItem? RetrievePaxPaymentTerminalShift()
    {
        RetrieveNullableBinaryData(_FolderName_PaxPaymentTerminal, _FileName_PaxTerminalShift, out ShiftItem? result);
        return result;
    }
    public void SavePaxPaymentTerminalShift(ShiftItem item)
    {
        SaveBinaryData(_FolderName_PaxPaymentTerminal, _FileName_PaxTerminalShift, item);
    }
    public Dictionary<string, object>? RetrievePaxPaymentResponse(string id)
    {
        // An empty id gives null at once, so no path is built from an empty file name.
        if (string.IsNullOrEmpty(id))
            return null;
        
        RetrieveNullableBinaryData(_FolderName_PaxPaymentResponse, id, out Dictionary<string, object>? result);
        return result;
    }
    public void SavePaxPaymentResponse(string id, Dictionary<string, object> item)
    {
        if (string.IsNullOrEmpty(id) || item == null)
            return;
        SaveBinaryData(_FolderName_PaxPaymentResponse, id, item);
    }
    public void DeletePaxPaymentResponse(string id)
    {
        if (string.IsNullOrEmpty(id))
            return;
        
        // Like the meter diagnostics delete, this removes only the file and leaves any cached copy
        // for the path in place.
        DeleteFile(Path.Combine(_FolderName_PaxPaymentResponse, id));
    }

    public Dictionary<Guid, CreditCardPaymentDetails>? RetrieveReconcilePayments(Guid shiftId)
    {
        if (shiftId == Guid.Empty)
            return null;
        
        RetrieveNullableBinaryData(_FolderName_ReconcilePayments, shiftId.ToString("D"), out Dictionary<Guid, CreditCardPaymentDetails>? result);
        return result;
    }

    public void SaveReconcilePayments(Guid shiftId, Guid originalPaymentId, CreditCardPaymentDetails updatePaymentDetails)
    {
        if (shiftId == Guid.Empty)
            return;
        // Starts from the stored dictionary for the shift, or a new one. Several payments for the
        // same shift therefore build up in one file.
        var reconcilePaymentDetails = RetrieveReconcilePayments(shiftId) ?? new Dictionary<Guid, CreditCardPaymentDetails>();
        // TryAdd fails only when the key is already there, and then the entry is overwritten. The
        // net effect is add-or-replace.
        if (!reconcilePaymentDetails.TryAdd(originalPaymentId, updatePaymentDetails) && reconcilePaymentDetails.ContainsKey(originalPaymentId))
            reconcilePaymentDetails[originalPaymentId] = updatePaymentDetails;
        SaveBinaryData(_FolderName_ReconcilePayments, shiftId.ToString("D"), reconcilePaymentDetails);
    }

    public void DeleteReconcilePayments(Guid shiftId)
    {
        if (shiftId == Guid.Empty)
            return;
        
        DeleteFile(Path.Combine(_FolderName_ReconcilePayments, shiftId.ToString("D")));
    }
    public DateTime DataUsageReportDateTime
    {
        get
        {
            DateTime reportDateTime = DateTime.MinValue;
            if (TryReadBytes(_FileName_DataUsageReportDateTime, out var data))
                reportDateTime = DateTime.FromBinary(BitConverter.ToInt64(data, 0));
            return reportDateTime;
        }
        set
        {
            ThreadSafeWrite(_FileName_DataUsageReportDateTime, BitConverter.GetBytes(value.ToBinary()));
        }
    }

    public DateTime PreviousDriverVacantTime
    {
        get
        {
            // Stored per driver as "<driver number>_" plus the name. The driver timing properties
            // below read as DateTime.MaxValue when no file exists.
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_PreviousDriverVacantTime}";
            DateTime reportDateTime = DateTime.MaxValue;
            if (TryReadBytes(fileName, out var data))
                reportDateTime = DateTime.FromBinary(BitConverter.ToInt64(data, 0));
            return reportDateTime;
        }
        set
        {
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_PreviousDriverVacantTime}";
            ThreadSafeWrite(fileName, BitConverter.GetBytes(value.ToBinary()));
        }
    }

    public DateTime DriverVacantTime
    {
        get
        {
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_DriverVacantTime}";
            DateTime reportDateTime = DateTime.MaxValue;
            if (TryReadBytes(fileName, out var data))
                reportDateTime = DateTime.FromBinary(BitConverter.ToInt64(data, 0));
            return reportDateTime;
        }
        set
        {
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_DriverVacantTime}";
            ThreadSafeWrite(fileName, BitConverter.GetBytes(value.ToBinary()));
        }
    }

    public DateTime DriverPlotTime
    {
        get
        {
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_DriverPlotTime}";
            DateTime reportDateTime = DateTime.MaxValue;
            if (TryReadBytes(fileName, out var data))
                reportDateTime = DateTime.FromBinary(BitConverter.ToInt64(data, 0));
            return reportDateTime;
        }
        set
        {
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_DriverPlotTime}";
            ThreadSafeWrite(fileName, BitConverter.GetBytes(value.ToBinary()));
        }
    }

    public byte[] DriverRoster
    {
        get
        {
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_DriverRoster}";
            // A missing file yields an empty array, never null.
            if (!TryReadBytes(fileName, out var reportValue))
                return Array.Empty<byte>();
            return reportValue;
        }
        set
        {
            var fileName = $"{AppState.Vehicle.DriverNumber}_{_FileName_DriverRoster}";
            ThreadSafeWrite(fileName, value);
        }
    }

    public int WideAreaDeplotRemainingTimeSeconds
    {
        get
        {
            // -1 means no file, that is no deplot in progress. 0 means the file exists but cannot
            // be parsed. Positive values are seconds remaining.
            if (!IsFileExists(_FileName_WideAreaDeplotRemainingTime))
                return -1;
            
            if (TryReadText(_FileName_WideAreaDeplotRemainingTime, out var data) && int.TryParse(data, out var value))
                return value;

            return 0;
        }
        set
        {
            // Zero or negative deletes the file, so 0 is never stored. Example: setting 0 and then
            // reading gives -1.
            if (value <= 0)
            {
                DeleteFile(_FileName_WideAreaDeplotRemainingTime);
                return;
            }
            ThreadSafeWrite(_FileName_WideAreaDeplotRemainingTime, value.ToString(CultureInfo.InvariantCulture));
        }
    }

    public int MaliciousOfflinePenaltyRemainingTime
    {
        get
        {
            // The path depends on the log-on state. Logged on, it is "<driver number>_" plus the
            // name. Logged off, it is the shared name, so the two states read and write different
            // files.
            var fileName = GetDriverSpecificFilePath(_FileName_MaliciousOfflinePenaltyRemainingTime);
            if (!IsFileExists(fileName))
                return -1;
            
            if (TryReadText(fileName, out var data) && int.TryParse(data, out var value))
                return value;

            return 0;
        }
        set
        {
            var fileName = GetDriverSpecificFilePath(_FileName_MaliciousOfflinePenaltyRemainingTime);
            if (value <= 0)
            {
                DeleteFile(fileName);
                return;
            }
            ThreadSafeWrite(fileName, value.ToString(CultureInfo.InvariantCulture));
        }
    }

    private static string UniqueDriverFileName()
    {
        // Example: system 3, city 7 and driver 42 give "3_7_42", so the same driver number in
        // another system or city gets a different file.
        return $"{AppState.Vehicle.SystemId}_{AppState.Vehicle.CityId}_{AppState.Vehicle.DriverNumber}";
    }

    public AuthResponse? RetrieveJobBridgeAuthResponse()
    {
        RetrieveNullableBinaryData(_FolderName_LorririaJobBridge, UniqueDriverFileName(), out AuthResponse? result);
        return result;
    }
    public void SaveJobBridgeAuthResponse(AuthResponse response)
    {
        SaveBinaryData(_FolderName_LorririaJobBridge, UniqueDriverFileName(), response);
    }

    public void ClearJobBridgeAuthResponse()
    {
        // Clearing writes an empty AuthResponse rather than deleting, so later reads return that
        // empty object instead of null.
        SaveBinaryData(_FolderName_LorririaJobBridge, UniqueDriverFileName(), new AuthResponse());
    }

    public DeviceInfoKnox? RetrieveSamsungKnoxDeviceInfo()
    {
        // One file directly under _BasePath. A missing file gives null.
        RetrieveNullableBinaryData(_FileName_SamsungKnox, out DeviceInfoKnox? result);
        return result;
    }
    public void SaveSamsungKnoxDeviceInfo(DeviceInfoKnox item)
    {
        SaveBinaryData(_FileName_SamsungKnox, item);
    }
    #endregion

    private string GetDriverSpecificFilePath(string relativePath)
    {
        // Before log-on there is no driver number to prefix, so the shared name is used.
        if (!AppState.Vehicle.IsLoggedOn)
            return relativePath;
        return $"{AppState.Vehicle.DriverNumber}_{relativePath}";
    }

    private bool IsFileExists(string relativePath)
    {
        var filePath = Path.Combine(_BasePath, relativePath);
        return File.Exists(filePath);
    }

    /// <summary>
    /// Accepts a relative or an absolute path, because Path.Combine returns the second argument
    /// unchanged when it is rooted. Errors are swallowed.
    /// </summary>
    private void DeleteFile(string relativePath)
    {
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// An empty prefix matches every file. Only files directly in the folder are deleted, not
    /// subfolders. An error stops the loop and leaves the rest in place.
    /// </summary>
    private void DeleteDirectoryContents(string relativePath, string filePrefix = "")
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(relativePath))
            {
                var directory = Path.Combine(_BasePath, relativePath);
                if (Directory.Exists(directory))
                {
                    var files = Directory.GetFiles(directory);
                    var matchedFiles = files.Where(x => Path.GetFileName(x).StartsWith(filePrefix));
                    foreach (var file in matchedFiles)
                    {
                        File.Delete(file);
                    }
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns bare file names, not paths, in the order Directory.GetFiles gives them. A missing
    /// folder or an error gives an empty list.
    /// </summary>
    private List<string> GetFileNames(string directory)
    {
        var result = new List<string>();
        try
        {
            var directoryPath = Path.Combine(_BasePath, directory);
            if (Directory.Exists(directoryPath))
            {
                result.AddRange(Directory.GetFiles(directoryPath).Select(x => Path.GetFileName(x)));
            }
        }
        catch
        {
        }
        return result;
    }

    private List<T> ReadAllFiles<T>(string directory) where T : new()
    {
        List<T> result = new List<T>();
        foreach (var fileName in GetFileNames(directory))
        {
            // Each file goes through the object cache. A file that cannot be read becomes a new T,
            // and a corrupt one is also deleted by RetrieveBinaryData.
            RetrieveBinaryData(directory, fileName, out T file);
            result.Add(file);
        }
        return result;
    }

    private bool TryReadText(string relativePath, out string value)
    {
        bool result;
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            result = File.Exists(filePath);
            // A missing file gives false and "". A read error also gives "", so callers can use
            // value without a null check.
            value = result ? File.ReadAllText(filePath) : "";
        }
        catch
        {
            result = false;
            value = "";
        }
        return result;
    }

    /// <summary>
    /// Returns false and null when the file is missing or cannot be read. An empty file returns
    /// true with an empty array.
    /// </summary>
    private bool TryReadBytes(string relativePath, [NotNullWhen(true)] out byte[]? value)
    {
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            value = File.Exists(filePath) ? File.ReadAllBytes(filePath) : null;
        }
        catch
        {
            value = null;
        }
        return value != null;
    }

    /// <summary>
    /// Creates the parent folder and replaces the whole file. There is no locking, so callers
    /// either go through ThreadSafeWrite or hold their own lock, as the STAN and street hail code
    /// does. Errors are swallowed.
    /// </summary>
    private void UnSafeWrite(string relativePath, string value)
    {
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            new FileInfo(filePath).Directory.Create();
            File.WriteAllText(filePath, value);
        }
        catch
        {
        }
    }

    private void UnSafeWrite(string relativePath, byte[] value)
    {
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            new FileInfo(filePath).Directory.Create();
            File.WriteAllBytes(filePath, value);
        }
        catch
        {
        }
    }

    private void ThreadSafeWrite(string relativePath, string value)
    {
        // GetOrAdd keeps one lock per path string, so writes to the same path wait for each other
        // while different paths proceed in parallel.
        var lockObj = _WriteLocks.GetOrAdd(relativePath, new object());
        lock (lockObj)
        {
            UnSafeWrite(relativePath, value);
        }
    }

    private void ThreadSafeWrite(string relativePath, byte[] value)
    {
        var lockObj = _WriteLocks.GetOrAdd(relativePath, new object());
        lock (lockObj)
        {
            UnSafeWrite(relativePath, value);
        }
    }

    private void ThreadSafeWrite(string relativePath, Stream inStream)
    {
        // The stream overload writes inside the lock, like the others, but copies through
        // File.OpenWrite instead of UnSafeWrite.
        var lockObj = _WriteLocks.GetOrAdd(relativePath, new object());
        lock (lockObj)
        {
            try
            {
                var filePath = Path.Combine(_BasePath, relativePath);
                new FileInfo(filePath).Directory.Create();
                using (FileStream fileStream = File.OpenWrite(filePath))
                {
                    inStream.CopyTo(fileStream);
                }
            }
            catch
            {
            }
        }
    }

    private void SaveBinaryData<T>(string folderName, string fileName, T data)
    {
        try
        {
            // Blank file names are ignored, which keeps a folder path from being used as a file
            // path.
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                var relativePath = Path.Combine(folderName, fileName);
                SaveBinaryData(relativePath, data);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, $"SaveBinaryData Folder-Filename ({folderName}/{fileName}", ex);
        }
    }

    private void SaveBinaryData<T>(string relativePath, T data)
    {
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            // The parent folder is created even when the branch below deletes the file.
            new FileInfo(filePath).Directory.Create();
            // Null deletes the file and drops the cached copy, so setters can clear stored data by
            // assigning null.
            if (data == null)
            {
                _Cache.TryRemove(filePath);
                DeleteFile(filePath);
            }
            else
            {
                // The cache is updated before serialization. If serializing fails, this process
                // still sees the new value, but it is not on disk.
                _Cache[filePath] = data;
                if (JsonSerializer.TrySerialize(data, out var json, out var exception))
                {
                    // The absolute path is passed on. Path.Combine inside the write helpers
                    // returns it unchanged, and it also becomes the lock key for this write.
                    ThreadSafeWrite(filePath, json);
                }
                else
                {
                    Logger.LogException(EventName, $"SaveBinaryData Serialize Exception ({filePath}", exception);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, $"SaveBinaryData RelativePath ({relativePath}", ex);
        }
    }

    private void RetrieveBinaryData<T>(string folderName, string fileName, [NotNull] out T result) where T : new()
    {
        var relativePath = Path.Combine(folderName, fileName);
        RetrieveBinaryData(relativePath, out result);
    }

    private bool RetrieveBinaryData<T>(string relativePath, out T result) where T : new()
    {
        bool success;
        string dataAsString = "";
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            // A cached object of a different type is ignored and the file is read instead, because
            // one path can be read as two types.
            if (_Cache.TryGetValue(filePath, out var cacheValue) && cacheValue is T cacheData)
            {
                result = cacheData; 
                success = true;
            }
            else
            {
                if (TryReadBytes(filePath, out var data))
                {
                    dataAsString = Encoding.UTF8.GetString(data);
                    // A null result without an exception yields a new T and keeps the file. A
                    // deserialize exception deletes the file and logs its content, so the next
                    // read starts empty.
                    if (JsonSerializer.TryDeserialize<T>(dataAsString, out var tmpResult, out var exception) && tmpResult != null)
                    {
                        result = tmpResult;
                        success = true;
                        // Only a successful deserialize is cached. Fallback objects are not, so
                        // the next read tries the file again.
                        _Cache[filePath] = result;
                    }
                    else
                    {
                        result = new T();
                        success = false;
                        if (exception != null)
                        {
                            DeleteFile(relativePath);
                            Logger.LogException(EventName, $"RetrieveBinaryData {filePath}", exception, new Dictionary<string, object> { { "Data", dataAsString } });
                        }
                    }
                }
                else
                {
                    result = new T();
                    success = false;
                }
            }
        }
        catch (Exception ex)
        {
            // Any unexpected error also deletes the file and returns a new T, so the out value is
            // never null.
            result = new T();
            success = false;
            DeleteFile(relativePath);
            Logger.LogException(EventName, $"RetrieveBinaryData {relativePath}", ex, new Dictionary<string, object> { { "Data", dataAsString } });
        }
        return success;
    }

    private void RetrieveNullableBinaryData<T>(string folderName, string fileName, [NotNullWhen(true)] out T? result) where T : class
    {
        var relativePath = Path.Combine(folderName, fileName);
        RetrieveNullableBinaryData(relativePath, out result);
    }

    /// <summary>
    /// Same cache and file lookup as RetrieveBinaryData, but a missing or unreadable file gives
    /// null and is never deleted.
    /// </summary>
    private bool RetrieveNullableBinaryData<T>(string relativePath, [NotNullWhen(true)] out T? result) where T : class
    {
        bool success;
        string dataAsString = "";
        string dataAsXml = "";
        try
        {
            var filePath = Path.Combine(_BasePath, relativePath);
            if (_Cache.TryGetValue(filePath, out var cacheValue) && cacheValue is T cacheData)
            {
                result = cacheData; 
                success = true;
                // Returns early on a cache hit, so the file is not read.
                return success;
            }

            if (TryReadBytes(filePath, out var data))
            {
                dataAsString = Encoding.UTF8.GetString(data);
                if (JsonSerializer.TryDeserialize<T>(dataAsString, out var tmpResult, out var exception) && tmpResult != null)
                {
                    result = tmpResult;
                    success = true;
                    _Cache[filePath] = result;
                }
                else
                {
                    // A failed deserialize keeps the file on disk and only logs the exception, if
                    // there is one.
                    result = null;
                    success = false;
                    if (exception != null)
                    {
                        Logger.LogException(EventName, $"RetrieveBinaryData ({filePath})", exception, new Dictionary<string, object> { { "Data", dataAsString }, { "XML", dataAsXml } });
                    }
                }
            }
            else
            {
                result = null;
                success = false;
            }
        }
        catch (Exception ex)
        {
            result = null;
            success = false;
            Logger.LogException(EventName, $"RetrieveNullableBinaryData ({relativePath})", ex, new Dictionary<string, object> { { "Data", dataAsString }, { "XML", dataAsXml } });
        }
        return success;
    }

    #endregion
}
