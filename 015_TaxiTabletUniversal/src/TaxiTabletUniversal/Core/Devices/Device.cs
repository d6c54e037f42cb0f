/*
 * Provides the shared base for devices as an MvvmCross property-changed object. Derived classes
 * supply DeviceRoles and DeviceName and override the virtual state and command members. The role
 * checks, visibility helpers and localized texts here are computed from those members and from
 * AppState. SetConfigurationParameters turns "key=value" entries into a case-insensitive
 * dictionary and sets the common flags from it. It then calls ApplyConfigurationParameters so a
 * subclass can read its own keys.
 */
using DALRIVIO.Practices.Outcomes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Input;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices
{
    public abstract class Device : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Zero, whether it is the default or the result of a failed parse, turns the heartbeat
        /// check off.
        /// </summary>
        protected uint StartMeterHeartbeatTolerance_s;
        /// <summary>
        /// Stays at DateTime.MinValue until assigned, and then any positive tolerance counts as
        /// lost.
        /// </summary>
        protected DateTime LastHeartbeatReceived_UTC;

        /// <summary>
        /// Keys compare ignoring case; values keep the text after the first '=' untrimmed.
        /// </summary>
        protected readonly Dictionary<string, string> _ConfigurationParameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly TransportLayerAddressData _selectedDeviceAddressData = new TransportLayerAddressData();

        protected Device()
        {
        }

        public abstract DeviceRole DeviceRoles { get; }

        public abstract string DeviceName { get; }

        public virtual bool IsIODevice => false;
        public virtual bool HasDeviceInfo => false;
        public virtual bool IsConfigured => true;
        public virtual bool IsConnected => false;
        public virtual bool IsDisconnected => false;
        public virtual bool IsAttemptingToConnect { get; set; }
        public virtual bool IsConnectAllowed => false;
        public virtual bool IsDisconnectAllowed => false;
        public virtual bool IsSocketConnected => false;
        public virtual bool IsChangeAddressAllowed => false;

        public virtual TransportLayerAddressData SelectedDeviceAddressData => _selectedDeviceAddressData;

        /// <summary>
        /// Defaults to a one-item list holding the same object as SelectedDeviceAddressData.
        /// </summary>
        public virtual ImmutableList<TransportLayerAddressData> BondedDeviceAddresses => ImmutableList.Create(_selectedDeviceAddressData);

        public virtual bool IsTestAlarmTriggered => false;
        public virtual bool ThisDeviceTriggeredTheAlarm { get; set; }

        public bool IsSoftMeterVisible => AppState.SoftMeter.IsVisible;
        public bool IsSoftMeterHidden => AppState.SoftMeter.IsInvisible;
        /// <summary>
        /// These four split on IsIODevice: an IO device gets the connect button or icon, and any
        /// other device the matching placeholder, depending on soft-meter visibility.
        /// </summary>
        public bool ShowConnectButton => AppState.SoftMeter.IsInvisible && IsIODevice;
        public bool ShowConnectIcon => AppState.SoftMeter.IsVisible && IsIODevice;
        public bool ShowConnectButtonPlaceholder => AppState.SoftMeter.IsInvisible && !IsIODevice;
        public bool ShowConnectIconPlaceholder => AppState.SoftMeter.IsVisible && !IsIODevice;

        public Type DeviceType => GetType();

        /// <summary>
        /// Convert.ToBoolean on the masked flags is true when any bit of the role is set.
        /// </summary>
        public bool IsMeter => Convert.ToBoolean(DeviceRoles & DeviceRole.Meter);
        public bool IsPrinter => Convert.ToBoolean(DeviceRoles & DeviceRole.Printer);
        public bool IsCardReader => Convert.ToBoolean(DeviceRoles & DeviceRole.CardReader);
        /// <summary>
        /// These two need every bit of their role value, unlike the any-bit checks around them.
        /// </summary>
        public bool IsPaymentTerminal => (DeviceRoles & DeviceRole.PaymentTerminal) == DeviceRole.PaymentTerminal;
        public bool IsSemiIntegratedPaymentTerminal => (DeviceRoles & DeviceRole.SemiIntegratedPaymentTerminal) == DeviceRole.SemiIntegratedPaymentTerminal;
        public bool IsAlarm => Convert.ToBoolean(DeviceRoles & DeviceRole.Alarm);
        /// <summary>
        /// True only when Alarm is the sole role.
        /// </summary>
        public bool IsAlarmOnly => DeviceRoles == DeviceRole.Alarm;
        public bool IsLoginDevice => Convert.ToBoolean(DeviceRoles & DeviceRole.Login);
        public bool IsGPIO => Convert.ToBoolean(DeviceRoles & DeviceRole.GPIO);
        public bool IsLocationDevice => Convert.ToBoolean(DeviceRoles & DeviceRole.Location);
        public bool IsNetworkDevice => Convert.ToBoolean(DeviceRoles & DeviceRole.Network);
        /// <summary>
        /// Decided by the interface the type implements, not by DeviceRoles.
        /// </summary>
        public bool IsRoofLightControlDevice => this is IRoofLightControl;

        public string ConnectText => AppState.Language.Connect;
        public string DisconnectText => AppState.Language.Disconnect;
        public string CancelText => AppState.Language.Cancel;
        public string ConnectingText => AppState.Language.Connecting;
        public string ConnectedText => AppState.Language.Connected;
        public string DisconnectedText => AppState.Language.Disconnected;

        public bool HideMeterButtonWhenConnected { get; private set; }
        public bool HideMeterButtonUnconditionally { get; private set; }
        public bool ProhibitDriverLogonUntilConnected { get; private set; }
        public bool SendConnectionStateChangeNotifications { get; private set; } = true;

        /// <summary>
        /// Example: with a 30-second tolerance and the last heartbeat 45 seconds ago, 45 exceeds 30
        /// and this is true; a tolerance of 0 always gives false.
        /// </summary>
        public bool StartMeterHeartbeatLost
        {
            get
            {
                if (StartMeterHeartbeatTolerance_s > 0)
                {
                    return (DateTime.UtcNow - LastHeartbeatReceived_UTC).TotalSeconds > StartMeterHeartbeatTolerance_s;
                }
                return false;
            }
        }

        public bool IsDebugLoggingEnabled { get; private set; }

        /// <summary>
        /// When the heartbeat is lost, the start is refused without an override and localized title
        /// and text are returned; otherwise every field is false or empty.
        /// </summary>
        public virtual (bool StartMeterHeartbeatLost, bool AllowStartWithoutHeartbeat, string ErrorMessageTitle, string ErrorMessageContent) CheckStartMeterHeartbeat()
        {
            if (StartMeterHeartbeatLost)
            {
                return (true, false, AppState.Language.Meter_start_not_allowed_out_of_range, AppState.Language.Please_return_to_vehicle_to_start_meter);
            }
            return (false, false, "", "");
        }

        /// <summary>
        /// The default asks for no notification.
        /// </summary>
        public virtual (bool shouldNotify, bool isError, string title, string message) CheckDisconnectedNotification()
        {
            return (false, false, "", "");
        }

        protected virtual void ApplyConfigurationParameters()
        {
        }

        /// <summary>
        /// True when the key exists and its value is anything but "false" in any case, so an empty
        /// value or "yes" counts as true; a blank name gives false.
        /// </summary>
        protected bool ParseBooleanParameter(string parameterName)
        {
            return !string.IsNullOrWhiteSpace(parameterName)
                && _ConfigurationParameters.TryGetValue(parameterName, out var value)
                && !string.Equals(value, "false", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Clearing first makes each call replace the whole set. A null list leaves the dictionary
        /// empty and the flags unchanged, but ApplyConfigurationParameters still runs.
        /// </summary>
        public virtual void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            _ConfigurationParameters.Clear();
            if (configParameters != null)
            {
                foreach (var parameter in configParameters)
                {
                    // Splits at the first '=' only, so "Url=a=b" stores key "Url" with value
                    // "a=b". An entry with no '=' or a leading '=' becomes a key with an empty
                    // value, and a later duplicate key overwrites an earlier one.
                    var separatorIndex = parameter.IndexOf('=');
                    if (separatorIndex > 0)
                    {
                        var key = parameter.Substring(0, separatorIndex).Trim();
                        var value = parameter.Substring(separatorIndex + 1);
                        _ConfigurationParameters[key] = value;
                    }
                    else
                    {
                        _ConfigurationParameters[parameter] = "";
                    }
                }

                // HideMeterButton wins when present, and HideMeterButtonWhenConnected is read only
                // when it is absent. For each flag here, an empty value means true and any value
                // other than "true" means false.
                if (_ConfigurationParameters.TryGetValue("HideMeterButton", out var hideMeterButton) || _ConfigurationParameters.TryGetValue("HideMeterButtonWhenConnected", out hideMeterButton))
                {
                    // Assigned directly, so a later configuration without the key cannot turn it
                    // off.
                    HideMeterButtonWhenConnected = string.IsNullOrEmpty(hideMeterButton) || hideMeterButton.Trim().ToLower() == "true";
                }

                if (_ConfigurationParameters.TryGetValue("HideMeterButtonUnconditionally", out var hideUnconditionally))
                {
                    HideMeterButtonUnconditionally = string.IsNullOrEmpty(hideUnconditionally) || hideUnconditionally.Trim().ToLower() == "true";
                }

                if (_ConfigurationParameters.TryGetValue("ProhibitDriverLogonUntilConnected", out var prohibitDriverLogon))
                {
                    // Like the hide flags, these are assigned directly, but they keep their old
                    // value when the key is absent.
                    ProhibitDriverLogonUntilConnected = string.IsNullOrEmpty(prohibitDriverLogon) || prohibitDriverLogon.Trim().ToLower() == "true";
                }

                if (_ConfigurationParameters.TryGetValue("SendConnectionStateChangeNotifications", out var sendNotifications))
                {
                    SendConnectionStateChangeNotifications = string.IsNullOrEmpty(sendNotifications) || sendNotifications.Trim().ToLower() == "true";
                }

                if (_ConfigurationParameters.TryGetValue("StartMeterHeartbeatToleranceSeconds", out var heartbeatTolerance))
                {
                    // A failed parse writes 0 into the field, which turns the heartbeat check off.
                    uint.TryParse(heartbeatTolerance, out StartMeterHeartbeatTolerance_s);
                }

                if (_ConfigurationParameters.TryGetValue("DebugLogging", out var debugLogging))
                {
                    // Unlike the flags above, a bare DebugLogging key means false; only a value
                    // that bool.TryParse reads as true enables it.
                    IsDebugLoggingEnabled = !string.IsNullOrEmpty(debugLogging) && bool.TryParse(debugLogging, out var enabled) && enabled;
                }
            }

            ApplyConfigurationParameters();
        }

        /// <summary>
        /// Any exception, such as from a null list or duplicate keys in the new list, makes the
        /// answer true. Keys compare through the stored case-insensitive dictionary, and values
        /// compare with case.
        /// </summary>
        public bool HasConfigurationParameterChanged(IEnumerable<string> configParameters)
        {
            try
            {
                var newConfigParams = configParameters?.Select(i => i.Split('=')).ToDictionary(i => i.First(), i => i.Last());
                if (_ConfigurationParameters.Count != newConfigParams.Count)
                {
                    return true;
                }

                foreach (var kp in newConfigParams)
                {
                    if (!_ConfigurationParameters.TryGetValue(kp.Key, out var value) || value != kp.Value)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Each access returns a new command that does nothing.
        /// </summary>
        public virtual ICommand ConnectCommand => new MvxCommand(() => { });

        public virtual ICommand DisconnectCommand => new MvxCommand(() => { });

        public virtual ICommand ShowInformationCommand => new MvxCommand(() => { });

        /// <summary>
        /// Does nothing unless DebugLogging was enabled; a supplied dictionary is nested under the
        /// "Data" key.
        /// </summary>
        protected virtual void WriteDebugLog(string eventName, string message, Dictionary<string, object> data = null)
        {
            if (!IsDebugLoggingEnabled)
            {
                return;
            }

            if (data != null)
            {
                Logger.LogInformation(eventName, message, new Dictionary<string, object> { { "Data", data } });
                return;
            }

            Logger.LogInformation(eventName, message);
        }
    }
}
