/*
 * Drives the driver logon lifecycle for the vehicle. InitiateLogonAsync starts a shift and records
 * the driver. It sets BaseLogonStatus to AwaitingLogonConfirm and sends the request through the
 * web API or over UDP. TryCompleteOfflineLogonAsync can later finish that same pending logon
 * locally against the stored PIN. TryRecoveryLogonAsync restores a session from a cached logon
 * response and the last saved dispatch status, with an expiry check and a staleness check.
 * ProcessShiftAsHistoryAsync merges meter shift data into the stored shift history and logs the
 * driver off when the current shift ends. These methods share BaseLogonStatus,
 * IsAwaitingLoginResponse, offlineLogonDelay_ms and DriverNumber.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;
using VehicleLocationReporting;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class VehicleState
    {
        /// <summary>
        /// Finishes a logon without base confirmation. It acts only while a request from
        /// InitiateLogonAsync is still pending; in any other status it returns false and changes no
        /// state.
        /// </summary>
        public async Task<bool> TryCompleteOfflineLogonAsync( string registrationNumber, int driverNumber, int driverPIN )
        {
            if ( BaseLogonStatus != BaseLogonStatuses.AwaitingLogonConfirm )
            {
                return false;
            }

            var verifyPinResult = VerifyStoredPin( driverNumber, driverPIN );
            bool pinVerified;

            // Match and NoStoredPin are both accepted, so a device with no stored PIN lets any PIN
            // through. Every other result shows the failure notification and drops the status back
            // to LoggedOff.
            switch ( verifyPinResult )
            {
                case VerifyPinResults.Match:
                case VerifyPinResults.NoStoredPin:
                    pinVerified = true;
                    break;

                default:
                    AppState.Messages.DisplayImmediateNotification( AppState.Language.Pin_validation_failed_offline_mode,
                        AppState.Language.Please_log_in_with_the_PIN_that_you_last_used_on_this_device, -1,
                        PriorityMessageType.None );
                    pinVerified = false;
                    BaseLogonStatus = BaseLogonStatuses.LoggedOff;
                    break;
            }

            if ( pinVerified )
            {
                // Runs only for a verified PIN. Settings and configs are refreshed and the
                // connectivity watchdog is tripped before the logon is completed, stamped with the
                // current UTC time.
                UpdateSettingsAndConfigs( false );
                AppState.CommsUdp.TripBaseConnectivityWatchdog();
                await CompleteLogonAsync( false, DateTime.UtcNow );
            }

            // Runs for both outcomes, so the awaiting flag is always cleared and devices always
            // learn the result.
            IsAwaitingLoginResponse = false;
            AppState.Devices.NotifyLogonResult( driverNumber, pinVerified );

            return pinVerified;
        }

        /// <summary>
        /// Begins a logon attempt. The status and awaiting flag are set before anything is sent,
        /// and that is what lets TryCompleteOfflineLogonAsync act if no confirmation arrives. The
        /// web path awaits the response and handles it here; the UDP path only sends.
        /// </summary>
        public async Task InitiateLogonAsync( string registrationNumber, int driverNumber, int driverPIN )
        {
            AppState.Storage.TryStartDriverShift();
            // Read after the start attempt whatever its outcome, so DriverShiftId holds whatever
            // shift id storage now has, and the request below sends that same id.
            DriverShiftId = AppState.Storage.DriverShiftId;

            this.DriverNumber = driverNumber;
            this.DriverPIN = driverPIN;

            // Throttles repeat requests: a request made at time T sets the next allowed request to
            // T plus 5 s.
            _NextAllowedLogonRequestTime_UTC = DateTime.UtcNow.AddMilliseconds( 5000 );
            BaseLogonStatus = BaseLogonStatuses.AwaitingLogonConfirm;
            IsAwaitingLoginResponse = true;

            if ( UseWebAPILogin )
            {
                // The generated keys travel in the request as Base64, but they are committed only
                // when the result is Succeeded. Every other result leaves them uncommitted.
                var saveKeys = AppState.CommsUdp.GenerateNewAESKeys(); // Assumed new keys are needed BEFORE device operator is aware of logon state

                // SerialNumber is empty when assetless logon is enabled. IsBYOD is true whenever a
                // non-empty registration number is supplied.
                var logonRequest = new LoginRequestData
                                   {
                                       AppVersion = AppState.NativeSystem.AppVersion,
                                       DeviceModel = AppState.NativeSystem.DeviceModel,
                                       DeviceOSBuildNumber = AppState.NativeSystem.OSVersion,
                                       DeviceOSBuildVersion = AppState.NativeSystem.OSBuildNumber,
                                       DeviceType = GlobalState.IsPhone ? "phone" : "tablet",
                                       OSType = GlobalState.IsiOS ? "ios" : "android",
                                       CultureInfo = AppState.CurrentCulture.Name,
                                       SerialNumber = IsAssetlessLogonEnabled ? string.Empty : AppState.StorageSecure.AssetId.ToString(),
                                       CarNumber = CarNumber,
                                       RegistrationNumber = registrationNumber,
                                       DriverNumber = driverNumber.ToString(),
                                       DriverPIN = driverPIN.ToString(),
                                       IsBYOD = !String.IsNullOrEmpty( registrationNumber ),
                                       CityID = CityId,
                                       SessionDataIVBase64 = Convert.ToBase64String( saveKeys.Iv ),
                                       SessionDataKeyBase64 = Convert.ToBase64String( saveKeys.Key ),
                                       DriverShiftGUID = AppState.Storage.DriverShiftId.ToString(),
                                       Capabilities = new DeviceCapabilities
                                                      {
                                                          MobileDeviceApplication = false,
                                                          LoadManagement_AutoAnswerIncomingVoiceCalls = false,
                                                          ReinstatePreviousVacantTimePlusInterim = true,
                                                          DriverPlotPenalty = true,
                                                          ExtendedAreaSettings = true,
                                                          SoftwareMeter = true,
                                                          PingRequest = true,
                                                          JobLegExtendedAttributes = true,
                                                          ExtendedConditions = true
                                                      },
                                       SupportedChannelTypes = new SupportedChannelTypes
                                                               {
                                                                   VoIP = true
                                                               },
                                       TagName = ""
                                   };

                // The awaited result decides the branch below. Logging runs first, inside its own
                // try, so a logging error cannot prevent the result from being handled.
                var logonResult = await AppState.CommsWeb.LogonAsync( logonRequest );


                try
                {
                    // Logging the base logon result for debugging purposes
                    if ( logonResult.LoginResult != DispatchWebAPI.LoginResult.Succeeded ) // succeeded is hight volumn than any other result, seperated log for better readability
                    {
                        Logger.LogWarning( "Web API Logon",
                            $"Logon not successful",
                            new Dictionary<string, object>
                            {
                                { "Result", logonResult.LoginResult.ToString() },
                                { "Error", logonResult.Message },
                            } );
                    }
                }
                catch ( Exception ex )
                {
                    Logger.LogException( EventName,
                        "Error on web api login response",
                        ex );
                }

                // Results not listed here fall through with the status still AwaitingLogonConfirm.
                // ServerUnreachable does the same but also zeroes offlineLogonDelay_ms, so the
                // pending logon stays open for offline completion.
                switch ( logonResult.LoginResult )
                {
                    case DispatchWebAPI.LoginResult.Succeeded:
                        // The keys are committed before confirmation handling, so the confirmed
                        // session uses the keys that were sent in this request.
                        AppState.CommsUdp.TryCommitAESKeys( saveKeys.Key, saveKeys.Iv );

                        await this.HandleBaseLogonConfirmAsync( logonResult.LoginResponseData,
                            logonResponseReceiveTime_UTC: DateTime.UtcNow,
                            pin: driverPIN
                            );
                        break;

                    case DispatchWebAPI.LoginResult.AccessDenied:
                        await this.HandleBaseLogonDeclineAsync( logonResult.Message );
                        break;

                    // we can ignore this, as it is only returned when there is no network connection
                    case DispatchWebAPI.LoginResult.ServerUnreachable:
                        offlineLogonDelay_ms = 0;
                        break;

                    // An unregistered device cancels the logon. The status resets to LoggedOff,
                    // two flags record whether SMS or email verification was sent, the driver info
                    // and registration number are kept for verification, and the verification page
                    // is opened.
                    case DispatchWebAPI.LoginResult.NotRegisteredSMSVerificationSent:
                    case DispatchWebAPI.LoginResult.NotRegisteredEmailVerificationSent:
                        BaseLogonStatus = BaseLogonStatuses.LoggedOff;
                        IsAwaitingLoginResponse = false;
                        DeviceRegistrationSMSSent = logonResult.LoginResult == DispatchWebAPI.LoginResult.NotRegisteredSMSVerificationSent;
                        DeviceRegistrationEmailSent = logonResult.LoginResult == DispatchWebAPI.LoginResult.NotRegisteredEmailVerificationSent;
                        DeviceRegistrationDriverInfo = logonResult.LoginResponseData.Driver;
                        DeviceRegistration_RegistrationNumber = registrationNumber;
                        AppState.PageNav.NavigateAsync<DeviceVerificationViewModel>( false );
                        break;
                }
            }
            else
            {
                // On the UDP path no response is awaited here. offlineLogonDelay_ms is set to the
                // minimum request interval, where the web path's ServerUnreachable sets it to 0.
                AppState.CommsUdp.SendLogonRequest( driverNumber, driverPIN, ResendPriority.None );
                offlineLogonDelay_ms = MinimumLogonRequestInteral_ms;
            }
        }

        /// <summary>
        /// Merges one meter shift record into the driver's stored history. When the shift number
        /// repeats, the last stored match is used.
        /// </summary>
        private async Task ProcessShiftAsHistoryAsync( ShiftDataExtended meterShiftData )
        {
            var shifts = AppState.Storage.RetrieveShiftHistory( meterShiftData.DriverNumber );

            var existingShift = shifts.Where( x => x.ShiftNumber == meterShiftData.ShiftNumber ).LastOrDefault();

            // Snapshot taken before any save, so the end-of-shift test below compares against the
            // shift number as it was on entry.
            var current_ShiftNumber = CurrentShiftNumber;

            // A new shift is saved as received and becomes existingShift, so the report below
            // prints this same object.
            if ( existingShift == null )
            {
                existingShift = meterShiftData;
                AppState.Storage.SaveShiftData( meterShiftData );
                ShiftHistoryChanged?.Invoke( this, new EventArgs() );
            }
            else if ( existingShift.IsComplete == false
                      || ( meterShiftData.IsComplete && ( existingShift.ShiftEnd != meterShiftData.ShiftEnd ) )
                      || ( ( meterShiftData.HasMeterData ) && ( existingShift.HasMeterData == false ) ) )
            {
                //a)the latest data has a shift end time and the current does not so the driver has ended the shift
                //b)the meter data has been added to the shift so need to save it with the shift - this only happens on the DUA1992 and does not cause an issue

                existingShift.LastReceivedDateTime = meterShiftData.LastReceivedDateTime;

                // Reached when the stored shift is incomplete, when the incoming shift is complete
                // with a different end, or when meter data newly arrives. Fields are copied onto
                // the stored object rather than replacing it. A stored shift that is complete, has
                // the same end and already has meter data is left alone, with no save and no
                // event.
                existingShift.ShiftStart = meterShiftData.ShiftStart;
                existingShift.ShiftEnd = meterShiftData.ShiftEnd;
                existingShift.ShiftStartInfo = meterShiftData.ShiftStartInfo;
                existingShift.ShiftEndInfo = meterShiftData.ShiftEndInfo;
                existingShift.ShiftStartNumber = meterShiftData.ShiftStartNumber;
                existingShift.ShiftEndNumber = meterShiftData.ShiftEndNumber;
                existingShift.RawData = meterShiftData.RawData;
                existingShift.MeterCarNumber = meterShiftData.MeterCarNumber;
                existingShift.LifetimeTotalDistanceUponShiftCompletionKm = meterShiftData.LifetimeTotalDistanceUponShiftCompletionKm;

                AppState.Storage.SaveShiftData( existingShift );
                ShiftHistoryChanged?.Invoke( this, new EventArgs() );
            }


            // If shift is end or result is retried due same shift number
            if ( IsLoggedOn
                 && DriverNumber == meterShiftData.DriverNumber
                 && IsAwaitingMeterShiftInfo
                 // Avoid logging off or printing on old shift
                 && ( ( meterShiftData.ShiftNumber == current_ShiftNumber )
                      || current_ShiftNumber == 0 ) )
            {
                // Reached only when the driver is logged on, is the same driver and is awaiting
                // meter shift info, and the shift number matches the snapshot or the snapshot is
                // 0. A snapshot of 0 accepts any shift number. A technician with end-of-shift
                // diagnostics enabled gets a diagnostic request and is not logged off.
                if ( IsDriverTechnician && AppState.CityFleetSettings.CollectDiagnosticInformationInTheEndOfShift )
                {
                    AppState.Devices.RequestDiagnosticMeterShiftInformation();
                }
                else
                {
                    // The report prints only when enabled and the shift is complete, but the
                    // logoff that follows happens either way.
                    if ( IsEndOfShiftReportEnabled && existingShift.IsComplete )
                    {
                        AppState.Devices.PrintShiftReport( EndOfShiftReportType, existingShift );
                    }

                    await CompleteLogoffAsync( LogoffReason.MeterShiftDataReceived );
                }
            }
        }

        /// <summary>
        /// Returns the success flag and the reason. The defaults (false,
        /// ReauthenticationWithoutLogOff) are what any early exit yields: already logged on, a null
        /// response or driver, no saved status, or a driver mismatch.
        /// </summary>
        private async ValueTask<( Boolean, RecoveryLogonResults )> TryRecoveryLogonAsync( LoginResponseData storedLogonResponse,
                                                                                          DateTime receivedTime_UTC,
                                                                                          double timeLimitSinceLastSavedStatus_s,
                                                                                          int driverPIN )
        {
            var recoveryResult = RecoveryLogonResults.ReauthenticationWithoutLogOff;
            var recoveryLogonSuccess = false;
            // Taken once and used as "now" by both the expiry check and the staleness check.
            var driverShiftStartTime = DateTime.UtcNow;

            try
            {
                if ( !IsLoggedOn
                     && storedLogonResponse is not null
                     && storedLogonResponse.Driver is not null )
                {
                    var lastSave = AppState.Storage.LastSessionDispatchStatus;

                    // A default SaveTime means no dispatch status was ever saved, so recovery is
                    // not attempted.
                    if ( lastSave.SaveTime_UTC != default
                         && lastSave.DriverNumber == storedLogonResponse.Driver.DriverNumber )
                    {
                        // Check logon session expiry
                        if ( storedLogonResponse.ValidTime != null )
                        {
                            //Get the duration in minutes, limited to the range of a non-negative int
                            var calculatedShiftDuration = ( int )Math.Max( 0, Math.Min( int.MaxValue, ( driverShiftStartTime - receivedTime_UTC ).TotalMinutes ) );

                            // Minutes elapsed since the response was received, clamped to
                            // 0..int.MaxValue. For example, received 500 minutes ago with
                            // ValidTime 480 gives 500 >= 480, so the session has expired. A
                            // receive time in the future clamps to 0.
                            if ( calculatedShiftDuration >= storedLogonResponse.ValidTime.Value )
                            {
                                var actualShiftDuration = TimeSpan.FromMinutes( calculatedShiftDuration );
                                var permittedWindow = TimeSpan.FromMinutes( storedLogonResponse.ValidTime.Value );
                                var msg = $"Recovered logon with session expire, shift duration {actualShiftDuration:hh\\:mm\\:ss} is more than permitted {permittedWindow:hh\\:mm\\:ss}";

                                AppState.AppAnalytics.ReportWarning( "LogOn", msg );

                                recoveryResult = RecoveryLogonResults.RecoveredWithLogonSessionExpiry;

                                // Only an IVT vehicle whose logoff succeeds closes the shift and
                                // switches to ReauthenticationWithLogOff. Otherwise the result
                                // stays RecoveredWithLogonSessionExpiry, which skips the staleness
                                // check and still goes on to recover.
                                if ( AppState.IsIvtVehicle && ( await TryInitiateLogOffAsync( LogoffReason.LogonSessionExpiry, storedLogonResponse.Driver.DriverNumber, false ) ) )
                                {
                                    await TryCloseCurrentShiftAsync( storedLogonResponse.Driver.DriverNumber );

                                    recoveryResult = RecoveryLogonResults.ReauthenticationWithLogOff;
                                }
                            }
                        }

                        if ( recoveryResult != RecoveryLogonResults.RecoveredWithLogonSessionExpiry
                             && recoveryResult != RecoveryLogonResults.ReauthenticationWithLogOff )
                        {
                            // The limit is the given allowance plus the save-timer period. For
                            // example, 60 s plus 30 s gives 90 s, so a last save 100 s ago forces
                            // reauthentication. An allowance of 0 always forces it.
                            var timeSinceLastSaveStatus = driverShiftStartTime - lastSave.SaveTime_UTC;
                            var timeSinceLastSaveStatus_s = timeSinceLastSaveStatus.TotalSeconds;
                            var timeLimit_s = timeLimitSinceLastSavedStatus_s + _SaveStatusTimer.Period_s;

                            // If last saved status is too far away then cancel recovery logon
                            if ( timeLimitSinceLastSavedStatus_s == 0
                                 || timeSinceLastSaveStatus_s > timeLimit_s )
                            {
                                recoveryResult = RecoveryLogonResults.ReauthenticationWithoutLogOff;

                                var actualTime = TimeSpan.FromSeconds( timeSinceLastSaveStatus_s );
                                var permittedTime = TimeSpan.FromSeconds( timeLimit_s );
                                var msg = $"Recovered logon failed, as require reauthentication since last dispatch status update duration {actualTime:hh\\:mm\\:ss} is more than permitted {permittedTime:hh\\:mm\\:ss}";

                                AppState.AppAnalytics.ReportWarning( "LogOn", msg );
                            }
                            else
                            {
                                recoveryResult = RecoveryLogonResults.RecoveredWithCacheLogonResponse;
                            }
                        }

                        if ( recoveryResult == RecoveryLogonResults.ReauthenticationWithLogOff
                             || recoveryResult == RecoveryLogonResults.ReauthenticationWithoutLogOff )
                        {
                            // Both reauthentication results return here before any recovery
                            // request, and this return also skips the analytics report at the end.
                            return ( false, recoveryResult ); // No LogOn
                        }

                        if ( UseWebAPILogin )
                        {
                            // The web path needs a non-blank stored session token. A blank token
                            // leaves success false, which is reported as a failed recovery.
                            // ConfirmRecoveryAsync runs only after the server accepts the request.
                            var sessionToken = AppState.Storage.EncryptedMobileSessionToken;

                            if ( string.IsNullOrWhiteSpace( sessionToken ) == false )
                            {
                                var recoverRequest = new RecoverRequestData
                                                     {
                                                         VehicleID = storedLogonResponse.Vehicle.VehicleID,
                                                         DriverPIN = driverPIN,
                                                         EncryptedSessionTokenBase64 = sessionToken
                                                     };

                                recoveryLogonSuccess = await AppState.CommsWeb.RecoverAsync( recoverRequest );

                                if ( recoveryLogonSuccess )
                                {
                                    await ConfirmRecoveryAsync( lastSave );
                                }
                            }
                        }
                        else
                        {
                            // The non-web path confirms locally. Success is set only after
                            // confirmation returns, so an exception there leaves it false.
                            await ConfirmRecoveryAsync( lastSave );

                            recoveryLogonSuccess = true;
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                // Exceptions are logged and swallowed, and the tuple keeps whatever values had
                // been reached before the throw.
                Logger.LogException( EventName, "Error on recovery logon", ex );
            }

            // Builds the analytics text. For example, an expired session recovered without logoff
            // reports "Recovered logon succeed with LogonSessionExpiry" at Information level; any
            // failure is reported at Error level.
            var successResult = recoveryLogonSuccess ? " succeed" : " failed";
            var limitResult = recoveryResult == RecoveryLogonResults.RecoveredWithLogonSessionExpiry ? $" with {LogoffReason.LogonSessionExpiry}" : string.Empty;
            var analyticsType = recoveryLogonSuccess ? AppAnalyticsType.Information : AppAnalyticsType.Error;

            AppState.AppAnalytics.Report( analyticsType, "LogOnConfirm", $"Recovered logon{successResult}{limitResult}" );

            return ( recoveryLogonSuccess, recoveryResult );
        }
    }
}
