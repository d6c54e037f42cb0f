/*
 * Shows one job, found by index or by job number, with its distance, tips and fees, tolls, payment
 * summary and receipts. Prepare finds the job and stores it in static fields, so every instance
 * reads the job picked by the latest Prepare; ViewCreated then closes the page if no job was
 * found. When the page is opened from finalizing a job, it may start a proof-of-delivery photo. In
 * that case its buttons offer next trip, going on duty or home instead of back, and closing runs
 * the vehicle's meter-off plot action for the job. Commands show and hide the receipt and toll
 * dialogs by setting visibility flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.Devices;
namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Navigation argument naming a job by index, by number or both, plus whether the page was
    /// opened from finalizing the job.
    /// </summary>
    public struct JobParameter
    {
        public int JobIndex { get; set; }

        public ulong JobNumber { get; set; }

        public bool IsFromFinalize { get; set; }

        /// <summary>
        /// True only when both identifiers are zero; IsFromFinalize does not affect it.
        /// </summary>
        public readonly bool IsEmpty => JobIndex == 0 && JobNumber == 0;

        public JobParameter(int jobIndex, ulong jobNumber, bool isFromFinalize)
        {
            JobIndex = jobIndex;
            JobNumber = jobNumber;
            IsFromFinalize = isFromFinalize;
        }

        public override string ToString()
        {
            return $"JobIndex: {JobIndex}, JobNumber: {JobNumber}, IsFromFinalize: {IsFromFinalize}";
        }
    }

    public class PastJobViewModel : BasePageViewModel<JobParameter>
    {
        protected readonly PrintBytesHelper _SummaryPrinter = new PrintBytesHelper(maxWidth: 20);
        /// <summary>
        /// Static, so a new instance starts with the job from the previous Prepare until its own
        /// Prepare runs.
        /// </summary>
        private static JobData _SelectedJobData = new JobData();
        public JobData SelectedJobData => _SelectedJobData;

        private static bool _IsRequestedJobFound;
        private static bool _IsRequestedJobFromFinalize;

        /// <summary>
        /// The payment the print commands use; until ShowReceiptDialogCommand sets it, this is a
        /// zero-amount cash payment.
        /// </summary>
        private PaymentDetails _VisisblePaymentDetails = new CashPaymentDetails(0, 0, null);

        #region texts
        public string AskedText => AppState.Language.Asked;
        public string DistText => AppState.Language.Dist;
        public string NextTripText => AppState.Language.Next_Trip;
        public string LogOffText => AppState.Language.Log_Off;
        public string RequestedText => AppState.Language.Requested;
        public string DriverReceiptText => AppState.Language.Driver_Receipt;
        public string CustomerReceiptText => AppState.Language.Customer_Receipt;
        #endregion

        #region visibilities
        private bool _IsReceiptDialogVisisble;
        public bool IsReceiptDialogVisisble
        {
            get => _IsReceiptDialogVisisble;
            set
            {
                _IsReceiptDialogVisisble = value;
                RaisePropertyChanged(() => IsReceiptDialogVisisble);
            }
        }

        private bool _IsTollsDialogVisisble;
        public bool IsTollsDialogVisible
        {
            get => _IsTollsDialogVisisble;
            set
            {
                _IsTollsDialogVisisble = value;
                RaisePropertyChanged(() => IsTollsDialogVisible);
            }
        }

        public bool IsStreetHail => SelectedJobData == null ? false : SelectedJobData.IsStreetHail;
        public bool IsBooking => !IsStreetHail;

        /// <summary>
        /// Back is for browsing past jobs; in the from-finalize case it is replaced by next trip,
        /// go on duty or home.
        /// </summary>
        public bool IsBackButtonVisible => !_IsRequestedJobFromFinalize;
        public bool IsNextTripButtonVisible => _IsRequestedJobFromFinalize && AppState.Jobs.IsOnJob;
        /// <summary>
        /// Going on duty needs all of these: the page came from finalizing, there is no active job,
        /// dispatch work is permitted, GPS is valid or the lost-area override is set, and the
        /// meter-off action is not None.
        /// </summary>
        public bool IsGoOnDutyButtonVisible => _IsRequestedJobFromFinalize && !AppState.Jobs.IsOnJob
            && AppState.Vehicle.IsDispatchWorkPermitted
            && (AppState.Location.IsGpsValid || AppState.Vehicle.IsGpsLostAreaOverride)
            && AppState.ConfigModules.VehicleSettings.PlotSettings.MeterOffAction != TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules.VehiclePlotSettings.MeterOffActionType.None;
        /// <summary>
        /// Home is the fallback when none of the other three buttons shows. Example: the page came
        /// from finalizing, there is no active job, and GPS is invalid with no override.
        /// </summary>
        public bool IsHomeButtonVisible => !IsBackButtonVisible && !IsNextTripButtonVisible && !IsGoOnDutyButtonVisible;
        #endregion

        #region Texts
        public string SplitsText => SelectedJobData == null ? "" : SelectedJobData.SplitPaymentText;

        /// <summary>
        /// Builds one line per extra, using the language strings. Example: tips and card fees both
        /// above zero give " + Tips", a newline, then " + Fees"; with neither, the result is an
        /// empty string.
        /// </summary>
        public string TipAndFeeLabelText
        {
            get
            {
                StringBuilder str = new StringBuilder();
                if (SelectedJobData != null)
                {
                    if (SelectedJobData.TipTotal > 0)
                    {
                        str.Append($" + {AppState.Language.Tips}");
                    }
                    if (SelectedJobData.CardFeeTotal > 0)
                    {
                        if (str.Length > 0)
                        {
                            str.Append(Environment.NewLine);
                        }

                        str.Append($" + {AppState.Language.Fees}");
                    }
                }
                return str.ToString();
            }
        }

        public bool IsPaymentSummaryVisible => SelectedJobData != null && SelectedJobData.HasPOCTemplate;

        public string PaymentSummaryText
            => SelectedJobData == null
            ? ""
            : _SummaryPrinter.PreviewReceipt(SelectedJobData);

        public string JobDistance => FriendlyFormatter.SharedInstance.Format("distance", SelectedJobData != null ? SelectedJobData.JobDistanceMeters : 0.0, null);
        public string RequestedTimeText => SelectedJobData == null || !SelectedJobData.FirstPickupLocation.HasRequestedArrivalTime ? "" : SelectedJobData.FirstPickupLocation.RequestedArrivalTimeText;
        #endregion

        #region Tolls
        public List<TollEvent> Tolls => SelectedJobData.TollEvents;

        public string TollButtonText => AppState.Language.Tolls;

        public string TollsHeaderText => AppState.Language.Tolls;

        public string TollGantryNameText => AppState.Language.Gantry_Name;

        public string TollChargeText => AppState.Language.Toll_Charge;

        public string TotalText => AppState.Language.Total;

        /// <summary>
        /// TollCents is a cent count, so it goes through the cents-based currency formatter.
        /// </summary>
        public string TotalTollText => SelectedJobData == null ? "" : Money.CentsToCurrencyString(SelectedJobData.TollCents, AppState.CurrentCulture, false);

        public bool AddTollsToRunningFare => AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToRunningFare;
        #endregion

        public PastJobViewModel() { }

        /// <summary>
        /// Each preparation starts with the tolls dialog hidden.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();
            IsTollsDialogVisible = false;
        }

        /// <summary>
        /// Looks the job up by index first, then by number, both times including abandoned jobs.
        /// Example: a parameter with index 0 and a known number still finds the job through the
        /// second lookup.
        /// </summary>
        public override void Prepare(JobParameter jobParameter)
        {
            if (AppState.Jobs.TryGetJob(jobParameter.JobIndex, includeAbandonedJobs: true, out JobData result)
                || AppState.Jobs.TryGetJob(jobParameter.JobNumber, includeAbandonedJobs: true, out result))
            {
                _SelectedJobData = result;
                _IsRequestedJobFound = true;
                _IsRequestedJobFromFinalize = jobParameter.IsFromFinalize;

                #region Take Photo
                // The photo is started without waiting, so Prepare returns while the camera is
                // open.
                if (_IsRequestedJobFromFinalize && SelectedJobData.IsProofOfDeliveryPhotoRequired && string.IsNullOrWhiteSpace(SelectedJobData.ProofOfDeliveryPhotoPath))
                {
                    _ = TakePhotoAsync();
                }
                #endregion
            }
            else
            {
                // Both flags are cleared so the buttons do not act on an earlier finalize state;
                // ViewCreated uses the first flag to close the page.
                _IsRequestedJobFound = false;
                _IsRequestedJobFromFinalize = false;
                Logger.LogWarning(EventName, $"Did not find job #{jobParameter.JobNumber}", new Dictionary<string, object> { { "Data", jobParameter } });
            }
        }

        /// <summary>
        /// The page is dismissed once its view exists; the close is started but not awaited.
        /// </summary>
        public override void ViewCreated()
        {
            base.ViewCreated();

            if (!_IsRequestedJobFound)
            {
                _ = AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        #region Swipe events
        /// <summary>
        /// A swipe closes the page only while the plot button shows the Go On Duty text, and it
        /// runs the same steps as CloseCommand.
        /// </summary>
        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            if (PlotButtonText == AppState.Language.Go_On_Duty)
            {
                CloseCommand.Execute(null);
            }
        }
        #endregion

        #region Camera
        private async Task TakePhotoAsync()
        {
            // The job is captured before the await, so the returned path is stored on the job that
            // asked for the photo even if a later Prepare replaces the shared selection in the
            // meantime.
            var currentReceipt = SelectedJobData;
            string result = await AppState.Devices.TakePhotoAsync();
            currentReceipt.ProofOfDeliveryPhotoPath = result;
        }
        #endregion

        #region Commands
        /// <summary>
        /// With digital receipting on, this opens the receipt page for the payment, identified by
        /// job index, job number and payment id. Otherwise, and only when a printer is connected,
        /// it remembers the payment for the print commands and shows the print dialog. With
        /// neither, nothing happens.
        /// </summary>
        public ICommand ShowReceiptDialogCommand => new MvxAsyncCommand<PaymentDetails>(async (PaymentDetails paymentDetails) =>
        {
            if (AppState.CityFleetSettings.IsDigitalReceiptingEnabled)
            {
                await AppState.PageNav.NavigateAsync<ReceiptViewModel, PaymentDetailsParameter>(new PaymentDetailsParameter(_SelectedJobData.JobIndex, _SelectedJobData.JobNumber, paymentDetails.Id), clearBackStack: false);
            }
            else if (AppState.Devices.IsPrinterConnected)
            {
                _VisisblePaymentDetails = paymentDetails;
                IsReceiptDialogVisisble = true;
            }
        });

        public ICommand HideReceiptDialogCommand => new MvxCommand(() => IsReceiptDialogVisisble = false);

        public ICommand PrintDriverReceiptCommand => new MvxCommand(() =>
        {
            if (SelectedJobData != null)
            {
                AppState.Devices.PrintReceipt(SelectedJobData, _VisisblePaymentDetails, isDriver: true);
            }
        });

        public ICommand PrintCustomerReceiptCommand => new MvxCommand(() =>
        {
            if (SelectedJobData != null)
            {
                AppState.Devices.PrintReceipt(SelectedJobData, _VisisblePaymentDetails, isDriver: false);
            }
        });

        /// <summary>
        /// The tolls dialog opens only when tolling is enabled, the line's label matches the
        /// localized Tolls text, and the job has at least one toll event.
        /// </summary>
        public ICommand ShowPriceBreakdownLineItemDetailsCommand => new MvxCommand<ChargeItem>((ChargeItem chargeItem) =>
        {
            //Display Toll Gantary info
            if (AppState.Jobs.IsTollingEnabled && chargeItem.Label.CompareTo(AppState.Language.Tolls) == 0
                && SelectedJobData != null && SelectedJobData.TollEvents.Count > 0)
            {
                IsTollsDialogVisible = true;
            }
        });

        public ICommand HideTollsDialogCommand => new MvxCommand(() => IsTollsDialogVisible = false);

        public ICommand CloseCommand => new MvxCommand(() =>
        {
            // The close is not awaited, so the meter-off action may run while the page is still
            // closing.
            _ = AppState.PageNav.CloseCurrentViewAsync(GetType());
            if (_IsRequestedJobFromFinalize)
            {
                AppState.Vehicle.MeterOffPlotAction(SelectedJobData);
            }
        });

        public ICommand LogoffCommand => new MvxCommand(() =>
        {
            // Closing this page is passed as the follow-up action to the log-off options.
            ShowLogoffOptions(() => CloseCommand.Execute(null));
        });
        #endregion
    }
}
