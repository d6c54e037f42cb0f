/*
 * Drives the on-screen software taxi meter. It turns AppState.SoftMeter and the current job into
 * fare text, labels, visibility flags and button colours, and exposes MvvmCross commands that
 * change meter state: pause, waiting time, billing, meter off, cancel fare, tariff, set fare and
 * extras. Prepare subscribes to location, toll and soft meter events, and ViewDestroy removes the
 * same handlers, so the two must stay paired; most handlers recompute FareText and then raise
 * change notifications for every property. Manual extras are typed on a keypad in cents, and the
 * value seen when the keypad opens is kept so that closing it can report a change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using static TaxiTabletUniversal.Core.State.JobState;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Shared;
using MessageResponse = TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket.MessageResponse;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Most getters read live state from AppState on each call. Only the fare, distance and speed
    /// strings, the dialog flags, the keypad state and the sorted tariff list are held here, so
    /// bindings only refresh after a RaisePropertyChanged or RaiseAllPropertiesChanged.
    /// </summary>
    public class SoftMeterViewModel : BaseContainerViewModel
    {
        #region Members
        private string _FareText = "";
        private string _DistanceText = "";
        private string _SpeedText = "";
        /// <summary>
        /// Set for the whole of MeterOff and cleared in its finally block; while it is true
        /// CanExecuteMeterOffCommand returns false.
        /// </summary>
        private bool IsMeterOffBusy;
        private bool _IsFareDialogVisible;
        private bool _IsExtrasDialogVisible;
        private bool _IsHideMeterButtonVisible = true;
        private bool _IsAppInBackground;

        /// <summary>
        /// -1 means no snapshot is held; a value of 0 or more is the manual extras amount in cents
        /// captured when the free-format keypad was opened.
        /// </summary>
        private int _TempManualExtrasPrice_Cents = -1;

        /// <summary>
        /// Created in the constructor with a callback that hides the fare dialog;
        /// ToggleFareDialogCommand restarts it on open and TariffClickCommand stops it.
        /// </summary>
        private PCLTimer _AutoCloseFareDialogTimer;

        /// <summary>
        /// Lazily built, sorted copy of the meter's tariffs; JobState_CurrentJobChanged sets it to
        /// null so the next read of Tariffs rebuilds it.
        /// </summary>
        private IList<SoftMeterTariff> _Tariffs;

        #endregion




        public bool CanExecuteMeterOffCommand
        {
            get
            {
                // All must hold: MeterOff is not already running, a non-null current job exists,
                // that job's meter is running and the soft meter itself is running.
                return !IsMeterOffBusy && AppState.Jobs.TryGetCurrentJob(out var job) && job != null && job.IsMeterRunning && AppState.SoftMeter.IsRunning;
            }
        }

        #region Label Text

        public string FareTextLabel => AppState.Language.Fare;

        /// <summary>
        /// Four-way choice: a minimized meter shows an expand label, any other visibility a
        /// collapse label, and the fare calculator naming setting picks that wording over the meter
        /// wording.
        /// </summary>
        public string CollapseMeterText => AppState.SoftMeter.Visibility == SoftMeter.SoftMeterVisibility.Minimized ? (AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Expand_Fare_Calculator : AppState.Language.Expand_Meter) : (AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Collapse_Fare_Calculator : AppState.Language.Collapse_Meter);

        public string TimeOffText => AppState.Language.TIME_OFF;

        public string HiredText => AppState.Language.Hired.ToUpper();

        public string FareLabelText => AppState.Language.Fare;

        public string TariffText => AppState.Language.Tariff;

        public string ExtrasText => AppState.Language.Extras;

        public virtual string SpecialExtrasLabelText => AppState.Language.Special_Extras;

        public string MeterOffText
        {
            get
            {
                // Shared rides show the number of onboard rideshares, e.g. two onboard gives "Drop
                // Off Rideshare (2)"; this text is fixed English and not taken from
                // AppState.Language.
                if (AppState.Jobs.TryGetCurrentJob(out var job) && job.IsSharedRide)
                {
                    return $"Drop Off Rideshare ({job.OnboardRideShareCount})";
                }
                else
                {
                    return (AppState.CityFleetSettings.UseFareCalculatorNaming) ? AppState.Language.Drop_Off : AppState.Language.Meter_Off;
                }
            }
        }

        public string EnableBillingButtonText => AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.MULTIDROP : AppState.Language.Enable;

        public string WaitingTimeButtonText
        {
            get
            {
                StringBuilder text = new StringBuilder();

                // Two lines: the action label (stop when waiting time is on, start when off), then
                // the truncated waiting time charge as currency.
                text.Append(AppState.SoftMeter.IsWaitingTimeOn ? AppState.Language.Wait_Stop : AppState.Language.Wait_Start);

                // add waiting time charge
                text.AppendLine();
                text.Append(Money.CentsToCurrencyString(AppState.SoftMeter.WaitingTimeChargeTruncated, AppState.CurrentCulture));

                return text.ToString();
            }
        }

        public System.Drawing.Color WaitingTimeButtonColor => AppState.SoftMeter.IsWaitingTimeOn ? Color_AlertMajor : Color_DefaultButton;

        public string CancelFareText => AppState.Language.Cancel_Fare;

        public string BackToAppText => AppState.Language.Back_To_App;

        public string SetFareText => AppState.Language.Set_Fare;

        #endregion

        #region Meter Data

        public MeterSetFare[] SetFares => AppState.ConfigModules.MeterSetFaresModule.SetFares;

        public IList<SoftMeterTariff> Tariffs
        {
            get
            {
                if(_Tariffs == null)
                {
                    // ToArray takes a snapshot, so tariffs added to the meter later are not shown
                    // until the cache is cleared.
                    _Tariffs = AppState.SoftMeter.AvailableTariffs.OrderBy(x => x.TariffNumber).ToArray();
                }
                return _Tariffs;
            }
        }

        public ImmutableArray<MeterSpecialExtra> SpecialExtras => AppState.SoftMeter.AvailableSpecialExtrasList;

        public bool IsTimeOff
        {
            get
            { return AppState.SoftMeter.IsTimeOff; }
            set
            {
                // IsRunning is derived from IsTimeOff, so both properties are raised after the
                // meter is updated.
                AppState.SoftMeter.IsTimeOff = value;
                RaisePropertyChanged(() => IsTimeOff);
                RaisePropertyChanged(() => IsRunning);
            }
        }

        public bool IsRunning => !IsTimeOff;

        /// <summary>
        /// Cancellation is only offered while the meter runs, the setting allows it, a positive
        /// stop distance is configured and the distance so far is below it; e.g. with a limit of
        /// 200 a total of 150 allows it, while 200 or more, or a limit of 0, does not.
        /// </summary>
        public bool CanCancelFare => AppState.SoftMeter.IsRunning && AppState.ConfigModules.VehicleSettings.MeterSettings.AllowSoftMeterFareCancellation && AppState.ConfigModules.VehicleSettings.MeterSettings.DistanceToConsiderAsStopped > 0 && AppState.SoftMeter.TotalDistance < (decimal)AppState.ConfigModules.VehicleSettings.MeterSettings.DistanceToConsiderAsStopped;

        public bool IsFareCancellationInitiated
        {
            set
            {
                // Writes and notifies only when a current job exists and the value actually
                // changes; without a job the set is ignored and the getter returns false.
                if (AppState.Jobs.TryGetCurrentJob(out var job) && job.IsFareCancellationInitiated != value)
                {
                    job.IsFareCancellationInitiated = value;
                    RaisePropertyChanged(() => IsCancelFareButtonEnabled);
                }
            }
            get
            {
                return AppState.Jobs.TryGetCurrentJob(out var job) && job.IsFareCancellationInitiated;
            }
        }

        public bool IsEnableBillingInitiated
        {
            set
            {
                // Same pattern as IsFareCancellationInitiated: the flag lives on the job, so it is
                // lost when the current job changes.
                if (AppState.Jobs.TryGetCurrentJob(out var job) && job.IsEnableBillingInitiated != value)
                {
                    job.IsEnableBillingInitiated = value;
                    RaisePropertyChanged(() => IsEnableBillingButtonEnabled);
                }
            }
            get
            {
                return AppState.Jobs.TryGetCurrentJob(out var job) && job.IsEnableBillingInitiated;
            }
        }

        /// <summary>
        /// True once the job has any finalized payment, which disables the cancel fare button.
        /// </summary>
        public bool HasCollectedPayments => AppState.Jobs.TryGetCurrentJob(out var job) && job.FinalizedPaymentsCount > 0;

        public bool IsVisible => AppState.SoftMeter.IsVisible;
        public bool IsMaximized => AppState.SoftMeter.Visibility == SoftMeter.SoftMeterVisibility.Maximized;

        public bool IsFareDialogVisible
        {
            get
            {
                return _IsFareDialogVisible;
            }
            set
            {
                _IsFareDialogVisible = value;
                RaisePropertyChanged(() => IsFareDialogVisible);
            }
        }

        public bool IsExtrasDialogVisible
        {
            get
            {
                return _IsExtrasDialogVisible;
            }
            set
            {
                _IsExtrasDialogVisible = value;
                RaisePropertyChanged(() => IsExtrasDialogVisible);
            }
        }

        /// <summary>
        /// Free-form extras need the meter setting and a current job that is not fixed price.
        /// </summary>
        public bool IsFreeFormatExtrasEnabled => AppState.ConfigModules.VehicleSettings.MeterSettings.EnableSoftMeterFreeFormExtras && AppState.Jobs.TryGetCurrentJob(out var job) && job.IsFixedPrice == false;

        bool _isFreeFormatKeyboardVisible = false;

        public bool IsFreeFormatExtrasKeyboardVisible
        {
            // The getter also requires IsFreeFormatExtrasEnabled, so it can read false while the
            // backing field is still true.
            get => _isFreeFormatKeyboardVisible && IsFreeFormatExtrasEnabled;
            set
            {
                // Change detection uses the backing field, not the getter, so hiding an already
                // hidden keypad does nothing.
                if (_isFreeFormatKeyboardVisible != value)
                {
                    _isFreeFormatKeyboardVisible = value;
                    RaisePropertyChanged(() => IsFreeFormatExtrasKeyboardVisible);
                    RaisePropertyChanged(() => IsFreeFormatExtrasKeyboardHidden);

                    // deal with manual extras being toggled on and off

                    if (_isFreeFormatKeyboardVisible)
                    {
                        // Snapshot taken on opening, compared with the live value when the keypad
                        // closes.
                        _TempManualExtrasPrice_Cents = LocalManualExtrasPriceCents;
                    }
                    else 
                    {
                        // We are hiding the keyboard -- check if the extras value has changed and record it if so
                        if (AppState.ConfigModules.VehicleSettings.MeterSettings.SendMeterExtrasChangedNotifications 
                            && _TempManualExtrasPrice_Cents >= 0 
                            && _TempManualExtrasPrice_Cents != LocalManualExtrasPriceCents 
                            && AppState.Jobs.TryGetCurrentJob(out var job)
                            && job.MeterStartMethod == MeterStartType.InApp
                            && job.IsMeterRunning)
                        {
                            // Reached only when notifications are on, a snapshot exists, the value
                            // differs and the in-app meter is running; e.g. opened at 500 and
                            // closed at 750 sends 500 as the old value and 750 as the new one,
                            // together with the job's ExtrasCents.
                            AppState.SoftMeter.RefreshMeterDisplay();

                            AppState.CommsUdp.SendMeterExtrasChangedNotification(
                                job.JobIndex,
                                job.JobNumber,
                                "Manual Extras",
                                _TempManualExtrasPrice_Cents,
                                LocalManualExtrasPriceCents,
                                job.ExtrasCents);
                        }

                        // Clearing the snapshot makes the >= 0 check fail on a later close that
                        // had no matching open, so no stale notification is sent.
                        _TempManualExtrasPrice_Cents = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Starts at -1 so the first location update with any other speed writes SpeedText.
        /// </summary>
        double _LastSpeed = -1;

        /// <summary>
        /// Built once in the constructor; its keys edit LocalManualExtrasPriceCents digit by digit.
        /// </summary>
        public IList<KeypadObject> KeypadItems { get; private set; }

        #endregion

        #region Properties

        public bool IsFreeFormatExtrasKeyboardHidden => !IsFreeFormatExtrasKeyboardVisible;

        public string ManualExtrasText => AppState.Language.Manual_Extras;

        public string ManualExtrasPrice => Money.CentsToCurrencyString(LocalManualExtrasPriceCents, AppState.CurrentCulture);

        /// <summary>
        /// Stored on the soft meter, not in this view model, so the amount outlives this instance;
        /// the setter only acts on a real change.
        /// </summary>
        public int LocalManualExtrasPriceCents
        {
            get { return AppState.SoftMeter.ManualExtraCents; }
            set
            {
                if (AppState.SoftMeter.ManualExtraCents != value)
                {
                    AppState.SoftMeter.ManualExtraCents = value;
                    RaisePropertyChanged(() => LocalManualExtrasPriceCents);
                    RaisePropertyChanged(() => ManualExtrasPrice);
                    // Stays true until ToggleExtrasDialogCommand runs, which reports it on close
                    // and clears it.
                    IsLocalManualExtrasPriceCentsChanged = true;
                }
            }
        }
        public bool IsLocalManualExtrasPriceCentsChanged { get; private set; }

        /// <summary>
        /// Needs more than one set fare, so a single configured set fare leaves the option hidden;
        /// fixed-price jobs never show it.
        /// </summary>
        public bool IsSetFareAvailable => AppState.ConfigModules.MeterSetFaresModule.SetFares.Length > 1 && AppState.Jobs.TryGetCurrentJob(out var job) && !job.IsFixedPrice;

        public bool IsTariffAvailable => AppState.SoftMeter.AvailableTariffs.Any() && AppState.Jobs.TryGetCurrentJob(out var job) && !job.IsFixedPrice;

        public bool IsStandardExtrasAvailable => AppState.SoftMeter.StandardExtraRate > 0M && AppState.Jobs.TryGetCurrentJob(out var job) && !job.IsFixedPrice;

        /// <summary>
        /// The extras option appears when special extras exist or free-form extras are enabled, and
        /// never for fixed-price jobs or without a current job.
        /// </summary>
        public bool IsSpecialExtrasAvailable => (SpecialExtras.Length > 0 || AppState.ConfigModules.VehicleSettings.MeterSettings.EnableSoftMeterFreeFormExtras) && AppState.Jobs.TryGetCurrentJob(out var job) && !job.IsFixedPrice;

        public bool IsEnableBillingButtonVisible => AppState.SoftMeter.IsBillingOff;

        /// <summary>
        /// Disabled while either confirmation dialog is pending, so the driver cannot open a second
        /// one.
        /// </summary>
        public bool IsEnableBillingButtonEnabled => !IsFareCancellationInitiated && !IsEnableBillingInitiated;

        /// <summary>
        /// The ternary condition is the whole TryGetCurrentJob &amp;&amp; IsBELBENIABooking test. For
        /// these bookings the button appears only after the first pickup, while on leg 0. Otherwise
        /// it takes the place of the cancel fare button.
        /// </summary>
        public bool IsMeterOffButtonVisible => AppState.Jobs.TryGetCurrentJob(out var job) && job.IsBELBENIABooking ? (AppState.Jobs.CurrentJobFirstPickupArrived && job.TryGetCurrentAccessLocation(out var jobLeg) && jobLeg.JobLegIndex == 0) : !IsCancelFareButtonVisible;

        /// <summary>
        /// Enabled only when the meter is paused or billing is off, so a running, billing meter
        /// leaves the button disabled.
        /// </summary>
        public bool IsMeterOffButtonEnabled => AppState.SoftMeter.IsTimeOff || AppState.SoftMeter.IsBillingOff;

        public virtual Color MeterOffButtonColor => IsMeterOffButtonEnabled ? Color_DefaultButton : Color_DefaultButtonDisabled;

        public bool IsMeterStopButtonVisible => !AppState.SoftMeter.IsBillingOff;

        /// <summary>
        /// Needs a running, billing meter whose current tariff has a positive waiting rate; a null
        /// tariff makes that comparison false, and fixed-price jobs hide the button.
        /// </summary>
        public bool IsWaitingTimeButtonVisible => AppState.SoftMeter.IsRunning && !AppState.SoftMeter.IsBillingOff && AppState.SoftMeter.CurrentTariff?.WaitingTimeRate > 0 && AppState.Jobs.TryGetCurrentJob(out var job) ? (!job.IsFixedPrice) : false;

        public bool IsCancelFareButtonVisible => CanCancelFare;

        /// <summary>
        /// Cancelling is blocked after any collected payment and while either confirmation dialog
        /// is open.
        /// </summary>
        public bool IsCancelFareButtonEnabled => !HasCollectedPayments && !IsFareCancellationInitiated && !IsEnableBillingInitiated;

        public string StopButtonText => IsTimeOff ? AppState.Language.Resume : AppState.Language.Stop;

        public string FareText
        {
            set
            {
                _FareText = value;
                RaisePropertyChanged(() => FareText);
            }
            get { return _FareText; }
        }

        public virtual string StandardExtrasText => Money.CentsToCurrencyString(AppState.SoftMeter.StandardExtras, AppState.CurrentCulture, true);

        public string SpecialExtrasText => Money.CentsToCurrencyString(AppState.SoftMeter.SpecialAndManualExtras, AppState.CurrentCulture, true);

        public virtual string SpecialExtrasButtonText
        {
            get
            {
                // Counts confirmed extras plus one for a positive manual amount; e.g. two
                // confirmed extras and 250 manual cents give 3, formatted into Special_Extras_Set.
                int extrasTotal = SpecialExtras.Count(x => x.IsConfirmed);
                if (LocalManualExtrasPriceCents > 0)
                {
                    extrasTotal++;
                }

                return extrasTotal <= 0 ?
                    AppState.Language.Special_Extras_None : string.Format(AppState.Language.Special_Extras_Set, extrasTotal.ToString());
            }
        }

        public string DistanceText
        {
            set
            {
                _DistanceText = value;
                RaisePropertyChanged(() => DistanceText);
            }
            get { return _DistanceText; }
        }

        public string SpeedText
        {
            set
            {
                _SpeedText = value;
                RaisePropertyChanged(() => SpeedText);
            }
            get { return _SpeedText; }
        }

        public string TariffNumberText => AppState.SoftMeter.TariffNumberText;

        public bool IsVacant => !AppState.Jobs.IsOnJob;

        public bool IsHideMeterButtonVisible
        {
            get { return _IsHideMeterButtonVisible; }
            set 
            { 
                _IsHideMeterButtonVisible = value; 
                RaisePropertyChanged(() => IsHideMeterButtonVisible); 
            }
        }

        public bool IsAppInBackground
        {
            get { return _IsAppInBackground; }
            set
            {
                _IsAppInBackground = value;
                RaisePropertyChanged(() => IsAppInBackground);
                RaisePropertyChanged(() => ShowBackToAppButtons);
            }
        }

        /// <summary>
        /// Virtual so that subclasses can add conditions; here it follows IsAppInBackground, whose
        /// setter raises it.
        /// </summary>
        public virtual bool ShowBackToAppButtons => IsAppInBackground;

        public virtual bool IsHideSoftmeterFareDisplay => AppState.SoftMeter.HideSoftmeterFareDisplay;

        public virtual bool ShowSoftmeter => !IsHideSoftmeterFareDisplay;

        /// <summary>
        /// A paused meter uses the standard background and a running one the confirm colour.
        /// </summary>
        public Color CustomMessageBackgroundColor => AppState.SoftMeter.IsTimeOff ? Color_StandardBackground : Color_Confirm;

        public string CustomMessageHeadingText
        {
            get
            {
                if (!AppState.SoftMeter.IsTimeOff)
                {
                    // Index 0 is the heading while running and index 1 while time is off; IvtCnp
                    // jobs read ReplaceSoftmeterWithCustomMessage, all others
                    // FixedPriceHideMeterFareCustomMessage, so each array needs at least four
                    // entries.
                    return AppState.Jobs.CurrentJobIsIvtCnp ? AppState.CityFleetSettings.ReplaceSoftmeterWithCustomMessage[0] : AppState.CityFleetSettings.FixedPriceHideMeterFareCustomMessage[0];
                }
                else
                {
                    return AppState.Jobs.CurrentJobIsIvtCnp ? AppState.CityFleetSettings.ReplaceSoftmeterWithCustomMessage[1] : AppState.CityFleetSettings.FixedPriceHideMeterFareCustomMessage[1];
                }
            }
        }

        public string CustomMessageLine2Text => AppState.Jobs.CurrentJobIsIvtCnp ? AppState.CityFleetSettings.ReplaceSoftmeterWithCustomMessage[2] : AppState.CityFleetSettings.FixedPriceHideMeterFareCustomMessage[2];

        public string CustomMessageLine3Text => AppState.Jobs.CurrentJobIsIvtCnp ? AppState.CityFleetSettings.ReplaceSoftmeterWithCustomMessage[3] : AppState.CityFleetSettings.FixedPriceHideMeterFareCustomMessage[3];

        #endregion

        #region MVVM commands

        public ICommand BackToAppCommand => new MvxCommand(() =>
        {
            // Only asks navigation to bring the app forward; visibility changes arrive later
            // through NavigationSingleton_AppVisibilityChanged.
            AppState.PageNav.TryBringAppToForeground(null);
        });

        public ICommand CollapseMeterCommand => new MvxCommand(() =>
        {
            // Maximized becomes Minimized and every other visibility value becomes Maximized.
            AppState.SoftMeter.Visibility = AppState.SoftMeter.Visibility == SoftMeter.SoftMeterVisibility.Maximized ? SoftMeter.SoftMeterVisibility.Minimized : SoftMeter.SoftMeterVisibility.Maximized; ;
        });

        public ICommand EnableBillingMeterCommand => new MvxCommand(() =>
        {
            // Both buttons clear the pending flag; only Confirm turns billing back on, and the
            // dismiss callback passed below clears the flag as well.
            MessageResponse[] buttons = {
                                            new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { IsEnableBillingInitiated = false; }),
                                            new MessageResponse(AppState.Language.Confirm, Color_Confirm, () => { IsEnableBillingInitiated = false; AppState.SoftMeter.IsBillingOff = false; }),
                                        };

            // The job flag stops a second tap from stacking another dialog while the first is
            // open.
            if (!IsEnableBillingInitiated)
            {
                IsEnableBillingInitiated = true;

                // The meter word has its line breaks removed so it reads inline inside the
                // question.
                var meter = AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Fare_Calculator : AppState.Language.Meter.Replace("\n", "");
                AppState.Messages.DisplayImmediateNotification($"Do you want to proceed?\n This will resume the usual {meter} operation.", "", buttons, 30, () => { IsEnableBillingInitiated = false; });

                // The notification is shown in the app, so a backgrounded app is brought forward
                // for the driver to answer it.
                if (!AppState.PageNav.IsAppInForeground)
                {
                    AppState.PageNav.TryBringAppToForeground(null);
                }
            }
        });

        public ICommand WaitingTimeOnOffMeterCommand => new MvxCommand(() =>
        {
            AppState.SoftMeter.IsWaitingTimeOn = !AppState.SoftMeter.IsWaitingTimeOn;
            // Announces a current job change so job listeners refresh after the toggle.
            AppState.Jobs.RaiseCurrentJobChanged();
        });

        public ICommand PauseResumeMeterCommand => new MvxCommand(() =>
        {
            AppState.SoftMeter.IsTimeOff = !AppState.SoftMeter.IsTimeOff;
            AppState.Jobs.RaiseCurrentJobChanged();
        });

        public ICommand MeterOffCommand => new MvxCommand(MeterOff, () => CanExecuteMeterOffCommand);

        /// <summary>
        /// Order matters: manual toll selection comes first, then shared rides, then multi-hire
        /// payment, then the meter itself. The finally block clears IsMeterOffBusy on every early
        /// return and on exceptions.
        /// </summary>
        private void MeterOff()
        {
            IsMeterOffBusy = true;

            try
            {
                // While toll selection is shown the meter stays on; ManualTollSelectionViewClosed
                // runs MeterOffCommand again afterwards.
                if (ShowManualTollSelection())
                {
                    return;
                }

                if (AppState.Jobs.TryGetCurrentJob(out var job) && job.IsSharedRide)
                {
                    // Drops off the first onboard rideshare key with the current fare and
                    // distance, then returns without switching the meter off; with no onboard
                    // rideshares the key is null.
                    string rideShareToDropOff = job.OnboardRideShares.Keys.FirstOrDefault();
                    job.DropOffRideShare(rideShareToDropOff, AppState.SoftMeter.FlagFallAndFare, AppState.SoftMeter.TotalDistance);
                    return;
                }

                // job is still in scope even when TryGetCurrentJob failed, hence the null check; a
                // multi-hire payment is only recorded once something has been paid.
                if (job != null && job.IsMultiHire && job.AmountPaidExTipExCardFee > 0)
                {
                    decimal totalDistance = AppState.SoftMeter != null ? AppState.SoftMeter.TotalDistance: 0;
                    job.AddMultiHirePayment(totalDistance);
                }

                AppState.SoftMeter.MeterOff();
            }
            finally
            {
                IsMeterOffBusy = false;
            }
            
        }

        public ICommand CancelFareCommand => new MvxCommand(() =>
        {
            MessageResponse[] buttons = {
                                            new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { IsFareCancellationInitiated = false; }),
                                            new MessageResponse(AppState.Language.Confirm, Color_Confirm, () => { IsFareCancellationInitiated = false;
                                                // CanCancelFare is checked again on confirm because
                                                // the distance may have passed the limit while the
                                                // dialog was open.
                                                if (CanCancelFare)
                                                {
                                                    AppState.AppAnalytics.Report(AppAnalyticsEvent.MeterCancelFare, CancelFareText);
                                                    AppState.SoftMeter.MeterOff(true);
                                                }
                                        }),
                                        };

            // Same guard pattern as EnableBillingMeterCommand, using the job's cancellation flag.
            if (!IsFareCancellationInitiated)
            {
                IsFareCancellationInitiated = true;
                AppState.Messages.DisplayImmediateNotification(AppState.Language.Are_you_sure_you_want_to_cancel_current_fare, "", buttons, 30, () => { IsFareCancellationInitiated = false; });

                if (!AppState.PageNav.IsAppInForeground)
                {
                    AppState.PageNav.TryBringAppToForeground(null);
                }
            }
        });

        public ICommand AddExtraCommand => new MvxCommand(() =>
        {
            // Passes 1 to AddExtras; RemoveExtraCommand passes -1 to the same method.
            AppState.SoftMeter.AddExtras(1);
        });

        public ICommand RemoveExtraCommand => new MvxCommand(() =>
        {
            AppState.SoftMeter.AddExtras(-1);
        });

        public ICommand ToggleFareDialogCommand => new MvxCommand(() =>
        {
            // The fare dialog cannot be opened or closed while the extras dialog is open.
            if(IsExtrasDialogVisible)
            {
                return;
            }

            // Opens only when tariffs or set fares are on offer; every other case closes the
            // dialog and hides the keypad, even if it was already closed.
            if(!IsFareDialogVisible && (IsTariffAvailable || IsSetFareAvailable))
            {
                IsFareDialogVisible = true;
                // The timer is restarted rather than started, so reopening gives a fresh
                // countdown; choosing a tariff stops it, and choosing a set fare leaves it
                // running.
                _AutoCloseFareDialogTimer.Restart();
            }
            else
            {
                IsFareDialogVisible = false;
                IsFreeFormatExtrasKeyboardVisible = false;
            }
        });

        public ICommand ToggleFreeFormatExtrasKeyboardCommand => new MvxCommand(() =>
        {
            IsFreeFormatExtrasKeyboardVisible = !IsFreeFormatExtrasKeyboardVisible;
        });

        public ICommand ToggleExtrasDialogCommand => new MvxCommand(() =>
        {
            // Opening copies the confirmed state into the selection so the dialog starts from what
            // is applied; closing turns the selection into confirmed extras.
            IsExtrasDialogVisible = !IsExtrasDialogVisible;

            if(IsExtrasDialogVisible)
            {
                foreach(var extra in SpecialExtras)
                {
                    extra.IsSelected = extra.IsConfirmed;
                }
            }
            else
            {
                // Hiding the keypad first runs the manual extras notification in the property
                // setter.
                IsFreeFormatExtrasKeyboardVisible = false;

                // The old total is taken before confirming so a notification can compare old and
                // new.
                decimal oldExtrasCents = AppState.SoftMeter.SpecialExtras;
                bool extrasChanged = false;

                foreach (var extra in SpecialExtras)
                {
                    if(extra.IsConfirmed != extra.IsSelected)
                    {
                        extra.IsConfirmed = extra.IsSelected;
                        extrasChanged = true;
                    }
                }

                // The display is only refreshed, and a notification only considered, when at least
                // one extra flipped.
                if (extrasChanged)
                {
                    AppState.SoftMeter.RefreshMeterDisplay();

                    if (AppState.ConfigModules.VehicleSettings.MeterSettings.SendMeterExtrasChangedNotifications 
                        && oldExtrasCents != AppState.SoftMeter.SpecialExtras 
                        && AppState.Jobs.TryGetCurrentJob(out var job)
                        && job.MeterStartMethod == MeterStartType.InApp
                        && job.IsMeterRunning)
                    {
                        // Send failures are logged so the dialog still closes and the analytics
                        // report below still runs.
                        try
                        {
                            AppState.CommsUdp.SendMeterExtrasChangedNotification(
                                job.JobIndex,
                                job.JobNumber,
                                "Special Extras",
                                (int)oldExtrasCents,
                                (int)AppState.SoftMeter.SpecialExtras,
                                job.ExtrasCents);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogException(EventName, $"Error on toggle extras dialog command", ex);
                        }
                    }
                }

                // Reported once per close with the final manual amount, however many keypad edits
                // were made.
                if(IsLocalManualExtrasPriceCentsChanged)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.ManualExtra, LocalManualExtrasPriceCents);
                }
            }
            // Runs on open as well as close, so only edits made while the dialog is open get
            // reported.
            IsLocalManualExtrasPriceCentsChanged = false;
        });

        public ICommand SetFareClickCommand => new MvxCommand<MeterSetFare>((setFare) =>
        {
            // The dialog is closed whether or not a set fare was picked.
            IsFareDialogVisible = false;

            if(setFare != null)
            {
                AppState.SoftMeter.SetSetFare(setFare.ID);
            }
        });

        public ICommand TariffClickCommand => new MvxCommand<SoftMeterTariff>((tariff) =>
        {
            _AutoCloseFareDialogTimer.Stop();
            IsFareDialogVisible = false;

            // Picking the current tariff again does nothing; a new one is applied as manually
            // selected and every binding is refreshed.
            if (tariff != null && tariff.TariffId != AppState.SoftMeter.TariffId)
            {
                AppState.SoftMeter.SetTariff(tariff.TariffId, wasManuallySelected: true);
                RaiseAllPropertiesChanged();
            }
        });

        public ICommand SpecialExtraClickCommand => new MvxCommand<MeterSpecialExtra>((specialExtra) =>
        {
            // Collects each extra switched off as "Label(Id)," for the analytics report, e.g. one
            // cleared extra labelled Airport with Id 4 gives "Airport(4),".
            string mutuallyExclusiveExtras = "";
            if (specialExtra != null)
            {
                // Only the selection changes here; the confirmed state is applied when the extras
                // dialog closes.
                specialExtra.IsSelected = !specialExtra.IsSelected;

                if (specialExtra.IsSelected)
                {
                    // Mutually exclusive extras are only cleared when an extra is being selected,
                    // not when one is deselected.
                    var extrasToToggleOff = AppState.ConfigModules.MeterExtrasModule.GetMutuallyExclusiveExtras(specialExtra.Id);

                    if (extrasToToggleOff != null && extrasToToggleOff.Any())
                    {
                        var availableSpecialExtras = SpecialExtras;

                        foreach (var extra in availableSpecialExtras)
                        {
                            if (extrasToToggleOff.Contains(extra.Id) && extra.IsSelected)
                            {
                                mutuallyExclusiveExtras += $"{extra.Label}({extra.Id}),";
                                extra.IsSelected = false;
                            }
                        }
                    }
                }

                AppState.AppAnalytics.Report(AppAnalyticsEvent.SpecialExtra, specialExtra, mutuallyExclusiveExtras);
            }

            // Runs even when no extra was passed.
            AppState.SoftMeter.RefreshMeterDisplay();
        });

        #endregion

        #region Constructor

        public SoftMeterViewModel() : base()
        {
            // The callback hides the fare dialog once the five-second span given here runs out.
            _AutoCloseFareDialogTimer = new PCLTimer(null, () => { IsFareDialogVisible = false; }, TimeSpan.FromSeconds(5));

            UpdateTime();

            // A digit key appends to the amount: 120 then 5 gives 1205. Appending only happens
            // below 100_000, so the largest reachable value is 999_999. The back key divides by
            // 10, so 1205 becomes 120, and the clear key sets 0.
            KeypadItems = KeypadObject.CreateIntegerKeypadArray(
                (value) =>
                {
                    if(LocalManualExtrasPriceCents < 100_000)
                    {
                        LocalManualExtrasPriceCents = (LocalManualExtrasPriceCents * 10) + value;
                    }
                },
                () => { LocalManualExtrasPriceCents /= 10; },
                () => { LocalManualExtrasPriceCents = 0; });
        }

        #endregion

        public override void Start()
        {
            base.Start();
        }

        public override Task Initialize()
        {
            return base.Initialize();
        }

        public override void ViewCreated()
        {
            // On enterprise phone builds Prepare runs from here; calling Prepare again on the same
            // instance would add each event handler a second time.
            if (GlobalState.IsEnterpriseApp && GlobalState.IsPhone)
            {
                Prepare();
            }

            base.ViewCreated();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
        }

        public override void Prepare()
        {
            base.Prepare();
            // Drops any manual extras snapshot left from an earlier use.
            _TempManualExtrasPrice_Cents = -1;

            AppState.Location.LocationChanged += Location_LocationChanged;
            AppState.Jobs.TollsChanged += JobState_TollsChanged;
            AppState.SoftMeter.DisplayedFareUpdated += SoftMeter_DisplayedFareUpdated;
            AppState.SoftMeter.SoftMeterStateChanged += SoftMeter_SoftMeterStateChanged;
            AppState.SoftMeter.SoftMeterWaitingTimeStateChanged += SoftMeter_SoftMeterWaitingTimeStateChanged;
            AppState.SoftMeter.SoftMeterBillingStateChanged += SoftMeter_SoftMeterBillingStateChanged;

            // Fills FareText at once rather than waiting for the first meter event.
            UpdateFareText();
        }

        /// <summary>
        /// Removes exactly the six handlers Prepare added, and clears the snapshot, before the base
        /// teardown.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            AppState.Location.LocationChanged -= Location_LocationChanged;
            AppState.SoftMeter.DisplayedFareUpdated -= SoftMeter_DisplayedFareUpdated;
            AppState.SoftMeter.SoftMeterStateChanged -= SoftMeter_SoftMeterStateChanged;
            AppState.SoftMeter.SoftMeterWaitingTimeStateChanged -= SoftMeter_SoftMeterWaitingTimeStateChanged;
            AppState.SoftMeter.SoftMeterBillingStateChanged -= SoftMeter_SoftMeterBillingStateChanged;
            AppState.Jobs.TollsChanged -= JobState_TollsChanged;
            _TempManualExtrasPrice_Cents = -1;

            base.ViewDestroy(viewFinishing);
        }

        #region BaseNavState Event Handlers
        protected override void JobState_CurrentJobChanged(object sender, JobChangeData jobChangeData)
        {
            // The tariff cache is dropped only for a running meter and only for these change
            // reasons, so the next Tariffs read reflects the job's tariffs.
            if(jobChangeData.Job != null && jobChangeData.Job.IsMeterRunning)
            {
                if (jobChangeData.ChangeReason == JobChangeReason.MeterOn ||
                    jobChangeData.ChangeReason == JobChangeReason.StreetHailAck ||
                    jobChangeData.ChangeReason == JobChangeReason.JobUpdate ||
                    jobChangeData.ChangeReason == JobChangeReason.JobModified ||
                    jobChangeData.ChangeReason == JobChangeReason.SetDriver)
                {
                    _Tariffs = null;
                }
            }

            base.JobState_CurrentJobChanged(sender, jobChangeData);
            // Runs after the base handler, so FareText is rebuilt from the job as updated by it.
            UpdateFareText();
        }

        private void SoftMeter_DisplayedFareUpdated(object sender, decimal fareCents)
        {
            UpdateFareText();
            RaiseAllPropertiesChanged();
        }

        private void SoftMeter_SoftMeterStateChanged(object sender, decimal _)
        {
            UpdateFareText();
            RaiseAllPropertiesChanged();
        }

        private void SoftMeter_SoftMeterWaitingTimeStateChanged(object sender, bool isWaitingTimeOn)
        {
            // The network notification needs a current job, but the spoken message plays either
            // way.
            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                AppState.CommsUdp.SendMeterWaitingTimeNotification(job.JobIndex, job.JobNumber, isWaitingTimeOn);
            }

            AppState.Devices.SpeakText(isWaitingTimeOn ? AppState.Language.Waiting_Time_Started : AppState.Language.Waiting_Time_Stopped);
        }

        private void SoftMeter_SoftMeterBillingStateChanged(object sender, bool isBillingOff)
        {
            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                AppState.CommsUdp.SendSoftMeterBillingStateChangeNotification(job.JobIndex, job.JobNumber, isBillingOff);
            }

            UpdateFareText();
            RaiseAllPropertiesChanged();
        }

        private void Location_LocationChanged(object sender, LocationData locationData)
        {
            // SpeedText is only reformatted when the GPS speed actually changes.
            if (_LastSpeed != locationData.GpsLocation.Speed_mps)
            {
                _LastSpeed = locationData.GpsLocation.Speed_mps;

                SpeedText = FriendlyFormatter.SharedInstance.Format("speed", locationData.GpsLocation.Speed_mps);
            }
        }

        protected override void NavigationSingleton_AppVisibilityChanged(object sender, bool isAppInForeground)
        {
            // Background state drives both the back-to-app buttons and the hide button, then every
            // binding is refreshed.
            IsAppInBackground = !isAppInForeground;
            IsHideMeterButtonVisible = isAppInForeground;
            RaiseAllPropertiesChanged();
        }

        private void JobState_TollsChanged(object sender, TollUpdateData tollUpdate)
        {
            //need to update the fare amount here when a toll is added
            if (!AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToFixedPriceFares && AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToRunningFare)
            {
                UpdateFareText();
                RaiseAllPropertiesChanged();
            }
        }
        #endregion

        /// <summary>
        /// Fixed-price jobs show TotalFixedPriceCents alone. Otherwise the fare starts from flag
        /// fall and fare, adds the toll when configured, then special extras and levies; e.g. 1250
        /// plus a 3.50 toll (350) plus 200 extras and 50 levies gives 1850 cents, shown as
        /// currency.
        /// </summary>
        protected virtual void UpdateFareText()
        {
            decimal totalFareCents = AppState.SoftMeter.FlagFallAndFare;

            if(AppState.Jobs.TryGetCurrentJob(out var job) && job.IsFixedPrice)
            {
                totalFareCents = AppState.SoftMeter.TotalFixedPriceCents;
            }
            else
            {
                if (AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToRunningFare && job != null && job.Toll > 0)
                    totalFareCents += Money.DecimalToCents(job.Toll, AppState.CurrentCulture);

                 totalFareCents += AppState.SoftMeter.SpecialExtrasInFare + AppState.SoftMeter.LeviesInFare;
            }

            FareText = Money.CentsToCurrencyString(totalFareCents, AppState.CurrentCulture, true);
        }

        protected override void ManualTollSelectionViewClosed()
        {
            // Toll selection has closed, so meter off is attempted again before the toll selection
            // flag is cleared.
            MeterOffCommand.Execute(null);
            AppState.SoftMeter.IsTollSelectionVisible = false;
        }
    }
}
