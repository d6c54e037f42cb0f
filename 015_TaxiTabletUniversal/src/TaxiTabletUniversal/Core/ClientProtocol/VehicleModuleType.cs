/*
 * Numbers identifying each kind of downloadable vehicle module, such as settings files, firmware,
 * code images and tables. The numbers are not contiguous: no member has the value 25 or 52.
 * Casting either of those numbers therefore gives an unnamed value, so a loop over a number range
 * cannot stand in for Enum.GetValues.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
    #region VehicleModuleType
    public enum VehicleModuleType : int
    {
        /// <summary>
        /// Undefined is zero, so a default or unset module type reads as Undefined.
        /// </summary>
        Undefined = 0,
        AreaSettings = 1,
        MapSettings = 2,
        ChannelTable = 3,
        ChannelNames = 4,
        NetworkConfiguration = 5,
        ConditionSettings = 6,
        CompressionCodeFile = 7,
        AreaVectorFile = 8,
        FenceVectorFile = 9,
        VehicleSettings = 10,
        NEC_DSPCode = 11,
        RemoteKeyPadCode = 12,
        DriverTermsAndConditions = 13,
        WinCECode = 14,
        VoiceRequestReason = 15,
        VoiceChannels = 16,
        MartinMeterTariffTable = 17,
        FleetNames = 18,
        POCTemplates = 19,
        VehicleInitiatedMessages = 20,
        MartinMeterFirmware = 21,
        GSMVoiceChannels = 22,
        StatsGroupingAreas = 23,
        WinCEImage = 24,
        Lorriria8020MeterTariffTable = 26,
        Lorriria8020MeterFirmware = 27,
        Lorriria8030IFBoxFirmware = 28,
        CardSwipesConfiguration = 29,
        MDCDisclaimer = 30,
        Maps = 31,
        TollPricingFile = 32,
        DATS = 33,
        WinCEPatch = 34,
        PrinterReceiptFormat = 35,
        DriverAlerts = 36,
        MapLibrary = 37,
        ServiceAreaFile = 38,
        DownloadableListModule = 39,
        ModemHandler4k = 40,
        IODaemon4k = 41,
        AudioDaemon4k = 42,
        DSP4k = 43,
        IDaemonConfig = 44,
        BuildRelease4K = 45,
        UpdateVersion4K = 46,
        SybenoPackage = 47,
        MeterSetFares = 48,
        MeterExtras = 49,
        MeterNumberedTariffs = 50,
        AdvancedVehicleInitiatedMessages = 51,
        ExtendedConditionSettings = 53,
        FareCalculationTable = 54,	// V2.7
        CardSurchargeList = 55,
        TariffScheduleModule = 56
    }
    #endregion
}
