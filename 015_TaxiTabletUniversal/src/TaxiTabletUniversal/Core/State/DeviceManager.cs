using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using MvvmCross;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.Sybeno;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State;

/// <summary>
/// Creates the configured devices and holds them, one per device class. The vehicle's devices are
/// named by the fleet's settings (CitySettings.Devices), one definition "ClassName|key=value|key=value"
/// each: the class is one of the Device classes in TaxiTabletUniversal.Core.Devices (or a namespace
/// below it) and the rest becomes its configuration parameters. Each IODevice with the address the
/// driver connected it to is kept in the preboot store, from which the start after a boot
/// connects it again (BootReportService). Everything the app asks of "the meter", "the printer" or
/// "the payment terminal" goes to the connected devices that play that role.
/// </summary>
public class DeviceManager
{
    public enum PaymentServiceErrorMessageType
    {
        PaymentServiceLogonError,
        TerminalUpdateInProgress
    }

    private static readonly Lazy<DeviceManager> _Instance = new(() => new DeviceManager());

    public static DeviceManager Instance => _Instance.Value;

    /// <summary>
    /// Beacon ids the passenger app listens for: one while the meter runs, one when the trip ends.
    /// </summary>
    private static readonly Guid MeterOnBeaconId = new("0f6b7d3a-2c55-4e1f-9a51-3e9c1d2b7a01");
    private static readonly Guid TripEndBeaconId = new("0f6b7d3a-2c55-4e1f-9a51-3e9c1d2b7a02");

    private readonly ConcurrentDictionary<PaymentServiceErrorMessageType, string> _PaymentErrors = new();
    private bool _AudioEnabled = true;

    public ConcurrentDictionary<Type, IODevice> IODevices { get; } = new();

    /// <summary>
    /// The configured devices without a link of their own (Square Reader and Sybeno Link 2500 reach
    /// their terminal through another app, the location reporter a web service).
    /// </summary>
    private readonly ConcurrentDictionary<Type, Device> _OtherDevices = new();

    public event EventHandler<ConnectionSummary> DeviceConnectionStatusChanged;
    public event EventHandler<(string StatusText, int MinWaitSeconds, int ActualWaitSeconds)> CardReaderStatusChanged;
    public event EventHandler SemiIntegratedTerminalStateChanged;
    public event EventHandler BluetoothConnectionStatusChanged;
    public event EventHandler<bool> RoofLightControlConnectionStatusChanged;

    private DeviceManager()
    {
        if (Mvx.IoCProvider?.TryResolve<IBluetoothManager>(out var bluetooth) == true)
            bluetooth.StateChanged += (s, e) => BluetoothConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
    }

    #region Configuration

    /// <summary>
    /// Brings the held devices in line with the definitions: new classes are created (and
    /// connected to the address saved for them), devices whose parameters changed are given the
    /// new ones, and devices no longer named are disconnected and dropped. Returns the definitions
    /// whose class is unknown.
    /// </summary>
    public IList<string> ConfigureDevices(IEnumerable<string> deviceDefinitions)
    {
        var unknown = new List<string>();
        var wanted = new Dictionary<Type, string[]>();
        foreach (var definition in deviceDefinitions ?? Enumerable.Empty<string>())
        {
            if (string.IsNullOrWhiteSpace(definition))
                continue;
            var parts = definition.Split('|');
            var type = FindDeviceType(parts[0].Trim());
            if (type == null)
                unknown.Add(definition);
            else
                wanted[type] = parts.Skip(1).Where(p => !string.IsNullOrWhiteSpace(p)).ToArray();
        }

        foreach (var removed in AllDevices.Select(x => x.DeviceType).Where(t => !wanted.ContainsKey(t)).ToList())
        {
            if (_OtherDevices.TryRemove(removed, out var other))
                (other as IDisposable)?.Dispose();
            if (IODevices.TryRemove(removed, out var device))
            {
                device.ConnectionStatusChanged -= Device_ConnectionStatusChanged;
                _ = device.DisconnectAsync(false, false);
                device.Dispose();
            }
        }

        foreach (var (type, parameters) in wanted)
        {
            if (AllDevices.FirstOrDefault(x => x.DeviceType == type) is { } existing)
            {
                if (existing.HasConfigurationParameterChanged(parameters))
                    existing.SetConfigurationParameters(parameters);
                continue;
            }
            var device = (Device)Activator.CreateInstance(type)!;
            device.SetConfigurationParameters(parameters);
            if (device is not IODevice ioDevice)
            {
                _OtherDevices[type] = device;
                continue;
            }
            ioDevice.ConnectionStatusChanged += Device_ConnectionStatusChanged;
            IODevices[type] = ioDevice;
            if (AppState.Storage.SavedDeviceAddresses.TryGetValue(type, out var savedAddress))
                _ = ConnectAsync(ioDevice, savedAddress, false);
        }

        GlobalState.SupportedIODeviceCount = IODevices.Count;
        SavePrebootDevices();
        return unknown;
    }

    /// <summary>
    /// Creates the device a preboot record names (its class and parameters, as in a definition),
    /// unless one of that class is held, and starts it on the recorded address when there is one.
    /// </summary>
    public async Task AddSerialDeviceAsync(PreBootDeviceDetails prebootDevice, bool isManualAction)
    {
        var type = FindDeviceType(prebootDevice.DeviceType.Trim());
        if (type == null || !type.IsSubclassOf(typeof(IODevice)))
            return;
        var device = IODevices.GetOrAdd(type, t =>
        {
            var created = (IODevice)Activator.CreateInstance(t)!;
            created.SetConfigurationParameters(prebootDevice.DeviceParameters.Split('|').Where(p => !string.IsNullOrWhiteSpace(p)).ToArray());
            created.ConnectionStatusChanged += Device_ConnectionStatusChanged;
            return created;
        });
        GlobalState.SupportedIODeviceCount = IODevices.Count;
        if (!string.IsNullOrWhiteSpace(prebootDevice.DeviceAddress))
            await ConnectAsync(device, prebootDevice.DeviceAddress, isManualAction);
    }

    /// <summary>
    /// Connects the device to the address as the device offers it (a bonded Bluetooth device, a
    /// network device, USB or external); an address it does not offer now is left.
    /// </summary>
    private static Task ConnectAsync(IODevice device, string address, bool isManualAction)
    {
        var addressData = device.BondedDeviceAddresses.FirstOrDefault(x => x.Address == address);
        return addressData == null ? Task.CompletedTask : device.TryConnectAsync(addressData, false, isManualAction);
    }

    /// <summary>
    /// Keeps each IODevice, its parameters, the address saved for it and whether it is connected:
    /// when the devices are configured and when an address is saved or dropped.
    /// </summary>
    public void SavePrebootDevices() =>
        AppState.PrebootStorage.PrebootDevices = new(IODevices.Values.Select(x => new PreBootDeviceDetails
        {
            DeviceType = x.DeviceType.FullName!,
            DeviceParameters = x.ConfigurationParameterString,
            DeviceAddress = AppState.Storage.SavedDeviceAddresses.GetValueOrDefault(x.DeviceType, ""),
            WasConnected = x.IsConnected,
        }));

    private static Type FindDeviceType(string name)
    {
        return typeof(Device).Assembly.GetTypes().FirstOrDefault(t =>
            !t.IsAbstract && typeof(Device).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null &&
            (string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)));
    }

    private void Device_ConnectionStatusChanged(object sender, DeviceConnectionStateChangeInfo e)
    {
        if (sender is not IODevice device)
            return;
        DeviceConnectionStatusChanged?.Invoke(this, new ConnectionSummary(device, device.IsConnected));
        if (device.IsRoofLightControlDevice)
            RoofLightControlConnectionStatusChanged?.Invoke(this, IsRoofLightControlConnected);
        if (device.IsSemiIntegratedPaymentTerminal)
            RaiseSemiIntegratedTerminalStateChanged();
    }

    #endregion

    #region Devices by role

    public IEnumerable<Device> AllDevices => IODevices.Values.Concat<Device>(_OtherDevices.Values);

    private IEnumerable<Device> Connected => AllDevices.Where(x => x.IsConnected);

    public IEnumerable<IMeter> SupportedMeters => IODevices.Values.OfType<IMeter>();

    public IEnumerable<IODevice> ConnectedMeters => IODevices.Values.Where(x => x.IsConnected && x.IsMeter && x is IMeter);

    private IEnumerable<IPrinter> ConnectedPrinters => Connected.Where(x => x.IsPrinter).OfType<IPrinter>();

    public IEnumerable<IRoofLightControl> ConnectedRoofLightControlDevices => Connected.OfType<IRoofLightControl>();

    public IEnumerable<Device> ConnectedJobBridges => Connected.Where(x => x is IJobBridge);

    public IEnumerable<ISemiIntegratedPaymentTerminal> ConnectedSemiIntegratedPaymentTerminals => Connected.OfType<ISemiIntegratedPaymentTerminal>();

    private IEnumerable<IFullyIntegratedPaymentTerminal> ConnectedFullyIntegratedPaymentTerminals => Connected.OfType<IFullyIntegratedPaymentTerminal>();

    public IEnumerable<IPointOfSaleDevice> ConnectedPointOfSaleDevices => Connected.OfType<IPointOfSaleDevice>();

    public bool IsMeterConfigured => IODevices.Values.Any(x => x.IsMeter);
    public bool IsMeterConnected => ConnectedMeters.Any();
    public bool IsDigitaxMeterConfigured => IODevices.ContainsKey(typeof(DigitaxSerialMeter)) || IODevices.ContainsKey(typeof(DigitaxBleMeter));
    public bool IsPrinterConfigured => IODevices.Values.Any(x => x.IsPrinter);
    public bool IsPrinterConnected => ConnectedPrinters.Any();
    public bool IsCardReaderConfigured => IODevices.Values.Any(x => x.IsCardReader);
    public bool IsCardReaderConnected => Connected.Any(x => x.IsCardReader);
    public bool IsPaymentTerminalConnected => Connected.Any(x => x.IsPaymentTerminal);
    public bool IsSemiIntegratedPaymentTerminalConnected => ConnectedSemiIntegratedPaymentTerminals.Any();
    public bool IsPaymentDeviceSupported => AllDevices.Any(x => x is IPaymentDevice);
    public bool IsPointOfSaleDevicePresent => ConnectedPointOfSaleDevices.Any();
    public bool IsRoofLightControlDeviceConfigured => IODevices.Values.Any(x => x.IsRoofLightControlDevice);
    public bool IsRoofLightControlDeviceConnected => ConnectedRoofLightControlDevices.Any();
    public bool IsRoofLightControlConnected => IsRoofLightControlDeviceConnected;
    public bool IsAnyAlarmConfigured => IODevices.Values.Any(x => x.IsAlarm);
    public bool IsAnyConfiguredAlarmDisconnected => IODevices.Values.Any(x => x.IsAlarm && !x.IsConnected);
    public bool IsAnySupportedDeviceDisconnected => IODevices.Values.Any(x => x.IsConfigured && !x.IsConnected);
    public bool IsJobBridgeSupported => AllDevices.Any(x => x is IJobBridge);
    public bool IsLorririaBle8035Configured => IODevices.ContainsKey(typeof(LorririaBLE8035));
    public bool IsPlatformSerialDeviceCapable => GlobalState.IsAndroid;

    /// <summary>
    /// A device category is missing when a role is configured but none of its devices has an
    /// address to connect to.
    /// </summary>
    public bool IsAnyDeviceCategoryMissing => IODevices.Values.GroupBy(x => x.DeviceRoles).Any(g => g.All(x => !x.HasAddress));

    /// <summary>
    /// The soft-meter button shows unless a connected meter asks to hide it.
    /// </summary>
    public bool IsSoftMeterButtonSupported => !IODevices.Values.Any(x => x.HideMeterButtonUnconditionally || (x.HideMeterButtonWhenConnected && x.IsConnected));

    public bool IsBluetoothSupported => Mvx.IoCProvider?.TryResolve<IBluetoothManager>(out var b) == true && b.IsBluetoothSupported;
    public bool IsBluetoothEnabled => Mvx.IoCProvider?.TryResolve<IBluetoothManager>(out var b) == true && b.IsBluetoothEnabled;

    public IDictionary<string, string> NetworkAddresses =>
        Mvx.IoCProvider?.TryResolve<IBluetoothManager>(out var b) == true ? b.NetworkAddresses : new Dictionary<string, string>();

    public bool Supports(MeterSupport support) => ConnectedMeters.OfType<IMeter>().Any(x => x.Supports(support));

    public bool SupportsReversal => ConnectedSemiIntegratedPaymentTerminals.Any(x => x.SupportsReversal);

    public bool ConnectedDeviceSupportsEndOfShiftReconciliation => ConnectedSemiIntegratedPaymentTerminals.Any(x => x.SupportsEndOfShiftReconciliation);

    public bool SemiIntegratedTerminal_CanDriverManuallyStartPaymentProcess => ConnectedSemiIntegratedPaymentTerminals.Any(x => x.CanDriverManuallyStartPaymentProcess);

    public bool ShowPassengerTipOptions => ConnectedPointOfSaleDevices.Any(x => x.ShowPassengerTipOptions);

    public string IFBoxLoadedFirmwareVersion => string.Join(",", ConnectedMeters.OfType<DigitaxSerialMeter>().Select(x => x.FirmwareVersion).Where(x => !string.IsNullOrEmpty(x)));

    /// <summary>
    /// Logon waits for a device configured to require its connection; out gives the first such
    /// device that is not connected.
    /// </summary>
    public bool ProhibitDriverLogonUntilConnected(out IODevice device)
    {
        device = IODevices.Values.FirstOrDefault(x => x.ProhibitDriverLogonUntilConnected && !x.IsConnected);
        return device != null;
    }

    /// <summary>
    /// The soft meter may not start while a configured meter is away: critically so when the
    /// meter would charge the trip itself (it can start from the app).
    /// </summary>
    public bool IsSoftMeterStartProhibitedByDisconnection(out bool criticalReason, out string title, out string message)
    {
        var meter = IODevices.Values.FirstOrDefault(x => x.IsMeter && !x.IsConnected);
        criticalReason = meter is IMeter { CanStartFromApp: true };
        title = meter == null ? "" : AppState.Language.Disconnected;
        message = meter == null ? "" : string.Format(AppState.Language.You_cannot_logon_until_x_is_connected, meter.DeviceName);
        return meter != null;
    }

    public bool IsLorririaBle8035Disconnected(out bool isEssential, out string? headline, out string? description)
    {
        isEssential = false;
        headline = null;
        description = null;
        if (!IODevices.TryGetValue(typeof(LorririaBLE8035), out var device) || device.IsConnected)
            return false;
        var (shouldNotify, isError, title, message) = device.CheckDisconnectedNotification();
        isEssential = isError;
        headline = title;
        description = message;
        return shouldNotify;
    }

    public string GetSemiIntegratedTerminalSerialNumber(bool friendlyName = false) =>
        ConnectedSemiIntegratedPaymentTerminals.Select(x => x.GetSerialNumber(friendlyName)).FirstOrDefault(x => !string.IsNullOrWhiteSpace(x)) ?? "";

    #endregion

    #region Device report

    private static string Join(IEnumerable<string> values) => string.Join(",", values.Where(x => !string.IsNullOrEmpty(x)));

    public string GetMeterModels() => Join(ConnectedMeters.OfType<IMeter>().Select(x => x.Model));
    public string GetMeterSerialNumbers() => Join(ConnectedMeters.OfType<IMeter>().Select(x => x.SerialNumber));
    public string GetMeterFirmwareVersions() => Join(ConnectedMeters.OfType<IMeter>().Select(x => x.FirmwareVersion));
    public string GetMeterTariffTableVersions() => Join(ConnectedMeters.OfType<IMeter>().Select(x => x.TariffTableVersion));
    public string GetMeterSettings() => Join(ConnectedMeters.OfType<IMeter>().Select(x => x.MeterSettings));

    private string GetConnections(Func<IODevice, bool> role) =>
        Join(IODevices.Values.Where(role).Select(x => $"{x.DeviceName}:{x.TransportLayerProtocol}:{(x.IsConnected ? "connected" : "disconnected")}"));

    public string GetMeterConnections() => GetConnections(x => x.IsMeter);
    public string GetPaymentTerminalConnections() => GetConnections(x => x is IPaymentDevice);
    public string GetPrinterConnections() => GetConnections(x => x.IsPrinter);
    public string GetGPIOConnections() => GetConnections(x => x.IsGPIO);

    #endregion

    #region Meters

    private void ForEachMeter(Action<IMeter> action)
    {
        foreach (var meter in ConnectedMeters.OfType<IMeter>())
            action(meter);
    }

    public void SetMetersEnabled(bool isEnabled) => ForEachMeter(x => x.SetEnabled(isEnabled));
    public void MeterSetHired() => ForEachMeter(x => x.SetHired());
    public void MeterResetVacant() => ForEachMeter(x => x.ResetVacant());
    public void SetFixedPrice(int priceCents) => ForEachMeter(x => x.SetFixedPrice(priceCents));
    public void ClearFixedPrice() => ForEachMeter(x => x.ClearFixedPrice());
    public void SetExtras(IList<int> extrasCents) => ForEachMeter(x => x.SetExtras(extrasCents));
    public void SetDiscount(int discountCents) => ForEachMeter(x => x.SetDiscount(discountCents));
    public void SetTariff(int tariffNumber) => ForEachMeter(x => x.SetTariff(tariffNumber));
    public void OpenShift(int driverNumber, bool closePreviousShift) => ForEachMeter(x => x.OpenShift(driverNumber, closePreviousShift));
    public void CloseShiftAndRetrieveShiftDetails() => ForEachMeter(x => x.CloseShiftAndRetrieveShiftDetails());
    public void RequestDiagnosticMeterShiftInformation() => ForEachMeter(x => x.RequestDiagnosticShiftInformation());

    public void SetRoofLight(bool lightOn, int tariffNumber)
    {
        foreach (var device in ConnectedRoofLightControlDevices)
            device.SetRoofLight(lightOn, tariffNumber);
    }

    public void NotifyLogonResult(int driverNumber, bool isAuthorized)
    {
        foreach (var device in Connected.OfType<ILoginDevice>())
            device.NotifyLoginResult(driverNumber, isAuthorized);
    }

    #endregion

    #region Printers

    public void PrintReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver = false) => ConnectedPrinters.FirstOrDefault()?.PrintReceipt(jobData, paymentDetails, isDriver);
    public void PrintJobSheet(JobData jobData) => ConnectedPrinters.FirstOrDefault()?.PrintJobSheet(jobData);
    public void PrintText(string text) => ConnectedPrinters.FirstOrDefault()?.PrintText(text);

    /// <summary>
    /// The report of the shift the driver is on, from the shift history.
    /// </summary>
    public void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType)
    {
        var shift = AppState.Storage.RetrieveShiftHistory(AppState.Vehicle.DriverNumber)?.LastOrDefault(x => x.Id == AppState.Vehicle.DriverShiftId);
        ConnectedPrinters.FirstOrDefault()?.PrintShiftReport(endOfShiftReportType, shift);
    }

    public void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, ShiftDataExtended shiftData) => ConnectedPrinters.FirstOrDefault()?.PrintShiftReport(endOfShiftReportType, shiftData);

    /// <summary>
    /// Prints the end-of-shift report, then carries on (the log off) once the printer has it.
    /// </summary>
    public void PrintEndOfShiftReport(Action onPrinted)
    {
        PrintShiftReport(AppState.Vehicle.EndOfShiftReportType);
        onPrinted?.Invoke();
    }

    #endregion

    #region Payment devices

    public string PaymentServiceErrorText => string.Join("\n", _PaymentErrors.Values.Where(x => !string.IsNullOrWhiteSpace(x)));

    /// <summary>
    /// An empty text clears that kind of error.
    /// </summary>
    public void SetPaymentErrorText(PaymentServiceErrorMessageType type, string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            _PaymentErrors.TryRemove(type, out _);
        else
            _PaymentErrors[type] = text;
    }

    public void RaiseCardReaderStatusChanged(string statusText, int minWaitSeconds = 0, int actualWaitSeconds = 0) =>
        CardReaderStatusChanged?.Invoke(this, (statusText, minWaitSeconds, actualWaitSeconds));

    public void RaiseSemiIntegratedTerminalStateChanged() => SemiIntegratedTerminalStateChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// The job's amount changed: each terminal shows or takes the new payment.
    /// </summary>
    public void NotifyPaymentModified(JobData jobData)
    {
        if (jobData == null)
            return;
        var paymentData = jobData.GetPaymentData();
        foreach (var terminal in ConnectedFullyIntegratedPaymentTerminals)
            terminal.StartPaymentProcess(paymentData);
        foreach (var terminal in ConnectedSemiIntegratedPaymentTerminals)
            terminal.TryUpdatePaymentDetails(jobData, paymentData);
    }

    public bool TryInitiatePointOfSaleRequest(JobData jobData, decimal requestedTip)
    {
        var device = ConnectedPointOfSaleDevices.FirstOrDefault();
        if (device == null || jobData == null)
            return false;
        device.InitiatePointOfSaleRequest(jobData.JobNumber, jobData.RemainderDue_Total, requestedTip);
        return true;
    }

    public void ClearPaymentScreen()
    {
        foreach (var terminal in ConnectedFullyIntegratedPaymentTerminals)
            terminal.ClearPaymentScreen();
        foreach (var terminal in ConnectedSemiIntegratedPaymentTerminals)
            terminal.ClearPaymentScreen();
    }

    public void ResetPaymentScreen()
    {
        foreach (var terminal in ConnectedFullyIntegratedPaymentTerminals)
            terminal.ResetPaymentScreen();
    }

    public bool AnnounceAudioAssistanceOption() => ConnectedFullyIntegratedPaymentTerminals.Any(x => x.AnnounceAudioAssistanceOption());

    public bool TryPaymentReversal(AuthorizationResult authResult) => ConnectedSemiIntegratedPaymentTerminals.Any(x => x.TryPaymentReversal(authResult));

    public void StartEndOfShiftReconciliation()
    {
        foreach (var terminal in ConnectedSemiIntegratedPaymentTerminals.Where(x => x.SupportsEndOfShiftReconciliation))
            terminal.TryEndOfShiftReconciliation();
    }

    public void SetBalanceInquiryResult(PaymentResult paymentResult)
    {
        foreach (var terminal in ConnectedFullyIntegratedPaymentTerminals)
            terminal.SetBalanceInquiryResult(paymentResult);
    }

    public void SetDeclinedResult(string displayText, AuthorizationResult authorizationResult)
    {
        foreach (var terminal in ConnectedFullyIntegratedPaymentTerminals)
            terminal.SetDeclinedResult(displayText, authorizationResult);
    }

    /// <summary>
    /// Without a terminal to finish the EMV exchange the authorisation goes straight on.
    /// </summary>
    public Task FinalizeEmvAsync(AuthorizationResult authorizationResult, Action authorizationAction)
    {
        var terminal = ConnectedFullyIntegratedPaymentTerminals.FirstOrDefault();
        if (terminal != null)
            return terminal.FinalizeEmvAsync(authorizationResult, authorizationAction);
        authorizationAction?.Invoke();
        return Task.CompletedTask;
    }

    private void ForEachFullTerminal(Action<IFullyIntegratedPaymentTerminal> action)
    {
        foreach (var terminal in IODevices.Values.OfType<IFullyIntegratedPaymentTerminal>())
            action(terminal);
    }

    public void SetEMV(bool isEnabled) => ForEachFullTerminal(x => x.SetEMV(isEnabled));
    public void SetContactless(bool isEnabled) => ForEachFullTerminal(x => x.SetContactless(isEnabled));
    public void SetTerminalTID(string tid) => ForEachFullTerminal(x => x.SetTerminalTID(tid));
    public void SetInteracKeys(InteracMACParameters macParameters, bool showMessageWhenSuccessful) => ForEachFullTerminal(x => x.SetInteracKeys(macParameters, showMessageWhenSuccessful));
    public string GetInteracKeys() => string.Join("\n", IODevices.Values.OfType<IFullyIntegratedPaymentTerminal>().Select(x => x.GetInteracKeys()).Where(x => !string.IsNullOrEmpty(x)));
    public void SendInterac_x81_Reversal(InteracReversalParameters reversalParameters) => ForEachFullTerminal(x => x.SendInterac_x81_Reversal(reversalParameters));

    #endregion

    #region Sound, Bluetooth, beacons, camera

    private static ISoundEffects Sound => Mvx.IoCProvider?.TryResolve<ISoundEffects>(out var sound) == true ? sound : null;

    public void SetAudioEnabled(bool isEnabled)
    {
        _AudioEnabled = isEnabled;
        if (!isEnabled)
            Sound?.ShutUp();
    }

    public void SpeakText(string text)
    {
        if (_AudioEnabled)
            Sound?.SpeakText(text);
    }

    public void ShutUp() => Sound?.ShutUp();
    public void SetMinimumVolume(int percentage) => Sound?.SetMinimumVolume((byte)Math.Clamp(percentage, 0, 100));
    public bool IsLanguageSupported(string languageTag) => Sound?.IsLanguageSupported(languageTag) ?? false;
    public void PlayMessageSound() { if (_AudioEnabled) Sound?.PlayMessageSound(); }
    public void PlayJobSound() { if (_AudioEnabled) Sound?.PlayJobSound(); }
    public void PlayJobUpdateSound() { if (_AudioEnabled) Sound?.PlayJobUpdateSound(); }
    public void PlayDispatchRingSound() { if (_AudioEnabled) Sound?.PlayDispatchRingSound(); }
    public void PlayBoundrySound() { if (_AudioEnabled) Sound?.PlayBoundrySound(); }

    public async void RequestBluetoothTether(bool isManualRequest)
    {
        if (Mvx.IoCProvider?.TryResolve<IBluetoothManager>(out var bluetooth) == true && (isManualRequest || bluetooth.CanCheckBluetoothTetherStatus))
            await bluetooth.TryRequestBluetoothTetherAsync();
    }

    public Task ResetBluetoothAdapterAsync() =>
        Mvx.IoCProvider?.TryResolve<IBluetoothManager>(out var bluetooth) == true ? bluetooth.ResetAdapterAsync() : Task.CompletedTask;

    private static IBeacon Beacon => Mvx.IoCProvider?.TryResolve<IBeacon>(out var beacon) == true ? beacon : null;

    /// <summary>
    /// Advertises the vehicle (id2, its id in hex) and the meter-on time (id3, seconds in hex)
    /// so that the passenger's phone can pair the trip; the ids are returned for the trip-end
    /// beacon.
    /// </summary>
    public Task<(bool IsSuccess, string Id2Hex, string Id3Hex)> StartAdvertisingMeterOnBeaconAsync()
    {
        var beacon = Beacon;
        if (beacon == null)
            return Task.FromResult((false, "", ""));
        var id2 = AppState.Vehicle.VehicleID.ToString("X4");
        var id3 = ((uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()).ToString("X8");
        beacon.StartAdvertising(MeterOnBeaconId, id2, id3);
        return Task.FromResult((true, id2, id3));
    }

    public void StartAdvertisingTripEndBeacon(string id2Hex, string id3Hex) => Beacon?.StartAdvertising(TripEndBeaconId, id2Hex, id3Hex);

    public void StopAdvertisingBeacon() => Beacon?.StopAdvertising();

    /// <summary>
    /// No camera device is held, so no photo path is returned.
    /// </summary>
    public Task<string> TakePhotoAsync() => Task.FromResult<string>(null);

    #endregion
}
