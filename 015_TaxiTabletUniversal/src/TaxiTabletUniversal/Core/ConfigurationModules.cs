/*
 * Holds one parsed object per configuration module and the set each came from. LoadStoredModules
 * (on a fleet change) and SaveConfigSet (on a completed download) both pass sets to Apply. Apply
 * chooses the parser by module type, replaces the whole object and records the set in
 * ModuleVersions; a set that throws is logged and not recorded. Map settings change the reference
 * point and multipliers that positions are scaled with, so the area, service area and toll files
 * already held are parsed again. The remove methods delete stored sets and ModuleVersions entries
 * and raise ConfigSetReset, leaving the parsed objects as they were.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// The configuration modules the dispatch server sends (CONFIG_SET), one per module type, each
/// kept in local storage per server, city and fleet and loaded again when the fleet changes. A
/// module not yet received keeps its empty default.
/// </summary>
public sealed class ConfigurationModules
{
    /// <summary>
    /// Log source name for sets that fail to apply.
    /// </summary>
    private const string EventName = nameof(ConfigurationModules);

    /// <summary>
    /// Single shared instance; the private constructor below prevents any other.
    /// </summary>
    public static ConfigurationModules Instance { get; } = new ConfigurationModules();

    private ConfigurationModules()
    {
    }

    /// <summary>
    /// Raised by SaveConfigSet only when the set applied; LoadStoredModules applies sets without
    /// raising it.
    /// </summary>
    public event EventHandler<VehicleModuleType>? ConfigSetAdded;

    /// <summary>
    /// Raised with the module type when one module is removed, and with null when all are.
    /// </summary>
    public event EventHandler<VehicleModuleType?>? ConfigSetReset;

    /// <summary>
    /// The module sets held, by type, with their versions.
    /// </summary>
    public ConcurrentDictionary<VehicleModuleType, ConfigSet> ModuleVersions { get; } = new ConcurrentDictionary<VehicleModuleType, ConfigSet>();

    /// <summary>
    /// Each module starts as an empty default object, so readers get a usable object before any set
    /// is received. Apply replaces the object instead of changing it, so a reference kept by a
    /// caller keeps the old data.
    /// </summary>
    public AreaManager AreaManager { get; private set; } = new AreaManager();
    public AreaSettings AreaSettings { get; private set; } = new AreaSettings();
    public CardSurchargeList CardSurchargeList { get; private set; } = new CardSurchargeList();
    public CompressedTextRepository CompressionCodes { get; private set; } = new CompressedTextRepository();
    public DriverAlertsManager DriverAlertsManager { get; private set; } = new DriverAlertsManager();
    public ExtendedConditionSettings ExtendedConditionSettings { get; private set; } = new ExtendedConditionSettings();
    public StandardConditionSettings StandardConditionSettings { get; private set; } = new StandardConditionSettings();
    public FenceFile FenceFile { get; private set; } = new FenceFile();
    public FleetsSettings FleetsSettings { get; private set; } = new FleetsSettings();
    public ListManager ListManager { get; private set; } = new ListManager();
    public LorririaMeterFirmwareModule LorririaMeterFirmware { get; private set; } = new LorririaMeterFirmwareModule();
    public LorririaMeterIFBoxFirmwareModule LorririaMeterIFBoxFirmware { get; private set; } = new LorririaMeterIFBoxFirmwareModule();
    public LorririaMeterTariffTableModule LorririaMeterTariffTable { get; private set; } = new LorririaMeterTariffTableModule();
    public MeterExtrasModule MeterExtrasModule { get; private set; } = new MeterExtrasModule();
    public MeterNumberedTariffsModule MeterNumberedTariffsModule { get; private set; } = new MeterNumberedTariffsModule();
    public MeterSetFaresModule MeterSetFaresModule { get; private set; } = new MeterSetFaresModule();
    public QuerySettings QuerySettings { get; private set; } = new QuerySettings();
    public ServiceAreaManager ServiceAreaManager { get; private set; } = new ServiceAreaManager();
    public StatsGroupingAreas StatsGroupingAreas { get; private set; } = new StatsGroupingAreas();
    public TariffScheduleModule TariffScheduleModule { get; private set; } = new TariffScheduleModule();
    public TollPricingFile TollPricingFile { get; private set; } = new TollPricingFile();
    public TemplateManager PriceOnCompletionTemplateManager { get; private set; } = new TemplateManager();
    public VehicleSettings VehicleSettings { get; private set; } = new VehicleSettings();
    public VehicleInitiatedMessagesModule VehicleInitiatedMessagesModule { get; private set; } = new VehicleInitiatedMessagesModule();

    /// <summary>
    /// Empty until a disclaimer or terms set is applied; a disclaimer with null text also gives
    /// empty.
    /// </summary>
    public string DisclaimerText { get; private set; } = string.Empty;
    public string TermsAndConditionsText { get; private set; } = string.Empty;

    /// <summary>
    /// These read through the current VehicleSettings, so they follow a newly applied settings set
    /// without caching.
    /// </summary>
    public int OnboardJobCountLimit => VehicleSettings.DispatchSettings.OnboardJobCountLimit;
    public int WideAreaPlotTime_Seconds => VehicleSettings.PlotSettings.WideAreaPlotTime_Seconds;
    public int WideRankPlotTime_Seconds => VehicleSettings.PlotSettings.WideRankPlotTime_Seconds;
    public int JobAcceptSeconds => VehicleSettings.JobSettings.JobAcceptSeconds;

    /// <summary>
    /// The driver's message categories; the simple and the advanced message modules share one layout.
    /// </summary>
    public ReadOnlyCollection<VIMNode> VehicleInitiatedMessages => VehicleInitiatedMessagesModule.RootNodes;
    public VIMNode? MobileSupervisorCarMessagesRootNode => VehicleInitiatedMessagesModule.MobileSupervisorCarMessagesRootNode;

    /// <summary>
    /// Locations are written unscaled once the map module holds the unscaled reference.
    /// </summary>
    public bool AllowUnscaledMIF => AppState.StorageSecure.MultLatLonX == 1 && AppState.StorageSecure.MultLatLonY == 1;

    /// <summary>
    /// Zero when no tariff schedule entry is held. UpdateModuleVersion can add an entry with the
    /// announced version before the data arrives, so this reports a version being received as well
    /// as one applied.
    /// </summary>
    public uint TariffScheduleModuleVersion => ModuleVersions.TryGetValue(VehicleModuleType.TariffScheduleModule, out var set) ? set.VersionNumber : 0;

    /// <summary>
    /// Applies the module sets stored for the fleet, dropping those held for another fleet.
    /// </summary>
    public void LoadStoredModules(string dispatchServerUri, int cityId, int fleetSequenceNumber)
    {
        // Clearing first means only the stored sets for this server, city and fleet end up listed.
        // A module type with nothing stored keeps its previous parsed object, since only Apply
        // replaces objects. The order of stored sets does not matter for map settings: an area
        // file applied after them uses the new values directly, and one applied before is parsed
        // again by ApplyMapSettings.
        ModuleVersions.Clear();
        foreach (var configSet in AppState.Storage.RetrieveConfigSets(dispatchServerUri, cityId, fleetSequenceNumber))
        {
            // Failures are logged inside Apply and skipped; no event is raised for loaded sets.
            Apply(configSet);
        }
    }

    /// <summary>
    /// Keeps a module set the server completed, applies it and tells the listeners.
    /// </summary>
    public void SaveConfigSet(ConfigSet configSet)
    {
        // Stored before parsing, under the current server, city and primary fleet. A set that
        // fails to apply is therefore still kept and is tried again by the next LoadStoredModules.
        AppState.Storage.SaveConfigSet(AppState.StorageSecure.DispatchServerUri, AppState.Vehicle.CityId, AppState.Vehicle.PrimaryFleetSequenceNumber, configSet.ModuleType, configSet.VersionNumber, configSet.SourceBytes);
        // Listeners hear only of sets that applied.
        if (Apply(configSet))
        {
            ConfigSetAdded?.Invoke(this, configSet.ModuleType);
        }
    }

    /// <summary>
    /// Keeps the version and packet progress of a module set being received.
    /// </summary>
    public void UpdateModuleVersion(VehicleModuleType moduleType, uint? versionNumber, int packetCount, int totalPacketCount)
    {
        // Creates a placeholder entry holding only the module type when none exists, so a version
        // can be recorded before the set's data is in.
        var configSet = ModuleVersions.GetOrAdd(moduleType, type => new ConfigSet { ModuleType = type });
        // A null version leaves the recorded one unchanged.
        if (versionNumber.HasValue)
        {
            configSet.VersionNumber = versionNumber.Value;
        }
    }

    public void RemoveConfigSet(VehicleModuleType moduleType)
    {
        // Deletes the stored set for the current city and primary fleet; the parsed module object
        // stays as it is.
        AppState.Storage.DeleteConfigSet(AppState.Vehicle.CityId, AppState.Vehicle.PrimaryFleetSequenceNumber, moduleType);
        ModuleVersions.TryRemove(moduleType, out _);
        ConfigSetReset?.Invoke(this, moduleType);
    }

    public void RemoveAllConfigSets()
    {
        // ConcurrentDictionary.Keys returns a snapshot, so clearing the dictionary afterwards does
        // not disturb this loop.
        foreach (var moduleType in ModuleVersions.Keys)
        {
            AppState.Storage.DeleteConfigSet(AppState.Vehicle.CityId, AppState.Vehicle.PrimaryFleetSequenceNumber, moduleType);
        }
        ModuleVersions.Clear();
        // Null tells listeners that every module was removed.
        ConfigSetReset?.Invoke(this, null);
    }

    /// <summary>
    /// A fleet with no settings gives a new default StatisticsSettings instead of failing.
    /// </summary>
    public StatisticsSettings GetFleetStatisticSettings(int fleetSequenceNumber) =>
        FleetsSettings.TryGet(fleetSequenceNumber, out var fleet) ? fleet.Flag : new StatisticsSettings();

    /// <summary>
    /// False when the area number is unknown; the distance test runs only for a found area.
    /// </summary>
    public bool IsAreaWithinPlottingDistance(int areaNumber, PointI point) =>
        AreaManager.TryGetAreaVector(areaNumber, out var areaVector) && areaVector.IsWithinPlottingDistance(point);

    /// <summary>
    /// The int and short overloads both pass straight to AreaManager.
    /// </summary>
    public bool TryGetAreaVector(int areaNumber, [NotNullWhen(true)] out AreaVector? areaVector) => AreaManager.TryGetAreaVector(areaNumber, out areaVector);

    public bool TryGetAreaVector(short areaNumber, [NotNullWhen(true)] out AreaVector? areaVector) => AreaManager.TryGetAreaVector(areaNumber, out areaVector);

    /// <summary>
    /// The topmost area or rank holding the point; only areas (the one holding a rank) when excludeAreaOnlyVectors is set.
    /// </summary>
    public bool TryGetAreaVector(PointI point, [NotNullWhen(true)] out AreaVector? areaVector, bool excludeAreaOnlyVectors = false) =>
        AreaManager.TryFindAreaVectorContaining(point, out areaVector, excludeAreaOnlyVectors);

    /// <summary>
    /// Scales the latitude and longitude to the integer grid with the location's current reference
    /// and multipliers. These are the same values ApplyMapSettings puts there before the area file
    /// is parsed again.
    /// </summary>
    public bool TryGetAreaVector(LatLon latLon, [NotNullWhen(true)] out AreaVector? areaVector, bool excludeAreaOnlyVectors = false) =>
        TryGetAreaVector(new MIF(latLon, AppState.Location.RefLatLon, AppState.Location.MultLatLon).ToPointI(), out areaVector, excludeAreaOnlyVectors);

    /// <summary>
    /// Keeps the map reference and multipliers, has the location count positions from them and
    /// builds again the held modules whose points were placed with the old ones.
    /// </summary>
    private void ApplyMapSettings(MapSettings mapSettings)
    {
        // Kept in secure storage; AllowUnscaledMIF reads the multipliers from there.
        var secure = AppState.StorageSecure;
        (secure.RefLatLonX, secure.RefLatLonY) = (mapSettings.RefLatLon.X, mapSettings.RefLatLon.Y);
        (secure.MultLatLonX, secure.MultLatLonY) = (mapSettings.MultLatLon.X, mapSettings.MultLatLon.Y);
        // Done before the re-parse below because Apply builds AreaManager from AppState.Location's
        // reference and multipliers.
        AppState.Location.UpdateCenterPoint(mapSettings.RefLatLon, mapSettings.MultLatLon);
        // Module types not yet held are skipped; their sets are parsed with the new values when
        // they arrive.
        foreach (var moduleType in new[] { VehicleModuleType.AreaVectorFile, VehicleModuleType.ServiceAreaFile, VehicleModuleType.TollPricingFile })
        {
            if (ModuleVersions.TryGetValue(moduleType, out var held))
            {
                // Parses the held bytes again; the same set is recorded back into ModuleVersions.
                Apply(held);
            }
        }
    }

    private bool Apply(ConfigSet configSet)
    {
        var data = configSet.SourceBytes;
        try
        {
            // A module type without a case is still recorded in ModuleVersions and reported as
            // applied.
            switch (configSet.ModuleType)
            {
                case VehicleModuleType.AreaVectorFile: AreaManager = new AreaManager(data, AppState.Location.RefLatLon, AppState.Location.MultLatLon); break;
                case VehicleModuleType.AreaSettings: AreaSettings = new AreaSettings(data); break;
                case VehicleModuleType.CardSurchargeList: CardSurchargeList = new CardSurchargeList(data); break;
                case VehicleModuleType.CompressionCodeFile: CompressionCodes = new CompressedTextRepository(data); break;
                case VehicleModuleType.DriverAlerts: DriverAlertsManager = new DriverAlertsManager(data); break;
                case VehicleModuleType.ExtendedConditionSettings: ExtendedConditionSettings = new ExtendedConditionSettings(data); break;
                case VehicleModuleType.ConditionSettings: StandardConditionSettings = new StandardConditionSettings(data); break;
                case VehicleModuleType.FenceVectorFile: FenceFile = new FenceFile(data); break;
                // Map settings keep no object here; their effect is the stored reference and the
                // modules parsed again.
                case VehicleModuleType.MapSettings: ApplyMapSettings(new MapSettings(data)); break;
                // Built empty and then filled by Parse, unlike the others, which take the bytes in
                // their constructor.
                case VehicleModuleType.FleetNames: FleetsSettings = new FleetsSettings(); FleetsSettings.Parse(data); break;
                case VehicleModuleType.DownloadableListModule: ListManager = new ListManager(data); break;
                case VehicleModuleType.Lorriria8020MeterFirmware: LorririaMeterFirmware = new LorririaMeterFirmwareModule(data); break;
                case VehicleModuleType.Lorriria8030IFBoxFirmware: LorririaMeterIFBoxFirmware = new LorririaMeterIFBoxFirmwareModule(data); break;
                case VehicleModuleType.Lorriria8020MeterTariffTable: LorririaMeterTariffTable = new LorririaMeterTariffTableModule(data); break;
                case VehicleModuleType.MeterExtras: MeterExtrasModule = new MeterExtrasModule(data); break;
                case VehicleModuleType.MeterNumberedTariffs: MeterNumberedTariffsModule = new MeterNumberedTariffsModule(data); break;
                case VehicleModuleType.MeterSetFares: MeterSetFaresModule = new MeterSetFaresModule(data); break;
                case VehicleModuleType.VoiceRequestReason: QuerySettings = new QuerySettings(data); break;
                case VehicleModuleType.ServiceAreaFile: ServiceAreaManager = new ServiceAreaManager(data); break;
                case VehicleModuleType.StatsGroupingAreas: StatsGroupingAreas = new StatsGroupingAreas(data); break;
                case VehicleModuleType.TariffScheduleModule: TariffScheduleModule = new TariffScheduleModule(data); break;
                case VehicleModuleType.TollPricingFile: TollPricingFile = new TollPricingFile(data); break;
                // Only the template manager of the parsed file is kept.
                case VehicleModuleType.POCTemplates: PriceOnCompletionTemplateManager = new PriceOnCompletionFile(data).TemplateManager; break;
                case VehicleModuleType.VehicleSettings: VehicleSettings = new VehicleSettings(data); break;
                case VehicleModuleType.VehicleInitiatedMessages:
                // Both message module types build the same object, so whichever set is applied
                // last replaces the other.
                case VehicleModuleType.AdvancedVehicleInitiatedMessages: VehicleInitiatedMessagesModule = new VehicleInitiatedMessagesModule(data); break;
                case VehicleModuleType.MDCDisclaimer: DisclaimerText = new MDCDisclaimer(data).Text ?? string.Empty; break;
                case VehicleModuleType.DriverTermsAndConditions: TermsAndConditionsText = new DriverTermsAndConditions(data).Text; break;
            }
            // Recorded only after parsing succeeds, so a set that throws leaves the previous entry
            // and version in place.
            ModuleVersions[configSet.ModuleType] = configSet;
            return true;
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown; the false result stops SaveConfigSet from
            // raising ConfigSetAdded.
            Logger.LogException(EventName, $"{configSet.ModuleType} v{configSet.VersionNumber} not applied", ex);
            return false;
        }
    }
}
