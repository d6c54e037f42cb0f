/*
 * Loads the customer's settings for the tablet's city, fleet and car from an XML file. The file is
 * first fetched into local storage, then parsed into a case-insensitive name-to-text dictionary.
 * Typed properties read that dictionary on every access, falling back to a default when a value is
 * missing or unparsable. Values built from the settings, such as the language, payment services
 * and fixed-price matrix, are created lazily and dropped on each successful load so they are
 * rebuilt from the new file. Loading also reconfigures logging filters and devices, and it runs
 * under a lock because two logon tasks may load at once.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Globalization;
using System.Text;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.ExternalApi;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.Regionalization;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// The customer's settings for the city and fleet (and car) the tablet works in, read from the
/// client settings file kept in local storage: one element per setting, named as the property,
/// e.g. &lt;CitySettings&gt;&lt;NoTipsAllowed&gt;true&lt;/NoTipsAllowed&gt;&lt;/CitySettings&gt;. A
/// setting the file does not name keeps its default.
/// </summary>
public sealed class CitySettings
{
    private const string EventName = nameof(CitySettings);

    /// <summary>
    /// There is a single instance for the process; the constructor is private.
    /// </summary>
    public static CitySettings Instance { get; } = new CitySettings();

    /// <summary>
    /// Names match case-insensitively, so an element &lt;notipsallowed&gt; answers NoTipsAllowed.
    /// </summary>
    private ImmutableDictionary<string, string> _Values = ImmutableDictionary<string, string>.Empty.WithComparers(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// These caches stay null until first use after a load, and TryLoad resets them to null.
    /// </summary>
    private ILanguage? _Language;
    private AuthorizationService? _CardAuthorizationService;
    private AuthorizationService? _ManualAuthorizationService;
    private AuthorizationService? _RcciAuthorizationService;
    private AuthorizationService? _RideCardAuthorizationService;
    private FixedPriceMatrix? _FixedPriceMatrix;
    /// <summary>
    /// MinValue means no file has been loaded by UpdateSettingsAsync since start or since the last
    /// ResetUpdatedTime.
    /// </summary>
    private DateTime _UpdatedTime_Utc = DateTime.MinValue;
    private readonly Lock _LoadLock = new();

    private CitySettings()
    {
    }

    public event EventHandler<bool>? AdminAuthenticationChanged;

    #region Loading

    /// <summary>
    /// The name of the client settings file loaded last, empty before one is.
    /// </summary>
    public string LoadedCustomerConfigurationFile { get; private set; } = string.Empty;

    /// <summary>
    /// True after any successful TryLoad, including one from the fleet check.
    /// </summary>
    public bool IsSettingsFileLoaded => !string.IsNullOrEmpty(LoadedCustomerConfigurationFile);

    /// <summary>
    /// Fetches and loads the most specific settings file of the car, fleet or city; once a file is
    /// loaded it is read again only after ResetUpdatedTime.
    /// </summary>
    public async Task UpdateSettingsAsync(string dispatchServerUri, int cityId, int fleetSequenceNumber, string carNumber)
    {
        // Once a load succeeds, later calls return without network or disk work.
        if (_UpdatedTime_Utc > DateTime.MinValue)
        {
            return;
        }

        // The files run from most to least specific. For city 5, fleet 2 and car "17" they are
        // "5_2_17.xml", then "5_2.xml", then "5.xml"; the first that loads wins.
        foreach (var fileName in new[] { $"{cityId}_{fleetSequenceNumber}_{carNumber}.xml", $"{cityId}_{fleetSequenceNumber}.xml", $"{cityId}.xml" })
        {
            // The fetch result is not checked: if the download fails, TryLoad reads whatever copy
            // storage already held.
            await TryFetchAsync(fileName);
            // If none of the three files loads, _UpdatedTime_Utc stays MinValue and the next call
            // tries again.
            if (TryLoad(fileName))
            {
                _UpdatedTime_Utc = DateTime.UtcNow;
                break;
            }
        }
    }

    /// <summary>
    /// The fleet's settings file, fetched and read when the fleet changes and before the car is known.
    /// </summary>
    public async Task CheckWebServerVehicleModulesAsync(string dispatchServerUri, int cityId, int fleetSequenceNumber)
    {
        // This neither checks the load result nor sets _UpdatedTime_Utc, so a later
        // UpdateSettingsAsync still runs and may replace this file with the car's own.
        await TryFetchAsync($"{cityId}_{fleetSequenceNumber}.xml");
        TryLoad($"{cityId}_{fleetSequenceNumber}.xml");
    }

    public void ResetUpdatedTime()
    {
        _UpdatedTime_Utc = DateTime.MinValue;
    }

    /// <summary>
    /// Fetches the settings file from the dispatch server's web server, under ClientConfig/ at the
    /// Web API base address the server gave (validate response or dispatch system entry), and keeps
    /// it in local storage; when it cannot be fetched the copy kept before stays.
    /// </summary>
    private static async Task TryFetchAsync(string fileName)
    {
        var baseUrl = AppState.Vehicle.WebApiBaseUrl;
        // With no base address or no web client registered, nothing is fetched and the stored copy
        // is used.
        if (string.IsNullOrWhiteSpace(baseUrl) || !AppState.TryResolveIoCProvider<IWebClient>(out var webClient))
        {
            return;
        }

        try
        {
            // TrimEnd removes trailing slashes from the base, so a base that ends in '/' still
            // yields a single slash before ClientConfig.
            var content = await webClient.DownloadDataAsync($"{baseUrl.TrimEnd('/')}/ClientConfig/{fileName}");
            // A null download leaves the stored file untouched; only received content overwrites
            // it.
            if (content != null)
            {
                AppState.Storage.SaveClientSettingsFile(fileName, Encoding.UTF8.GetString(content));
            }
        }
        catch (Exception ex)
        {
            // A failed download is logged as a warning and swallowed, so one missing file does not
            // stop the caller from trying the next.
            Logger.LogWarning(EventName, $"Settings file {fileName} not fetched: {ex.Message}");
        }
    }

    private bool TryLoad(string fileName)
    {
        // The fleet's check and the settings update run on two tasks at logon: one file is read and its devices configured at a time.
        using var loading = _LoadLock.EnterScope();
        var content = AppState.Storage.RetrieveClientSettingsFile(fileName);
        // An empty or whitespace-only stored file counts as not found, and the current settings
        // stay as they were.
        if (string.IsNullOrWhiteSpace(content))
        {
            return false;
        }

        try
        {
            // Only direct children of the root become settings. An element with child elements
            // keeps its inner markup as text (how Devices can hold several lines). Two elements
            // whose names differ only by case make ToImmutableDictionary throw; the catch below
            // then leaves the old settings in place.
            var values = XDocument.Parse(content).Root!.Elements()
                .ToImmutableDictionary(e => e.Name.LocalName, e => e.HasElements ? string.Concat(e.Nodes()) : e.Value, StringComparer.OrdinalIgnoreCase);
            // The whole dictionary is swapped in one assignment, so readers see either the old
            // file's values or the new ones, never a mix.
            _Values = values;
            _Language = null;
            _CardAuthorizationService = _ManualAuthorizationService = _RcciAuthorizationService = _RideCardAuthorizationService = null;
            _FixedPriceMatrix = null;
            LoadedCustomerConfigurationFile = fileName;
            // These steps run only after _Values is replaced, so ConfigureDevices reads Devices
            // from the new file.
            Logger.InitTraceDataConfigRegex();
            Logger.InitPacketAnalyticsConfigRegex();
            AppState.Devices.ConfigureDevices(Devices);
            return true;
        }
        catch (Exception ex)
        {
            // A parse failure is logged and reported as false, so UpdateSettingsAsync moves on to
            // the next, less specific file.
            Logger.LogException(EventName, $"Settings file {fileName} not read", ex);
            return false;
        }
    }

    /// <summary>
    /// Writes the dispatch server and asset to the platform's bootstrap file, which a reinstall reads.
    /// </summary>
    public bool TryWriteBootstrapFile()
    {
        // With no file system service registered, nothing is written and the result is false.
        return AppState.TryResolveIoCProvider<IFileSystem>(out var fileSystem)
            && fileSystem.WriteBootstrapSettingsFile(AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort, AppState.StorageSecure.AssetId);
    }

    /// <summary>
    /// A setting that is present but empty returns the empty text, not defaultValue.
    /// </summary>
    private string GetString(string name, string defaultValue = "") => _Values.TryGetValue(name, out var value) ? value : defaultValue;

    /// <summary>
    /// Parsed with bool.TryParse, so "true" and "FALSE" work but "1" or "yes" falls back to the
    /// default.
    /// </summary>
    private bool GetBool(string name, bool defaultValue = false) => _Values.TryGetValue(name, out var value) && bool.TryParse(value, out var result) ? result : defaultValue;

    /// <summary>
    /// Parsed with invariant culture, so the device's locale does not change how numbers read.
    /// </summary>
    private int GetInt(string name, int defaultValue = 0) => _Values.TryGetValue(name, out var value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : defaultValue;

    /// <summary>
    /// NumberStyles.Number allows a sign, a decimal point and thousands separators: "1,234.50"
    /// reads as 1234.50.
    /// </summary>
    private decimal GetDecimal(string name, decimal defaultValue) => _Values.TryGetValue(name, out var value) && decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : defaultValue;

    /// <summary>
    /// The setting holds whole seconds; a missing value of default 60 becomes a one-minute
    /// TimeSpan.
    /// </summary>
    private TimeSpan GetSeconds(string name, int defaultSeconds) => TimeSpan.FromSeconds(GetInt(name, defaultSeconds));

    /// <summary>
    /// Names match ignoring case, and Enum.TryParse also accepts a numeric string for an underlying
    /// value.
    /// </summary>
    private T GetEnum<T>(string name, T defaultValue) where T : struct, Enum => _Values.TryGetValue(name, out var value) && Enum.TryParse<T>(value, true, out var result) ? result : defaultValue;

    /// <summary>
    /// Items are separated by '|', trimmed, and empty items dropped: "a| b||c" gives ["a","b","c"],
    /// and a missing setting gives an empty array.
    /// </summary>
    private string[] GetList(string name) => GetString(name).Split('|', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

    #endregion

    #region Region

    /// <summary>
    /// The language of the city's region (setting Region: AU, CA, DK, UK or US).
    /// </summary>
    public ILanguage Language => _Language ??= GetString("Region", "AU").ToUpperInvariant() switch
    {
        "CA" => new LanguageCA(),
        "DK" => new LanguageDK(),
        "UK" => new LanguageUK(),
        "US" => new LanguageUS(),
        _ => new LanguageAU(),
    };

    public CultureInfo Culture => Language.Culture;

    /// <summary>
    /// Defaults: 2 decimal digits and a maximum of 9999.99 when the file does not set them.
    /// </summary>
    public int CurrencyFieldsDecimalDigits => GetInt(nameof(CurrencyFieldsDecimalDigits), 2);

    public decimal CurrencyFieldsMaximum => GetDecimal(nameof(CurrencyFieldsMaximum), 9999.99m);

    #endregion

    #region Admin

    /// <summary>
    /// LogOffAdmin clears this property, but AuthentiateAdmin checks against the AdminPIN setting
    /// from the file, using nameof only as the key.
    /// </summary>
    public string AdminPIN { get; set; } = string.Empty;

    /// <summary>
    /// The admin PIN of the settings; a match turns admin mode on.
    /// </summary>
    public bool AuthentiateAdmin(string pin)
    {
        var adminPin = GetString(nameof(AdminPIN));
        var isAdmin = !string.IsNullOrEmpty(adminPin) && pin == adminPin;
        if (isAdmin && !GlobalState.IsAdmin)
        {
            GlobalState.IsAdmin = true;
            AdminAuthenticationChanged?.Invoke(this, true);
        }
        return isAdmin;
    }

    /// <summary>
    /// Clears the entered PIN every time, but fires the event only if admin mode was on.
    /// </summary>
    public void LogOffAdmin()
    {
        AdminPIN = string.Empty;
        if (GlobalState.IsAdmin)
        {
            GlobalState.IsAdmin = false;
            AdminAuthenticationChanged?.Invoke(this, false);
        }
    }

    #endregion

    #region Services

    /// <summary>
    /// Each service is built on first use and reused until the next load clears it.
    /// </summary>
    public AuthorizationService CardAuthorizationService => _CardAuthorizationService ??= CreateAuthorizationService(nameof(CardAuthorizationService));
    public AuthorizationService ManualAuthorizationService => _ManualAuthorizationService ??= CreateAuthorizationService(nameof(ManualAuthorizationService));
    public AuthorizationService RcciAuthorizationService => _RcciAuthorizationService ??= CreateAuthorizationService(nameof(RcciAuthorizationService));
    public AuthorizationService RideCardAuthorizationService => _RideCardAuthorizationService ??= CreateAuthorizationService(nameof(RideCardAuthorizationService));

    /// <summary>
    /// The setting names the gateway; the setting with "Parameters" added holds its parameters,
    /// separated by '|'.
    /// </summary>
    private AuthorizationService CreateAuthorizationService(string name) =>
        AuthorizationServiceFactory.Create(GetEnum(name, AuthorizationServiceType.NotImplemented), GetList(name + "Parameters"));

    /// <summary>
    /// Reading either flag builds its service if none is cached yet.
    /// </summary>
    public bool IsBalanceCheckSupported => CardAuthorizationService.IsBalanceCheckSupported;

    public bool IsManualEntrySupported => ManualAuthorizationService.IsManualEntrySupported;

    public FileUploadService FileUploadService { get; } = new FileUploadService();

    /// <summary>
    /// With no FixedPriceFile setting, an empty matrix from the parameterless constructor is cached
    /// instead.
    /// </summary>
    public FixedPriceMatrix FixedPriceMatrix => _FixedPriceMatrix ??= string.IsNullOrWhiteSpace(GetString("FixedPriceFile")) ? new FixedPriceMatrix() : new FixedPriceMatrix(GetString("FixedPriceFile"));

    /// <summary>
    /// A new list is built from the settings on every read.
    /// </summary>
    public ImmutableList<string> UrlList => GetList(nameof(UrlList)).ToImmutableList();

    /// <summary>
    /// Always empty; the settings file has no bearing on it.
    /// </summary>
    public ImmutableList<MeterSpecialExtra> MeterExtendedExtras => ImmutableList<MeterSpecialExtra>.Empty;

    /// <summary>
    /// Names that do not parse as a SpecialPaymentType become null and are dropped by OfType, so
    /// unknown entries are skipped silently.
    /// </summary>
    public List<SpecialPaymentMethod> AllowedSpecialPaymentMethods =>
        GetList(nameof(AllowedSpecialPaymentMethods)).Select(x => Enum.TryParse<SpecialPaymentType>(x, true, out var type) ? new SpecialPaymentMethod(type) : null).OfType<SpecialPaymentMethod>().ToList();

    #endregion

    #region Dispatch and connectivity

    public bool IsDispatchDisabled => GetBool(nameof(IsDispatchDisabled));
    public bool IsSecondaryNetworkMode => GetBool(nameof(IsSecondaryNetworkMode));
    public bool IsStreetHailDisabled => GetBool(nameof(IsStreetHailDisabled));
    public bool AllowOffDutyCoverJobs => GetBool(nameof(AllowOffDutyCoverJobs));
    public bool BypassCoverJobConfirmDialog => GetBool(nameof(BypassCoverJobConfirmDialog));
    public CoverViewDisplayType DefaultCoverViewDisplay => GetEnum(nameof(DefaultCoverViewDisplay), default(CoverViewDisplayType));
    public bool ApplyPlotConfirmationTimerToGPSAvailableVehicles => GetBool(nameof(ApplyPlotConfirmationTimerToGPSAvailableVehicles));
    public bool PlotOnRankBoundaryCrossing => GetBool(nameof(PlotOnRankBoundaryCrossing));
    public bool PlotOnServiceAreaBoundaryCrossing => GetBool(nameof(PlotOnServiceAreaBoundaryCrossing));
    /// <summary>
    /// One of the few flags here whose default is true when not set.
    /// </summary>
    public bool EnablePlotSelectionOnStatsView => GetBool(nameof(EnablePlotSelectionOnStatsView), true);
    public bool IgnoreLocationValidityCheck => GetBool(nameof(IgnoreLocationValidityCheck));
    /// <summary>
    /// Defaults in seconds: 60 for the ping, 90 logged on, 180 logged off, 600 before auto off
    /// duty, and 120 for the socket refresh.
    /// </summary>
    public TimeSpan NoActivity_PingInterval => GetSeconds(nameof(NoActivity_PingInterval), 60);
    public TimeSpan NoBaseConnectivityTolerance_LoggedOn => GetSeconds(nameof(NoBaseConnectivityTolerance_LoggedOn), 90);
    public TimeSpan NoBaseConnectivityTolerance_LoggedOff => GetSeconds(nameof(NoBaseConnectivityTolerance_LoggedOff), 180);
    public TimeSpan NoBaseConnectivityTolerance_AutoOffDuty => GetSeconds(nameof(NoBaseConnectivityTolerance_AutoOffDuty), 600);
    public TimeSpan NoBaseConnectivity_SocketRefreshInterval => GetSeconds(nameof(NoBaseConnectivity_SocketRefreshInterval), 120);
    public AutoRecoveryType AutoRecovery => GetEnum(nameof(AutoRecovery), AutoRecoveryType.None);
    /// <summary>
    /// Read as a whole number of seconds (default 300) and widened to double.
    /// </summary>
    public double AutoRecoverOnStart_seconds => GetInt(nameof(AutoRecoverOnStart_seconds), 300);
    public string LogonMessageResponseEncryptionKey => GetString(nameof(LogonMessageResponseEncryptionKey));
    public bool ClearCacheOnStart => GetBool(nameof(ClearCacheOnStart));
    public bool ProhibitAutoClicker => GetBool(nameof(ProhibitAutoClicker));
    public bool IsDevicesConnectionRestricted => GetBool(nameof(IsDevicesConnectionRestricted));
    /// <summary>
    /// Split on newlines, not '|', because TryLoad stores multi-line element content here; a
    /// missing setting gives an empty array.
    /// </summary>
    public string[] Devices => GetString(nameof(Devices)).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    public bool AllowManualBluetoothAdapterReset => GetBool(nameof(AllowManualBluetoothAdapterReset));
    public NavigationAppType NavigationApp => GetEnum(nameof(NavigationApp), default(NavigationAppType));
    public bool UseAdvancedNavigationRouteCalulation => GetBool(nameof(UseAdvancedNavigationRouteCalulation));
    public bool ShowAirportPickupSignage => GetBool(nameof(ShowAirportPickupSignage));
    public string LocationEventsProgrammeName => GetString(nameof(LocationEventsProgrammeName));
    public bool IsSharedRideSupported => GetBool(nameof(IsSharedRideSupported));

    /// <summary>
    /// The time a short job reward plot is kept: the time to drive the distance at the setting
    /// ShortJobRewardSpeed_KmPerHour (30 km/h when not set).
    /// </summary>
    public TimeSpan ComputeShortJobRewardTimeLimit(int distance_Meters) =>
        TimeSpan.FromHours(distance_Meters / 1000.0 / Math.Max(1, GetInt("ShortJobRewardSpeed_KmPerHour", 30)));

    #endregion

    #region Driver portal, enquiries and uploads

    /// <summary>
    /// Both flags come only from whether their URI setting holds non-whitespace text.
    /// </summary>
    public bool IsDriverPortalAvailable => !string.IsNullOrWhiteSpace(DriverPortalLoginUri);
    public string DriverPortalLoginUri => GetString(nameof(DriverPortalLoginUri));
    public string DriverPortalHomeUri => GetString(nameof(DriverPortalHomeUri));
    public bool IsDriverEnquiryServiceEnabled => !string.IsNullOrWhiteSpace(DriverEnquiryServiceUri);
    public string DriverEnquiryServiceUri => GetString(nameof(DriverEnquiryServiceUri));
    public string DriverEnquiryServiceSubscriptionKey => GetString(nameof(DriverEnquiryServiceSubscriptionKey));
    public string UploadBaseURI => GetString(nameof(UploadBaseURI));
    public string SettlementServiceBaseUri => GetString(nameof(SettlementServiceBaseUri));
    public string SettlementServiceTripDataApi => GetString(nameof(SettlementServiceTripDataApi));
    public string SettlementServiceApiKeyName => GetString(nameof(SettlementServiceApiKeyName));
    public string SettlementServiceApiKeyValue => GetString(nameof(SettlementServiceApiKeyValue));
    public bool EnableStartRemoteAssistanceButton => GetBool(nameof(EnableStartRemoteAssistanceButton));
    public bool HideAutoStartOnBoot => GetBool(nameof(HideAutoStartOnBoot));

    #endregion

    #region Logging

    public bool IsSupportObsoleteLoggingSystem => GetBool(nameof(IsSupportObsoleteLoggingSystem));
    public string WebLoggerUri => GetString(nameof(WebLoggerUri));
    public string WebLoggerAuthKey => GetString(nameof(WebLoggerAuthKey));
    public string TraceDataWhiteList => GetString(nameof(TraceDataWhiteList));
    public string AnalyticsPacketWhiteList => GetString(nameof(AnalyticsPacketWhiteList));
    public string AnalyticsPacketBlackList => GetString(nameof(AnalyticsPacketBlackList));
    public bool LogAllApplicationExits => GetBool(nameof(LogAllApplicationExits));
    public bool CollectDiagnosticInformationInTheEndOfShift => GetBool(nameof(CollectDiagnosticInformationInTheEndOfShift));

    #endregion

    #region Meter and fares

    public bool DisableSoftMeter => GetBool(nameof(DisableSoftMeter));
    public bool IsIvtVehicle => GetBool(nameof(IsIvtVehicle));
    public bool UseCompactMeter => GetBool(nameof(UseCompactMeter));
    public SoftMeterLayoutType SoftMeterLayout => GetEnum(nameof(SoftMeterLayout), SoftMeterLayoutType.Standard);
    public bool UseFareCalculatorNaming => GetBool(nameof(UseFareCalculatorNaming));
    public bool ConfirmSoftmeterStartOnHail => GetBool(nameof(ConfirmSoftmeterStartOnHail));
    public bool AutoResumeSoftmeterUponMoving => GetBool(nameof(AutoResumeSoftmeterUponMoving));
    public bool AddSoftMeterTripToShiftHistory => GetBool(nameof(AddSoftMeterTripToShiftHistory));
    public bool DoNotBreakdownExtrasFromSetFare => GetBool(nameof(DoNotBreakdownExtrasFromSetFare));
    public bool IsDriverPrepaidFareEnabled => GetBool(nameof(IsDriverPrepaidFareEnabled));
    /// <summary>
    /// Unlike GetList, this keeps empty items and does not trim, so a missing setting gives one
    /// empty string rather than an empty array.
    /// </summary>
    public string[] FixedPriceHideMeterFareCustomMessage => GetString(nameof(FixedPriceHideMeterFareCustomMessage)).Split('|');
    public string[] ReplaceSoftmeterWithCustomMessage => GetString(nameof(ReplaceSoftmeterWithCustomMessage)).Split('|');
    public bool IsAllowManualAddMissingToll => GetBool(nameof(IsAllowManualAddMissingToll));
    /// <summary>
    /// Read with invariant culture; a missing or unparsable value gives DateTime.MinValue.
    /// </summary>
    public DateTime TollSolutionFakeTime => DateTime.TryParse(GetString(nameof(TollSolutionFakeTime)), CultureInfo.InvariantCulture, DateTimeStyles.None, out var time) ? time : DateTime.MinValue;
    public int GpsSignalLostAnnouncementDelayInSeconds => GetInt(nameof(GpsSignalLostAnnouncementDelayInSeconds), 30);
    public int MinimumInitialVolume_percentage => GetInt(nameof(MinimumInitialVolume_percentage));
    public string CallingCustomerAnnouncement => GetString(nameof(CallingCustomerAnnouncement));
    public bool DisableTextToSpeechAvailabilityWarning => GetBool(nameof(DisableTextToSpeechAvailabilityWarning));
    public bool IsAlarmIconMuted => GetBool(nameof(IsAlarmIconMuted));

    #endregion

    #region Payments and receipts

    public bool NoTipsAllowed => GetBool(nameof(NoTipsAllowed));
    /// <summary>
    /// Cash tips are allowed unless the file turns them off; the other payment flags default to
    /// false.
    /// </summary>
    public bool AllowCashTips => GetBool(nameof(AllowCashTips), true);
    public bool NoSplitsAllowed => GetBool(nameof(NoSplitsAllowed));
    public bool AllowSplitCashPayments => GetBool(nameof(AllowSplitCashPayments));
    public bool AllowSplitAccountPayments => GetBool(nameof(AllowSplitAccountPayments));
    public bool NoAccountSignature => GetBool(nameof(NoAccountSignature));
    public bool NoAdvancedAccounts => GetBool(nameof(NoAdvancedAccounts));
    public bool HideAccountNumber => GetBool(nameof(HideAccountNumber));
    public bool HideCardFees => GetBool(nameof(HideCardFees));
    public string AccountCardsPrefix => GetString(nameof(AccountCardsPrefix));
    public bool AllowDriverRemoveBaseAssignedAccount => GetBool(nameof(AllowDriverRemoveBaseAssignedAccount));
    public bool AutoPrintAccountDriverReceiptIfSignatureRequired => GetBool(nameof(AutoPrintAccountDriverReceiptIfSignatureRequired));
    public bool PaidByCardButtonVisible => GetBool(nameof(PaidByCardButtonVisible));
    public bool IsCompressCardSwipeRecords => GetBool(nameof(IsCompressCardSwipeRecords));
    public bool IsDigitalReceiptingEnabled => GetBool(nameof(IsDigitalReceiptingEnabled));
    public bool IsMidTripPaymentEnabledOnAllJobs => GetBool(nameof(IsMidTripPaymentEnabledOnAllJobs));
    /// <summary>
    /// Defaults to 0 when not set.
    /// </summary>
    public int MidTripPaymentTimeoutInMinutes => GetInt(nameof(MidTripPaymentTimeoutInMinutes));
    public string MidTripPaymentAlertTitle => GetString(nameof(MidTripPaymentAlertTitle));
    public string MidTripPaymentAlertMessage => GetString(nameof(MidTripPaymentAlertMessage));
    public string MidTripPaymentNotAllowTssTitle => GetString(nameof(MidTripPaymentNotAllowTssTitle));
    public string MidTripPaymentNotAllowTssMessage => GetString(nameof(MidTripPaymentNotAllowTssMessage));
    public bool IsAllowTssOnDriverFixedPrice => GetBool(nameof(IsAllowTssOnDriverFixedPrice));
    public bool IsNotAllowTssOnUpfrontDeposit => GetBool(nameof(IsNotAllowTssOnUpfrontDeposit));
    public bool BookVia13cabsAppSupported => GetBool(nameof(BookVia13cabsAppSupported));
    public bool BELBENIADoNotDisplayDeductibles => GetBool(nameof(BELBENIADoNotDisplayDeductibles));
    /// <summary>
    /// Each of these split on '|' the same way, keeping empty items, so an unset screen text is
    /// [""].
    /// </summary>
    public string[] SuccessCnpScreen => GetString(nameof(SuccessCnpScreen)).Split('|');
    public string[] PaymentDeclineCnpScreen => GetString(nameof(PaymentDeclineCnpScreen)).Split('|');
    public string[] DuplicateCnpScreen => GetString(nameof(DuplicateCnpScreen)).Split('|');
    public string[] SystemErrorCnpScreen => GetString(nameof(SystemErrorCnpScreen)).Split('|');
    public string[] OtherIssueCnpScreen => GetString(nameof(OtherIssueCnpScreen)).Split('|');
    public string EndOfShiftReportLayoutXml => GetString(nameof(EndOfShiftReportLayoutXml));
    public string JobSheetReceiptLayoutXml => GetString(nameof(JobSheetReceiptLayoutXml));

    #endregion
}
