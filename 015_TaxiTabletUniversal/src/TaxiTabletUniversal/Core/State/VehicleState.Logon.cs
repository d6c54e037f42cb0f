/*
 * Carries a driver's logon and logoff through the vehicle state. Every change to logon status
 * happens inside _LoginSemaphore, so requests, server replies, the offline fallback and meter
 * replies cannot interleave. InitiateLogonAsync sends the credentials by the web or UDP route. If
 * a delay was set during that attempt, it falls back to an offline logon when no reply has arrived
 * by then. HandleBaseLogonConfirmAsync applies an accepted logon to state, storage and devices,
 * and HandleBaseLogonDeclineAsync undoes a pending or offline logon. Logoff is gated by
 * CheckIsLogOffPermitted and may wait for meter shift data, a diagnostic record or a timeout, each
 * of which finishes it through CompleteLogoffAsync.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Threading;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.EventNotification;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Core.Encryption;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class VehicleState
    {
        /// <summary>
        /// Raises VehicleStatusChanged with the whole status only when the value actually changes,
        /// so a countdown that writes the same second twice notifies once. The three timer
        /// properties below follow the same rule.
        /// </summary>
        public int UnrestrictiveForwardPlotTimeRemaining_Seconds
        {
            get => _UnrestrictiveForwardPlotTimeRemaining_Seconds;
            set
            {
                if (_UnrestrictiveForwardPlotTimeRemaining_Seconds != value)
                {
                    _UnrestrictiveForwardPlotTimeRemaining_Seconds = value;
                    VehicleStatusChanged?.Invoke(this, VehicleStatus);
                }
            }
        }

        public int ShortJobRewardTimeRemaining_Seconds
        {
            get => _ShortJobRewardTimeRemaining_Seconds;
            set
            {
                if (_ShortJobRewardTimeRemaining_Seconds != value)
                {
                    _ShortJobRewardTimeRemaining_Seconds = value;
                    VehicleStatusChanged?.Invoke(this, VehicleStatus);
                }
            }
        }

        /// <summary>
        /// The double is compared exactly, so any change, however small, raises the event.
        /// </summary>
        public double StreetHailTimerRemainingMinutes
        {
            get => _StreeHailTimerRemainingMinutes;
            set
            {
                if (_StreeHailTimerRemainingMinutes != value)
                {
                    _StreeHailTimerRemainingMinutes = value;
                    VehicleStatusChanged?.Invoke(this, VehicleStatus);
                }
            }
        }

        public double AutoDeplotTimerRemainingSeconds
        {
            get => _AutoDeplotTimerRemainingSeconds;
            set
            {
                if (_AutoDeplotTimerRemainingSeconds != value)
                {
                    _AutoDeplotTimerRemainingSeconds = value;
                    VehicleStatusChanged?.Invoke(this, VehicleStatus);
                }
            }
        }

        /// <summary>
        /// Always hands out the stored roster, even an empty one, and the return value says whether
        /// it is valid. The setter below never stores null, so roster is not null once the setter
        /// has run.
        /// </summary>
        public bool TryGetCurrentRoster(out Roster roster)
        {
            roster = _CurrentRoster;
            return roster.IsValid;
        }

        public Roster CurrentRoster
        {
            set
            {
                // Setting the same instance again does nothing. A null or invalid roster is
                // replaced by a fresh empty Roster. Passing the same invalid roster twice
                // therefore raises OnRosterChanged twice, because each replacement is a new
                // object.
                if (!ReferenceEquals(_CurrentRoster, value))
                {
                    if (value == null)
                    {
                        _CurrentRoster = new Roster();
                    }
                    else
                    {
                        if (value.IsValid)
                        {
                            _CurrentRoster = value;
                        }
                        else
                        {
                            _CurrentRoster = new Roster();
                        }
                    }

                    // On-roster state follows the roster's validity and is kept as the ON_ROSTER
                    // flag in VehicleStatus.
                    OnRoster = _CurrentRoster.IsValid;

                    // If the current area is the other area, this is a problem - otherwise if the current area is one of these, we're fine!
                    if (OnRoster && IsPlotted && !_CurrentRoster.AllAreas.Contains(PlottedAreaRankNumber))
                    {
                        // For example, a valid roster covering areas 3 and 5 while plotted on rank
                        // 7 shows the notification and asks the server to deplot with the
                        // disallowed-area reason. When plotted on rank 5, nothing happens.
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Deplot, AppState.Language.Disallowed_Roster_Area_Deplotted);
                        AppState.CommsUdp.SendDeplotRequest(DeplotType.DisallowedAreaForRoster);
                    }

                    // Raised after OnRoster and any deplot request, so handlers see the new state.
                    OnRosterChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        public bool OnRoster
        {
            // Reads and writes only the ON_ROSTER bit and leaves the other VehicleStatus flags as
            // they are.
            get => (VehicleStatus & VehicleStatusFlag.ON_ROSTER) == VehicleStatusFlag.ON_ROSTER;
            set
            {
                if (value)
                {
                    VehicleStatus |= VehicleStatusFlag.ON_ROSTER;
                }
                else
                {
                    VehicleStatus &= ~VehicleStatusFlag.ON_ROSTER;
                }
            }
        }

        public bool IsAdvanceBookingEnabled
        {
            get
            {
                bool enabled = AppState.ConfigModules.VehicleSettings.CoverJobSettings.IsAdvanceBookingFeatureEnabled;
                // Requires both the fleet's feature switch and the per-driver option from the last
                // logon response.
                enabled = enabled && _IsAdvanceBookingOptionAvailableForDriver;

                return enabled;
            }
        }

        /// <summary>
        /// Indicates that the indicated driver is a technician
        /// </summary>
        public bool IsDriverTechnician { get; private set; }

        /// <summary>
        /// Indicates that the current driver is allowed to set invidual Cars CarStatus
        /// </summary>
        public bool DriverHasMobileSupervisorCarStatusAbility { get; private set; }

        /// <summary>
        /// Indicates that the current driver is allowed to set Area status
        /// </summary>
        public bool DriverHasMobileSupervisorAreaStatusAbility { get; private set; }

        /// <summary>
        /// Indicates that the current driver is able to message a CAR (or all cars for Area/Rank).
        /// </summary>
        public bool DriverHasMobileSupervisorMessageCarAbility { get; private set; }

        /// <summary>
        /// Indicates that the current driver is able to send a local destination information via a trip.
        /// </summary>
        public bool DriverHasLocalDestinationAbility { get; private set; }

        /// <summary>
        /// Indicates that the current driver has any of the Mobile Supervisor abilities
        /// </summary>
        public bool DriverHasAnyMobileSupervisorAbility => DriverHasMobileSupervisorCarStatusAbility || DriverHasMobileSupervisorAreaStatusAbility || DriverHasMobileSupervisorMessageCarAbility;

        /// <summary>
        /// Gets a value indicating whether the driver has started to limit for idling too long.
        /// </summary>
        public bool ExcessiveIdleStarted { get; private set; }

        /// <summary>
        /// Gets or sets the AreaVector that the stats app has chosen, or null if the stats app is to follow their actual location.
        /// </summary>
        public AreaVector SelectedStatsAreaVector { get; set; }

        public void SetValidateVehicleResponse(ValidateVehicleResponse validateVehicleResponse)
        {
            // City, system, base URL and login route are replaced only when the response carries
            // its extended fields. Settings are refreshed in either case.
            if (validateVehicleResponse.ExtendedPropertiesPresent)
            {
                CityId = validateVehicleResponse.CityId;
                SystemId = validateVehicleResponse.SystemId;
                WebApiBaseUrl = validateVehicleResponse.WebApiBaseUrl;
                UseWebAPILogin = validateVehicleResponse.UseWebAPILogin;
            }
            UpdateSettingsAndConfigs();
        }

        public void SetDispatchSystemInfo(DispatchSystemInfo dispatchSystemInfo)
        {
            SelectedDispatchSystem = dispatchSystemInfo;
            // The server address goes to secure storage, and choosing a dispatch system always
            // switches logon to the web API route. The new WebApiBaseUrl makes the web client
            // rebuild on its next request.
            AppState.StorageSecure.DispatchServerUri = dispatchSystemInfo.dispatchServerUri;
            AppState.StorageSecure.DispatchServerPort = dispatchSystemInfo.dispatchServerPort;

            CityId = dispatchSystemInfo.cityID;
            SystemId = dispatchSystemInfo.systemID;

            WebApiBaseUrl = dispatchSystemInfo.webAPIBaseUrl;
            UseWebAPILogin = true;
            UpdateSettingsAndConfigs();
            // Reported after settings are refreshed, so the analytics event follows the new
            // system.
            AppState.AppAnalytics.Report(AppAnalyticsEvent.DispatchSystem);
        }

        // This function can be called by the Login page or use offline credentials cache to call
        // on lock screen - and only if allowed by the widget
        public async Task InitiateLogonAsync(int driverNumber, int driverPIN, bool allowOfflineLogon, string registrationNumber = "")
        {
            // Cleared before each attempt so that a delay left from an earlier attempt cannot
            // start an offline fallback. It is read again after the semaphore is released.
            offlineLogonDelay_ms = null;

            await _LoginSemaphore.ExecuteAsync(async () =>
            {
                // A second logon is ignored while one is awaiting a reply or a credentials check.
                // For example, a double tap on the logon button sends the credentials only once.
                if (!IsAwaitingLoginResponse && BaseLogonStatus != BaseLogonStatuses.AwaitingCredentialsCheck)
                {
                    GlobalState.DebugWriteLine("authorising driver {0}", driverNumber);
                    // The confirm and decline handlers clear this once the server answers.
                    IsAwaitingLoginResponse = true;

                    string GetMobileDeviceProfileType(Devices.MobileDeviceProfileType profileType)
                    {
                        if (Devices.SupportedMobileDeviceProfileTypes.HasFlag(profileType))
                            return Enum.GetName(profileType);
                        return null;
                    }

                    string mobileDeviceProfileType = null;
                    if (GlobalState.IsIos)
                    {
                        if (DeviceFamilyInfo.Instance.IsIpad)
                            mobileDeviceProfileType = string.Concat(GetMobileDeviceProfileType(Devices.MobileDeviceProfileType.IOS_Tablet), " ", AppState.NativeSystem.OSVersion);
                        else
                            mobileDeviceProfileType = string.Concat(GetMobileDeviceProfileType(Devices.MobileDeviceProfileType.IOS_Phone), " ", AppState.NativeSystem.OSVersion);
                    }
                    else if (GlobalState.IsAndroid)
                    {
                        if (DeviceFamilyInfo.Instance.IsTablet)
                            mobileDeviceProfileType = string.Concat(GetMobileDeviceProfileType(MobileDeviceProfileType.Android_Tablet), " ", AppState.NativeSystem.OSVersion);
                        else
                            mobileDeviceProfileType = string.Concat(GetMobileDeviceProfileType(MobileDeviceProfileType.Android_Phone), " ", AppState.NativeSystem.OSVersion);
                    }

                    string deviceType = Devices.SupportedMobileDeviceProfileTypes.HasFlag(MobileDeviceProfileType.DALRIVIO) ? "ObdaZo" : "Mobile";

                    // UseWebAPILogin picks the route; it is set from the validate-vehicle response
                    // or forced on by SetDispatchSystemInfo. Both awaits run while the semaphore
                    // is held.
                    if (UseWebAPILogin)
                    {
                        await AppState.CommsWeb.PerformDriverLoginAsync(driverNumber, driverPIN, registrationNumber, deviceType:deviceType);
                    }
                    else
                    {
                        await InitiateLogonAsync(registrationNumber, driverNumber, driverPIN);
                    }
                }
            });

            // The semaphore is released during the delay so that a server reply can be handled.
            // Afterwards the offline logon runs only if BaseLogonStatus is still
            // AwaitingCredentialsCheck, because the confirm handler sets LogonApproved and the
            // decline handler sets LoggedOff.
            if (allowOfflineLogon && offlineLogonDelay_ms != null)
            {
                await Task.Delay(offlineLogonDelay_ms.Value);

                await _LoginSemaphore.ExecuteAsync(async () =>
                {
                    if (BaseLogonStatus == BaseLogonStatuses.AwaitingCredentialsCheck)
                    {
                        GlobalState.DebugWriteLine("No response from driver {0} base, Using offline logon", driverNumber);
                        IsAwaitingLoginResponse = true;
                        await TryCompleteOfflineLogonAsync(registrationNumber, driverNumber, driverPIN);
                    }
                });
            }
        }

        public async Task HandleBaseLogonDeclineAsync(string errorMessage)
        {
            // If an offline logon already let the driver in, the late decline forces a logoff
            // through the inhibit state. Otherwise the pending attempt is reset to logged off
            // under the semaphore.
            if (IsOfflineLoggedOn)
            {
                AppState.Messages.EnqueueGenericMessage(AppState.Language.Login_Failed, "", false, true, 30);

                SetInhibitState(InhibitTypes.ForceLogoff);
            }
            else
            {
                await _LoginSemaphore.ExecuteAsync(() =>
                {
                    // With LoggedOff set and IsAwaitingLoginResponse cleared, the next
                    // InitiateLogonAsync gets past its guard.
                    BaseLogonStatus = BaseLogonStatuses.LoggedOff;
                    IsAwaitingLoginResponse = false;
                    return Task.CompletedTask;
                });
                UpdateSettingsAndConfigs();
            }

            // Raised in both branches, with false and the server's message.
            LoginResponseReceived?.Invoke(this, (false, errorMessage));
        }

        // This function can be called by the LogonResponseHandler
        public async Task HandleBaseLogonConfirmAsync(LoginResponseData logonResponse, DateTime logonResponseReceiveTime_UTC, int? pin, bool isRecoveryLogon = false)
        {
            await _LoginSemaphore.ExecuteAsync(async () =>
            {
                // Setting LogonApproved first means a pending offline fallback in
                // InitiateLogonAsync finds the status changed and does not run.
                BaseLogonStatus = BaseLogonStatuses.LogonApproved;

                // Every later web API request header carries this token.
                AppState.CommsWeb.MobileSessionToken = logonResponse.MobileSessionToken;

                // This section in response only applies to UdpDriverLogonResponseV3
                CityId = logonResponse.Fleet.CityID;
                VehicleID = logonResponse.Vehicle.VehicleID;
                CarNumber = logonResponse.Vehicle.CarNumber;
                RegistrationNumber = logonResponse.RegistrationNumber;

                ClearDeviceRegistrationData();

                // -1 marks a reading not yet taken for this shift; the same marker is used below
                // for a missing previous-shift reading.
                OdometerReadingBeginningOfShift = -1;
                OdometerReadingEndOfShift = -1;

                // The per-shift distance counters start again from zero.
                AppState.Location.ShiftAvailablePlottedMeters = 0.0;
                AppState.Location.ShiftNotAvailableMeters = 0.0;
                AppState.Location.ShiftOnWayToJobMeters = 0.0;
                AppState.Location.ShiftTravelEngagedMeters = 0.0;
                // The statistics view goes back to following the vehicle's location instead of a
                // chosen area.
                FollowStatsLocation = true;
                SelectedStatsAreaVector = null;

                // The response and its receive time are stored so that TryRecoveryLogonAsync can
                // later check their age and the PIN hash without the server.
                AppState.Storage.SaveActiveLogonResponse(logonResponseReceiveTime_UTC, logonResponse);
                AppState.Storage.SaveTerminalDetails(DriverNumber, logonResponse);

                if (pin != null)
                {
                    // The PIN's four bytes from BitConverter are hashed with SHA-1 and kept in the
                    // driver settings, where TryRecoveryLogonAsync uses it before the hash in the
                    // stored response.
                    var pinHash = HashAlgorithms.ComputeSHA1Hash(BitConverter.GetBytes(pin.Value));
                    DriverSettings driverSettings = AppState.Storage.GetDriverSettings(CityId, DriverNumber);
                    if (driverSettings.LastVerifiedPinSHA1 != pinHash)
                    {
                        driverSettings.LastVerifiedPinSHA1 = pinHash;
                        AppState.Storage.SaveDriverSettings(logonResponse.Fleet.CityID, logonResponse.Driver.DriverNumber, driverSettings);
                    }
                }

                // The dispatch system chosen for this logon is remembered for the next start.
                if (SelectedDispatchSystem != null)
                {
                    AppState.Storage.LastDispatchSystem = SelectedDispatchSystem;
                }

                if (!String.IsNullOrEmpty(logonResponse.RegistrationNumber))
                {
                    AppState.Storage.SaveCarRegistrationNumber(logonResponse.RegistrationNumber);
                }

                // A recovery keeps the penalty expiry saved earlier. A new logon adds the
                // remaining penalty minutes to the receive time: 15 minutes on a reply received at
                // 08:00 gives 08:15, and a missing value adds nothing.
                if (isRecoveryLogon)
                {
                    PenaltyExpiry_Utc = AppState.Storage.RetrieveActivePenaltyExpiry();
                }
                else
                {
                    PenaltyExpiry_Utc = logonResponseReceiveTime_UTC.AddMinutes(logonResponse.PenaltyTimeRemaining.GetValueOrDefault());
                }

                // Whole minutes elapsed since the reply are clamped to 0..int.MaxValue and
                // subtracted. For example, ValidTime 600 received 2.7 minutes ago gives 598. A
                // result of zero or less marks the session expired, and the working-minutes timer
                // is not started.
                if (logonResponse.FieldFlags.ValidTimePresent && logonResponse.ValidTime.HasValue)
                {
                    // Work out plot expiry in WorkingMinutesLeft
                    // Allow for the time it took to get the response back
                    int elapsedMinutesSinceReceivedLogonResponse = (int)Math.Max(0, Math.Min(int.MaxValue, (DateTime.UtcNow - logonResponseReceiveTime_UTC).TotalMinutes));
                    WorkingMinutesLeft = logonResponse.ValidTime.Value - elapsedMinutesSinceReceivedLogonResponse;

                    IsLogonSessionExpired = WorkingMinutesLeft <= 0;
                    if (!IsLogonSessionExpired)
                    {
                        _WorkingMinutesLeftTimer.MaxTicks = WorkingMinutesLeft;
                        _WorkingMinutesLeftTimer.Start(true);
                    }
                }
                else
                {
                    // -1 means no working-time limit was sent, and the session is not marked
                    // expired.
                    WorkingMinutesLeft = -1;
                    IsLogonSessionExpired = false;
                }

                // short.MinValue is used when the response carries no driver points.
                DriverPoints = logonResponse.DriverPoints ?? short.MinValue;

                FleetPattern = logonResponse.Fleet.FleetPattern;
                PrimaryFleetSequenceNumber = logonResponse.Fleet.FleetID;

                WorkingConditions = new Conditions(logonResponse.Conditions, logonResponse.ExtendedConditions);
                // IsAdvanceBookingEnabled reads this later together with the fleet switch.
                _IsAdvanceBookingOptionAvailableForDriver = logonResponse.FieldFlags.AdvancedBookingOptionAvail;

                IsShortJobRewardPlotEnabled = logonResponse.FieldFlags.ShortJobRewardPlotEnabled;

                IsExternalAvailabilityOptionEnabled = logonResponse.LogonControlFlags.HasExternalAvailabilityOption;
                // When the option is enabled for this logon, the external-system flags are reset:
                // not logging on or off, not requesting or on break, and available.
                if (IsExternalAvailabilityOptionEnabled)
                {
                    //  Restore ExternalSystem flags to defaults
                    ExternalSystem_IsLoggingOn = false;
                    ExternalSystem_IsLoggingOff = false;
                    ExternalSystem_IsRequestingBreak = false;
                    ExternalSystem_IsOnBreak = false;
                    ExternalSystem_IsAvailable = true;
                }

                AllowFakeGPSLocations = logonResponse.LogonControlFlags.AllowFakeGPS;

                DriverHasDirectCustomerCallAbility = logonResponse.LogonControlFlags.DriverHasDirectCustomerCallAbility;

                // Driver number and ID are replaced only by positive values, so a response with
                // zero keeps the values already set.
                if (logonResponse.Driver.DriverNumber > 0)
                {
                    DriverNumber = logonResponse.Driver.DriverNumber;
                }

                if (logonResponse.Driver.DriverID > 0)
                {
                    DriverID = logonResponse.Driver.DriverID;
                }

                DriverDisplayName = logonResponse.Driver.DriverName;
                DriverFirstName = logonResponse.Driver.DriverFirstName;
                DriverLastName = logonResponse.Driver.DriverLastName;
                DriverTaxNumber = logonResponse.Driver.DriverTaxNumber;

                // The cached driver details are updated with the ID and names just read, then
                // saved under the response's city and driver number.
                DriverDetails driverInfo = AppState.Storage.GetDriverDetails(CityId, DriverNumber);
                driverInfo.DriverID = DriverID;
                driverInfo.DriverDisplayName = DriverDisplayName;
                driverInfo.DriverFirstName = DriverFirstName;
                driverInfo.DriverLastName = DriverLastName;
                driverInfo.DriverTaxNumber = DriverTaxNumber;

                AppState.Storage.SaveDriverDetails(logonResponse.Fleet.CityID, logonResponse.Driver.DriverNumber, driverInfo);

                HasDriverRatings = logonResponse.FieldFlags.DriverRatingFieldsPresent;
                // Without rating fields, the ratings fall back to the fixed values 100, 100 and
                // 11.
                if (HasDriverRatings)
                {
                    DriverAcceptPercentage = logonResponse.DriverStatistics.DriverAcceptPercentage;
                    DriverReliabilityRating = logonResponse.DriverStatistics.DriverReliabilityRating;
                    DriverStarRating = logonResponse.DriverStatistics.DriverStarRating;
                }
                else
                {
                    DriverAcceptPercentage = 100;
                    DriverReliabilityRating = 100;
                    DriverStarRating = 11;
                }

                HasMeterVehicleType = logonResponse.FieldFlags.MeterVehicleTypePresent;
                // 0 is used when the response has no meter vehicle type.
                MeterVehicleType = HasMeterVehicleType ? logonResponse.Vehicle.MeterVehicleType.GetValueOrDefault() : (byte)0;

                IsDriverTechnician = logonResponse.LogonControlFlags.IsTechnician;

                DriverHasMobileSupervisorAreaStatusAbility = logonResponse.LogonControlFlags.HasMobileSupervisorAreaStatus;
                DriverHasMobileSupervisorCarStatusAbility = logonResponse.LogonControlFlags.HasMobileSupervisorCarStatus;
                DriverHasMobileSupervisorMessageCarAbility = logonResponse.LogonControlFlags.HasMobileSupervisorMessageCar;
                DriverHasLocalDestinationAbility = logonResponse.LogonControlFlags.DriverHasLocalDestinationAbility;

                // This section does not exist if communicating via DALRIVIOConnect - use the one in SessionIdentifier which is a secondary source
                if (!string.IsNullOrEmpty(logonResponse.SystemID))
                {
                    SystemId = logonResponse.SystemID;
                }

                // The admin PIN is cleared before IsAdmin is worked out from the technician flag
                // and that PIN.
                AppState.CityFleetSettings.AdminPIN = "";

                GlobalState.IsAdmin = IsDriverTechnician || !string.IsNullOrEmpty(AppState.CityFleetSettings.AdminPIN);

                // VoIP requires both server support and an Android device.
                BaseSupportsVoip = logonResponse.SupportedChannelTypes.VoIP && GlobalState.IsAndroid;

                ShiftStartOdometerReadingsRequired = logonResponse.VehicleMaintenanceFlags.ShiftStartOdometerReadingsRequired;
                ShiftStartDisplaySoftmeterTotals = logonResponse.VehicleMaintenanceFlags.ShiftStartDisplaySoftmeterTotals;
                ShiftEndOdometerReadingsRequired = logonResponse.VehicleMaintenanceFlags.ShiftEndOdometerReadingsRequired;
                ShiftEndDisplaySoftmeterTotals = logonResponse.VehicleMaintenanceFlags.ShiftEndDisplaySoftmeterTotals;
                _IsDefectReportEnabledForSession = logonResponse.VehicleMaintenanceFlags.DefectReportEnabled;

                OdometerReadingPresent = logonResponse.FieldFlags.OdometerReadingPresent;
                // -1 when the response carries no odometer reading.
                OdometerReadingPreviousShift = OdometerReadingPresent ? logonResponse.Vehicle.OdometerReading.GetValueOrDefault() : -1;

                EndOfShiftReportType = logonResponse.EndOfShiftReportType;

                // The current GPS odometer becomes the baseline for this shift's GPS distance.
                AppState.Location.ShiftStartGpsOdometer = AppState.Location.OdometerMeters;

                _LastLoggedOffDriverNumber = -1;

                // Not awaited, so currency rates load alongside the rest of the logon. Settings
                // are then refreshed with the new logon data.
                UpdateForeignCurrenciesAsync();
                UpdateSettingsAndConfigs(true);

                AppState.StorageSecure.LastRecordedVehicleId = logonResponse.Vehicle.VehicleID;

                // The logon is completed before IsAwaitingLoginResponse is cleared and devices are
                // told the new driver number.
                await CompleteLogonAsync(isRecoveryLogon, logonResponseReceiveTime_UTC);

                IsAwaitingLoginResponse = false;

                // notify new driver number
                AppState.Devices.NotifyLogonResult(DriverNumber, true);

                if (AppState.Devices.IsJobBridgeSupported)
                {
                    // Only the first connected job bridge is asked for a token, and the request is
                    // not awaited.
                    if (AppState.Devices.ConnectedJobBridges.FirstOrDefault() is IJobBridge jobBridge)
                    {
                        _ = jobBridge.RequestTokenAsync().ConfigureAwait(false);
                    }
                }
            });

            // These run after the semaphore is released, and the event reports success with an
            // empty message.
            AppState.CommsUdp.SendDeviceInfoReportAsync();

            LoginResponseReceived?.Invoke(this, (true, ""));
        }

        public ValueTask<bool> TryInitiateLogOffAsync(LogoffReason logoffReason, int? driverNumber = null, bool suppressNotification = false)
        {
            // Returns true when logoff was started or completed and false when it was refused. All
            // checks run under the semaphore.
            return _LoginSemaphore.ExecuteAsync(async () =>
            {
                if (!IsLoggedOn && AppState.Devices.IsDigitaxMeterConfigured)
                {
                    // Ignore logoffs needed when we shutdown without Logging off (crash or user requested), if we are using the Digitax meter!
                    // This was intended to apply to a DigiTax being powered off (logoffReason == BaseLogoffReason.ApplicationClosed), but must apply to ALL reasons
                    return false;
                }

                bool ok;
                if (CheckIsLogOffPermitted(driverNumber ?? DriverNumber, out string reason))
                {
                    // If the meter can report end-of-shift details, logoff waits:
                    // IsAwaitingMeterShiftInfo is set and the wait page opens without being
                    // awaited. CompleteLogoffAsync then comes from the meter-data handlers or
                    // StopWaitingForMeterShiftDataAsync, and true is still returned.
                    if (AppState.Devices.Supports(MeterSupport.EndOfShiftDetails))
                    {
                        IsAwaitingMeterShiftInfo = true;
                        AppState.PageNav.NavigateAsync<WaitForShiftResultViewModel>();
                    }
                    else
                    {
                        await CompleteLogoffAsync(logoffReason);
                    }
                    ok = true;
                }
                else if (IsRealAlarmTriggered)
                {
                    // An active alarm refuses logoff with no notification.
                    ok = false;
                }
                else if (AppState.Jobs.IsOnJob)
                {
                    // A refusal caused by a trip, by unacknowledged offline jobs or by any other
                    // reason shows a notification unless suppressNotification is set.
                    bool showMessage = !suppressNotification;
                    if (showMessage)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Logoff_Unavailable, AppState.Language.You_are_on_a_trip);
                    }
                    ok = false;
                }
                else if (AppState.Jobs.IsAwaitingBaseAckForOfflineJobs)
                {
                    bool showMessage = !suppressNotification;
                    if (showMessage)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Logoff_Unavailable, "Sending completed trip data to dispatch server...\n\nPlease try again in a moment.");
                    }
                    ok = false;
                }
                else
                {
                    bool showMessage = !suppressNotification;
                    if (showMessage)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Logoff_Unavailable, "Unabled to logoff at this time, please try again in a moment.");
                    }
                    ok = false;
                }

                // The warning is reported only when an explicit driver number was passed, and it
                // includes the reason text from CheckIsLogOffPermitted.
                if (!ok && driverNumber != null)
                {
                    AppState.AppAnalytics.ReportWarning("LogOff", $"Failed to logoff previous driver {driverNumber} shift for {logoffReason}, due to {reason}."); //Get more details regarding the issue why the log off of previous driver on new driver log-on
                }
                return ok;
            });
        }

        public async Task AutoLogoffAsync(LogoffReason autoLogoffReason)
        {
            // Logoff is skipped, and only an application-closed event with the reason is sent, in
            // these cases: recovery covers any shutdown; recovery covers crashes and this is a
            // crash; manual logon is disabled; nobody is logged on; or logoff is not permitted.
            // For example, recovery set to Crash with reason AutoLogoff_Crash skips logoff. The
            // same setting with another reason, while logged on and permitted, completes the
            // logoff.
            bool notifyDispatchServerAppClosedWithoutLogOff = AppState.CityFleetSettings.AutoRecovery == AutoRecoveryType.AnyShutdown
                || (AppState.CityFleetSettings.AutoRecovery == AutoRecoveryType.Crash && autoLogoffReason == LogoffReason.AutoLogoff_Crash)
                || AppState.ConfigModules.VehicleSettings.DriverLogonSettings.NoManualLogon
                || !IsLoggedOn
                || !IsLogoffPermitted;

            var messageInfo = notifyDispatchServerAppClosedWithoutLogOff ? " (Skip LogOff)" : string.Empty;
            // The analytics warning names the reason and adds " (Skip LogOff)" when no logoff will
            // run.
            AppState.AppAnalytics.ReportWarning(AppAnalyticsEvent.Application.ToString(), $"Application closed - {autoLogoffReason}{messageInfo}");

            if (notifyDispatchServerAppClosedWithoutLogOff)
            {
                AppState.CommsUdp.SendEventNotificationWithMessage(EventType.Application, ActionType.Closed, autoLogoffReason.ToString());
            }
            else
            {
                await CompleteLogoffAsync(autoLogoffReason);
            }
        }

        public async Task UpdateForeignCurrenciesAsync()
        {
            // Rates are fetched only when foreign currency codes are allowed, and only those codes
            // are kept. For example, allowed EUR with EUR and GBP returned keeps EUR. On failure
            // the previous CurrencyRates stay.
            if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.AllowedForeignCurrencyCodes.Count > 0)
            {
                var (ok, rates_result) = await AppState.CommsWeb.GetCurrencyRatesAsync();
                if (ok)
                {
                    rates_result.Rates = rates_result.Rates
                        .Where(x => AppState.ConfigModules.VehicleSettings.DriverLogonSettings.AllowedForeignCurrencyCodes.Contains(x.Currency.CurrencyCode))
                        .ToList();
                    CurrencyRates = rates_result;
                }
            }
        }

        public async Task<(bool isSuccess, string errorMessage)> UpdateAvailableDispatchSystemsAsync()
        {
            // Looks up systems near the current GPS position, and keeps the previous list when the
            // lookup fails.
            var (ok, AvailableDispatchSystemResults, errorMessage) = await AppState.CommsWeb.GetAvailableDispatchSystemsAsync(AppState.Location.Current.GpsLocation.Latitude, AppState.Location.Current.GpsLocation.Longitude);
            if (ok)
            {
                AvailableDispatchSystems = AvailableDispatchSystemResults;
            }
            return (ok, errorMessage);
        }

        public Task AddMeterShiftDataToShiftHistoryAsync(ShiftDataExtended meterShiftData)
        {
            return _LoginSemaphore.ExecuteAsync(async () =>
            {
                // Applies only while logged on and waiting for meter data.
                if (IsLoggedOn && IsAwaitingMeterShiftInfo)
                {
                    GlobalState.DebugWriteLine("Got meter shift data, adding to current record");

                    var shiftRecords = AppState.Storage.RetrieveShiftHistory(DriverNumber);
                    // The data is attached to the newest shift record and printed if the
                    // end-of-shift report is enabled. Logoff completes even when there is no
                    // record.
                    var shiftRecord = shiftRecords.LastOrDefault();
                    if (shiftRecord != null)
                    {
                        shiftRecord.ShiftEndMeterInfo = meterShiftData;
                        AppState.Storage.SaveShiftData(shiftRecord);

                        if (IsEndOfShiftReportEnabled)
                        {
                            AppState.Devices.PrintShiftReport(EndOfShiftReportType, shiftRecord);
                        }
                    }
                    await CompleteLogoffAsync(LogoffReason.MeterShiftDataReceived);
                }
            });
        }

        public Task AddMeterDiagnosticInfoAsync(MeterLifetimeTotalsExtended diagnosticMeterData)
        {
            return _LoginSemaphore.ExecuteAsync(async () =>
            {
                if (IsLoggedOn && IsAwaitingMeterShiftInfo)
                {
                    GlobalState.DebugWriteLine("Got meter diagnostic info from meter, adding to current record");

                    var shiftRecords = AppState.Storage.RetrieveShiftHistory(DriverNumber);
                    var shiftRecord = shiftRecords.LastOrDefault();
                    // Unlike the shift-data handler, this completes logoff only when a shift
                    // record exists.
                    if (shiftRecord != null)
                    {

                        shiftRecord.ShiftEndDiagnosticInfo = diagnosticMeterData;
                        AppState.Storage.SaveShiftData(shiftRecord);

                        if (IsEndOfShiftReportEnabled)
                        {
                            AppState.Devices.PrintShiftReport(EndOfShiftReportType, shiftRecord);
                        }
                        await CompleteLogoffAsync(LogoffReason.DiagnosticMeterShiftDataReceived);
                    }
                }
            });
        }

        /// <summary>
        /// When there is a timeout waiting for meter shift data. Finish the log off, even without the data.
        /// </summary>
        public Task StopWaitingForMeterShiftDataAsync()
        {
            return _LoginSemaphore.ExecuteAsync(async () =>
            {
                // Ends the wait whenever a driver is still logged on, without checking
                // IsAwaitingMeterShiftInfo.
                if (IsLoggedOn)
                {
                    GlobalState.DebugWriteLine("No reply from meter in time");
                    await CompleteLogoffAsync(LogoffReason.MeterShiftDataTimeout);
                }
            });
        }

        /// <summary>
        /// Task to perform a False Logon attempt (Recovery Logon)
        /// </summary>
        private async ValueTask<(bool valid, RecoveryLogonResults result)> TryRecoveryLogonAsync(double timeLimitSinceLastSavedStatus_s, DateTime receivedTime_UTC,
            LoginResponseData storedLogonResponse, int driverPIN)
        {
            return await _LoginSemaphore.ExecuteAsync(async () =>
            {
                // A saved logon time is required, and its age must not exceed the limit. For
                // example, a 300 s limit with the status saved 400 s ago gives
                // NotValidWithoutConnection.
                var (valid, timeSinceLastSavedStatus_s) = AppState.Storage.GetActiveLogonTime(receivedTime_UTC);
                if (!valid)
                {
                    // No record of DriverNumber saved
                    GlobalState.DebugWriteLine("ValidateLocalLogon failed because last saved {0} not available", nameof(VehicleState));
                    return (false, RecoveryLogonResults.NotValidWithoutConnection);
                }

                if (timeSinceLastSavedStatus_s > timeLimitSinceLastSavedStatus_s)
                {
                    // Stored values to old to valid
                    GlobalState.DebugWriteLine("ValidateLocalLogon failed because stored driver and time the same");
                    return (false, RecoveryLogonResults.NotValidWithoutConnection);
                }

                var drivertSettings = AppState.Storage.GetDriverSettings(storedLogonResponse.Fleet.CityID, storedLogonResponse.Driver.DriverNumber);

                // The PIN hash saved at the last verified logon is used first, falling back to the
                // hash in the stored logon response. A match completes the logon as a recovery.
                byte[] validPinHash = drivertSettings.LastVerifiedPinSHA1 ?? storedLogonResponse.Driver.SHA1.ToArray();
                if (HashAlgorithms.IsHashValid(driverPIN, validPinHash))
                {
                    await CompleteLogonAsync(true, receivedTime_UTC).ConfigureAwait(false);

                    return (true, RecoveryLogonResults.ValidWithoutConnection);
                }

                GlobalState.DebugWriteLine("ValidateLocalLogon failed because PIN wrong");
                // A wrong PIN gives InvalidDetails, which is distinct from the
                // NotValidWithoutConnection result of the time checks.
                return (false, RecoveryLogonResults.InvalidDetails);
            });
        }
    }
}
