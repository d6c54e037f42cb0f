/*
 * Defines the vehicle state's nested enums and three groups of behaviour. The first recovers a
 * driver logon from a cached, encrypted logon response. The second sends automatic plot requests
 * when the GPS location crosses a rank or area boundary, at most one every ten seconds. The third
 * retries a plot or an expired forward plot through TryPlot. Cache logon replays the stored
 * response through HandleBaseLogonConfirmAsync as a recovery logon, then tells the server about
 * any existing plot and about the recovery.
 */
using System;
using System.Threading.Tasks;
using InternalShared = TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ViewModels;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using System.Collections.Concurrent;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using VehicleLocationReporting.Client;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class VehicleState
    {
        #region Nested types

        public enum AlarmStatuses
        {
            Off,
            Real,
            Test
        }

        /// <summary>
        /// AwaitingCredentialsCheck has the same value as AwaitingLogonConfirm, so the two cannot
        /// be told apart at run time and ToString may return either name.
        /// </summary>
        public enum BaseLogonStatuses
        {
            LoggedOff,
            AwaitingLogonConfirm,
            LogonApproved,
            AwaitingCredentialsCheck = AwaitingLogonConfirm,
        }

        /// <summary>
        /// PlotOnly has the same value as ClearPlotOnly (0).
        /// </summary>
        public enum WorkResetType
        {
            ClearPlotOnly,
            ClearPlotAndGps,
            PlotOnly = ClearPlotOnly
        }

        /// <summary>
        /// Values run from StandardLogoff = 0 to AutoLogoff_Crash = 11. The last two names are
        /// aliases for Inhibit (1) and LogonSessionExpiry (2) and add no new values.
        /// </summary>
        public enum LogoffReason
        {
            StandardLogoff,
            Inhibit,
            LogonSessionExpiry,
            MegtaxMeterShiftEnd,
            SemelMeterShiftEnd,
            MeterShiftDataReceived,
            DiagnosticMeterShiftDataReceived,
            MeterShiftDataTimeout,
            AutoLogoff_AppClosed,
            AutoLogoff_PowerDown,
            AutoLogoff_SoftMeterServiceStopped,
            AutoLogoff_Crash,
            InhibitShiftChangeLogoff = Inhibit,
            LogonTimeoutShiftLogoff = LogonSessionExpiry
        }

        private enum VerifyPinResults
        {
            Match,
            WrongPin,
            NoStoredPin
        }

        private enum RecoveryLogonResults
        {
            RecoveredWithCacheLogonResponse,
            RecoveredWithLogonSessionExpiry,
            ReauthenticationWithLogOff,
            ReauthenticationWithoutLogOff,
            NotValidWithoutConnection,
            ValidWithoutConnection,
            InvalidDetails
        }

        #endregion

        #region Cache Logon

        /// <summary>
        /// Does nothing unless every condition holds: a driver number above zero, a logon expiry
        /// still in the future in UTC, a configured response encryption key, and both stored
        /// encryption data and a stored response. dispatchStatus is read before the try, so a null
        /// value throws to the caller.
        /// </summary>
        public async Task PerformCacheLogon(DispatchStatus dispatchStatus)
        {
            if (dispatchStatus.DriverNumber > 0
                && dispatchStatus.LogonExpiryTime_UTC > DateTime.UtcNow
                && !string.IsNullOrEmpty(AppState.CityFleetSettings.LogonMessageResponseEncryptionKey)
                && !string.IsNullOrEmpty(AppState.Storage.StoredResponseLogonEncryption)
                && !string.IsNullOrEmpty(AppState.Storage.StoredResponseLogon)
            )
            {
                // An exception from decryption, deserialisation, the confirm handler or the sends
                // is swallowed, and the steps after the failing one are skipped. Flags already
                // assigned stay set.
                try
                {
                    // The stored response is decrypted with the configured key and the stored
                    // encryption value, then parsed into LoginResponseData with System.Text.Json.
                    var storedLogonResponse = System.Text.Json.JsonSerializer.Deserialize<LoginResponseData>(
                        LocalStorage.DecryptString(
                            AppState.CityFleetSettings.LogonMessageResponseEncryptionKey,
                            AppState.Storage.StoredResponseLogonEncryption,
                            AppState.Storage.StoredResponseLogon));

                    // Initialise state
                    this.IsDisclaimerAccepted = dispatchStatus.IsDisclaimerAccepted;
                    this.IsTermsAndConditionsAccepted = dispatchStatus.IsTermsAndConditionsAccepted;
                    this.IsPreShiftReportCompleted = dispatchStatus.IsPreShiftReportCompleted;
                    this.DriverShiftId = AppState.Storage.DriverShiftId;

                    // The cached response is treated as just received, with no PIN, and is flagged
                    // as a recovery logon.
                    await HandleBaseLogonConfirmAsync(storedLogonResponse, logonResponseReceiveTime_UTC: DateTime.UtcNow, pin: null, isRecoveryLogon: true);

                    // Only a plotted vehicle re-sends its plot, using the rank or area number and
                    // the rank flag from the dispatch status.
                    if (dispatchStatus.IsPlotted)
                    {
                        //Resend server the plotted status
                        AppState.CommsUdp.SendPlotRequest(dispatchStatus.PlottedAreaRankNumber,
                                                            dispatchStatus.IsRankPlotted,
                                                            PlotRequest.SpecialPlotTypes.NotSpecial,
                                                            false,
                                                            true);
                    }

                    // Sent last, so the server learns of the recovery only after the confirm
                    // handler and any plot request have run.
                    AppState.CommsUdp.SendEventNotification(EventNotification.EventType.LogonRecovery, EventNotification.ActionType.Performed);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region Location Changed Plot Actions

        /// <summary>
        /// Starts at DateTime.MinValue so the first plot action passes the ten-second check.
        /// </summary>
        DateTime _LastLocationChangedPlotAction_Utc = DateTime.MinValue;
        private void BroadcastLocationDataToServerForPlotActions(LocationData location)
        {
            // nullify any one-off plot action to prevent execute a wide range of plot action on server
            // a plot action will only be sent once every 10 seconds
            Action<Action> sendOneOffPlotAction = action =>
            {
                // All actions share this one timestamp, so a call sends at most one request. Once
                // an action runs, the ones after it in the same call see under ten seconds elapsed
                // and are skipped. For example, with both settings on and more than ten seconds
                // since the last action, only the rank plot is sent.
                if ((DateTime.UtcNow - _LastLocationChangedPlotAction_Utc).TotalSeconds > 10)
                {
                    _LastLocationChangedPlotAction_Utc = DateTime.UtcNow;
                    action.Invoke();
                }
            };

            // A rank crossing sends the location's rank number with the rank flag true; the area
            // crossing below sends the area number with the flag false.
            if (AppState.CityFleetSettings.PlotOnRankBoundaryCrossing)
            {
                sendOneOffPlotAction(() => AppState.CommsUdp.SendPlotRequest(location.RankNumber,
                                                                             true,
                                                                             PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundary,
                                                                             false,
                                                                             false));
            }

            if (AppState.CityFleetSettings.PlotOnServiceAreaBoundaryCrossing)
            {
                // there are two available plot actions
                // for when GPS position in within actual boundary
                sendOneOffPlotAction(() => AppState.CommsUdp.SendPlotRequest(location.AreaNumber,
                                                                             false,
                                                                             PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundary,
                                                                             false,
                                                                             false));

                // for when GPS position in within restricted boundary
                sendOneOffPlotAction(() => AppState.CommsUdp.SendPlotRequest(location.AreaNumber,
                                                                             false,
                                                                             PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundaryRestriction,
                                                                             false,
                                                                             false));
            }
        }

        #endregion

        #region Deal with sent plot data

        /// <summary>
        /// Retries with the stored area-rank number, passing false to TryPlot.
        /// </summary>
        private void RetryPlot(PlotData currentPlot)
        {
            TryPlot(currentPlot.AreaRankNumber, false);
        }

        /// <summary>
        /// An expired forward plot is requested again in the same way as a failed plot.
        /// </summary>
        private void ForwardPlotExpired(AreaData forwardPlot)
        {
            TryPlot(forwardPlot.AreaRankNumber, false);
        }

        #endregion
    }
}
