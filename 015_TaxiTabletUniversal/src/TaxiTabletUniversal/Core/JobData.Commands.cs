/*
 * Extends the job entity with helpers that copy booking discount and promotion amounts into the
 * price-on-completion template, rebuild the location event message list from a configured list,
 * work out the amount still owed (including shared multi-hire rides), and stamp a transaction
 * number on payment details. It also exposes MvvmCross commands that hand this job to
 * AppState.Jobs for promotion or selection. A shift history header sits alongside it. The header
 * formats trip counts and shift totals and builds on-screen shift reports with an optional print
 * button. A serializable record holds the execution state of a single job location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;
using TaxiTabletUniversal.Core.Entities;
using System.Text.Json.Nodes;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Commands;
using System.Windows.Input;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Providers;
using TaxiTabletUniversal.Shared;
using VehicleLocationReporting.Messages;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Job state entity.
    /// Contains current data relating to a job and all its status.
    /// </summary>
    public partial class JobData
    {
        /// <summary>
        /// Sets the discount in the PriceOnCompletion field.
        /// Does not save the job, the dispatch must be called.
        /// The caller must Also call handlePricesUpdated, this is not done by this method.
        /// </summary>
        public void SetDiscountOnPOC()
        {
            // The template check guards all three lookups. Each field is set only when the
            // template has a field with that special ID of the expected field type, so a missing
            // or differently typed field is skipped silently.
            if (!POCTemplate.IsEmpty)
            {
                if (POCTemplate.GetFieldBySpecialID("DiscountPercentage") is NumberField discountPercentage)
                {
                    discountPercentage.Value = this.JobPacket.BookingPromotion.Discount.Percentage;
                }

                if (POCTemplate.GetFieldBySpecialID("DiscountValue") is CurrencyField discountValue)
                {
                    // Value_cents is converted from cents to a decimal currency amount using the
                    // current culture before it is assigned to the currency field.
                    discountValue.Value = Money.DecimalFromCents(this.JobPacket.BookingPromotion.Discount.Value_cents, AppState.CurrentCulture);
                }

                if (POCTemplate.GetFieldBySpecialID("DiscountMaximum") is CurrencyField discountMaximum)
                {
                    discountMaximum.Value = Money.DecimalFromCents(this.JobPacket.BookingPromotion.Discount.Maximum_cents, AppState.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// Sets the promotion in the PriceOnCompletion field.
        /// Does not save the job, the dispatch must be called.
        /// The caller must Also call handlePricesUpdated, this is not done by this method.
        /// </summary>
        public void SetPromotionOnPOC()
        {
            if (!POCTemplate.IsEmpty)
            {
                if (POCTemplate.GetFieldBySpecialID("PromotionPercentage") is NumberField promotionPercentage)
                {
                    promotionPercentage.Value = this.JobPacket.BookingPromotion.Promotion.Percentage;
                }

                if (POCTemplate.GetFieldBySpecialID("PromotionValue") is CurrencyField promotionValue)
                {
                    // Unlike the discount path, the promotion cent values are cast to decimal
                    // before conversion.
                    promotionValue.Value = Money.DecimalFromCents((decimal)this.JobPacket.BookingPromotion.Promotion.Value_cents, AppState.CurrentCulture);
                }

                if (POCTemplate.GetFieldBySpecialID("PromotionMaximum") is CurrencyField promotionMaximum)
                {
                    promotionMaximum.Value = Money.DecimalFromCents((decimal)this.JobPacket.BookingPromotion.Promotion.Maximum_cents, AppState.CurrentCulture);
                }
            }
        }
		
		/// <summary>
		/// Create LocationEvent items by Seed list id and read from value from List Manager.
		/// </summary>
		/// <param name="locationEventsMessageListID">List seed id to read from List manager.</param>
		private void PopulateLocationEventMessages(byte locationEventsMessageListID)
        {            
            // The list is looked up in the list manager by its byte ID.
            var ListListHeader = AppState.ConfigModules.ListManager.FindList(locationEventsMessageListID);
            // The existing messages are cleared only when the list is found and has at least one
            // item; otherwise the previous messages stay as they were.
            if ((ListListHeader != null) && (ListListHeader.Items != null) && (ListListHeader.Items.Any()))
            {
                LocationEventMessages.Clear();
                LocationEventMessages.AddRange(ListListHeader.Items.Select(x =>
                {
                    // Each message is built from a Clone() of the list item and refers back to
                    // this job.
                    return new LocationEventMessage(this, x.Clone());
                }));
            }
        }
		
		/// <summary>
		/// Returns what remains to be paid, excluding tips and card fees. For a single hire it is
		/// simply TotalExTipExCardFee minus AmountPaidExTipExCardFee, with no floor. For
		/// multi-hire, the paying ride share's RemainderDue takes precedence in the cases traced
		/// below.
		/// </summary>
		private decimal GetTotalRemainderDue()
        {
            decimal remainder = TotalExTipExCardFee - AmountPaidExTipExCardFee;
            if (!IsMultiHire)
                return remainder;

            // When PayingRideShareId does not match an onboard ride share, the share remainder is
            // taken as 0.
            var remainderDue = OnboardRideShares.TryGetValue(PayingRideShareId, out RideShare reference)
                                ? reference.RemainderDue
                                : 0.00M;
            // While the meter is running, a chosen paying ride share returns its own remainder
            // floored at zero, e.g. -1.50 becomes 0. With no paying share selected, the whole job
            // remainder is returned.
            if (!IsMeterFinished)
            {
                if (!string.IsNullOrEmpty(PayingRideShareId))
                {
                    return remainderDue <= 0.00M
                        ? decimal.Zero
                        : remainderDue;
                }

                return remainder;
            }

            // After the meter finishes with no drops counted, the job-level remainder is returned
            // unfloored.
            if (MultiHireDropCount == 0)
                return remainder;

            // Otherwise a positive share remainder wins. If it is zero or negative, the job
            // remainder is used, floored at zero. Example: share 0, total 40.00, paid 30.00 gives
            // 10.00; share 0, paid 45.00 gives 0.
            return remainderDue <= 0.00M
                ? remainder <= 0.00M
                    ? decimal.Zero
                    : remainder
                : remainderDue;
        }

        /// <summary>
        /// An existing transaction number is left untouched. Only a null or empty one gets a number
        /// from PaymentCounterProvider, so calling this twice does not request a second number.
        /// </summary>
        private void TryUpdatePaymentTransactionNumber(PaymentDetails paymentDetails)
        {
            if (paymentDetails != null && string.IsNullOrEmpty(paymentDetails.PaymentTransactionNumber))
            {
                paymentDetails.PaymentTransactionNumber = PaymentCounterProvider.GetTransactionNumber();
            }
        }

        /// <summary>
        /// Each get returns a new command that, when executed, promotes this job to current by its
        /// JobIndex.
        /// </summary>
        public ICommand PromoteJobToCurrentCommand
        {
            get
            {
                return new MvxCommand(() => { AppState.Jobs.PromoteOnboardJobToCurrentJob(this.JobIndex); });
            }
        }

        public ICommand SetSelectedActiveJobCommand
        {
            get
            {
                // Passes the whole job object rather than its index.
                return new MvxCommand(() => { AppState.Jobs.SetQueryActiveJobCommand(this); });
            }
        }
    }

    /// <summary>
    /// Header row for a group of job history entries: a title, a trip count, and optional shift
    /// data from which the totals text and the report commands are derived.
    /// </summary>
    public class JobHistoryHeader
    {
        public JobHistoryHeader() 
        {
            // The parameterless constructor leaves ShiftData null, so every shift-related property
            // reports no data.
            Title = "";
        }

        public JobHistoryHeader(string title, int jobCount, ShiftDataExtended shiftData)
        {
            Title = title;
            JobCount = jobCount;
            ShiftData = shiftData;
        }

        public string Title { get; set; }

        public int JobCount { get; set; }

        public ShiftDataExtended ShiftData { get; set; }

        public string JobCountText
        {
            get
            {
                return $"{AppState.Language.Trips}: {JobCount}";
            }
        }

        public string ShiftTotalsText
        {
            get
            {
                // If ShiftData is null, the null-propagated sum is null and the total falls back
                // to 0. Example: price 120.00 plus tips 8.50 gives 128.50. A zero or negative
                // total yields an empty string.
                decimal total = (ShiftData?.ShiftTrips_price + ShiftData?.ShiftTrips_tips) ?? 0;

                return total > 0 ? $"Shift Totals: {total.DecimalToCurrencyString(AppState.CurrentCulture)}" : String.Empty;
            }
        }

        public string ShiftDetailsText
        {
            get
            {
                return AppState.Language.Shift_Details;
            }
        }

        public bool HasShiftData
        {
            get
            {
                // True when either meter shift data or a soft-meter shift total is available.
                return IsShiftDetailButtonVisible || IsIvtShiftTotalAvailable;
            }
        }

        public bool IsShiftDetailButtonVisible
        {
            get
            {
                return ShiftData != null && ShiftData.HasMeterData;
            }
        }

        public bool IsIvtShiftTotalAvailable
        {
            get
            {
                // Requires the fleet setting plus a non-empty ShiftTotalsText, which means a
                // positive price-plus-tips total.
                return AppState.CityFleetSettings.AddSoftMeterTripToShiftHistory && ShiftData != null && !string.IsNullOrEmpty(ShiftTotalsText);
            }
        }

        public ICommand ShiftDetailsCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(() =>
                {
                    // Executing the command with no shift data does nothing.
                    if (ShiftData != null)
                    {
                        var caption = ShiftData.ShiftNumber.ToString() + "    " + ShiftData.DateRange_localTime;
                        // Each row has four columns: label, meter price text, shift value, and a
                        // lifetime or end value. An empty string or a dash fills any column that
                        // has no value.
                        var lines = new[]
                                    {
                                        new[] { AppState.Language.Start + "/" + AppState.Language.Stop + " (km)", "", ShiftData.StartDistance_km.ToString(), ShiftData.EndDistance_km.ToString() },
                                        new[] { AppState.Language.Booked_Trips, ShiftData.ShiftBookedTrips_meterpriceStr, ShiftData.ShiftBookedTrips_count.ToString(), "—" },
                                        new[] { AppState.Language.Street_Hail, ShiftData.ShiftStreetHails_meterpriceStr, ShiftData.ShiftStreetHails_count.ToString(), "—" },
                                        new[] { AppState.Language.Fixed_Price, ShiftData.ShiftFixedPriceTrips_meterpriceStr, ShiftData.ShiftFixedPriceTrips_count.ToString(), "—" },
                                        new[] { AppState.Language.Units, "", ((int)ShiftData.ShiftFareDifference).ToString(), ((int)ShiftData.EndFare).ToString() },
                                        new[] { AppState.Language.Trips, "", ShiftData.ShiftTrips_count.ToString(), ShiftData.LifetimeTrips_count.ToString() },
                                        new[] { AppState.Language.Total + " (km)", "", ShiftData.ShiftTotalDistance_km.ToString(), ShiftData.LifetimeTotalDistance_km.ToString() },
                                        new[] { AppState.Language.Hired + " (km)", "", ShiftData.ShiftHiredDistance_km.ToString(), ShiftData.LifetimeHiredDistance_km.ToString() },
                                        new[] { AppState.Language.Control + " (km)", "", ShiftData.ShiftControlDistance_km.ToString(), ShiftData.LifetimeControlDistance_km.ToString() },
                                      };

                        // The label column width is the length of the longest label.
                        var maxValueLength = lines.Max(x => x[0].Length);

                        foreach (var arr in lines)
                        {
                            // first item needs to be properly left justified.
                            arr[0] = arr[0].PadRight(maxValueLength);
                            // rest should be justified to look like a table.
                            for (int idx = 1; idx < arr.Length; idx++)
                            {
                                // The remaining cells are padded to 10 characters. A longer value
                                // is not truncated, so it pushes the following columns out of
                                // line.
                                arr[idx] = arr[idx].PadRight(10);
                            }
                        }

                        // Cells are joined with single spaces and rows with newlines. The
                        // alignment only holds when the text is shown in a monospaced font.
                        var padded = lines.Select(x => String.Join(" ", x));

                        var body = String.Join('\n', padded);

                        var text = new List<MessagePacket.MessageResponse>(capacity: 1) { new MessagePacket.MessageResponse(AppState.Language.Close, BaseViewModel.Color_DefaultButton, () => { }) };
                        // Print is offered only when a printer is connected, the end-of-shift
                        // report is enabled or undefined, and the shift is complete. Close is
                        // always present.
                        if (AppState.Devices.IsPrinterConnected && AppState.Vehicle.IsEndOfShiftReportNotDefinedOrEnabled && ShiftData.IsComplete)
                        {
                            text.Add(new MessagePacket.MessageResponse(AppState.Language.Print, BaseViewModel.Color_Confirm, () => AppState.Devices.PrintShiftReport(AppState.Vehicle.EndOfShiftReportType, ShiftData)));
                        }
                        AppState.Messages.DisplayImmediateNotification(caption, body, text);
                    }
                });
            }
        }

        public ICommand IvtShiftDetailsCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if(ShiftData != null)
                    {
                        // Only a complete shift can be printed; an incomplete one is shown as a
                        // preview only.
                        var controlMeterData = ShiftData.IsComplete;
                        // Complete with a printer gives a confirmation question; complete without
                        // a printer gives the unavailable notice; incomplete gives the preview
                        // note whatever the printer state.
                        var title = controlMeterData
                                    ? AppState.Devices.IsPrinterConnected
                                    ? "Are you sure you want to print your shift totals?"
                                    : "PRINTING UNAVAILABLE"
                                    : "Shift Preview only. Log off to print your shift totals";

                        var message = AppState.Devices.IsPrinterConnected
                                    ? string.Empty 
                                    : "Please check connection. If it is connected, try to restart payment terminal and retry printing.\nPlease contact support if issue persists\n\n";

                        // Lines are 35 characters wide on a phone or when the soft meter is
                        // visible, and 50 otherwise.
                        var printContentProvider = new PrintContentProvider(
                                                                    charactersPerLine: Shared.GlobalState.IsPhone 
                                                                    ? 35 
                                                                    : AppState.SoftMeter.IsVisible 
                                                                    ? 35 
                                                                    : 50);

                        try
                        {
                            // The Detailed report type uses the detailed layout with arguments 1
                            // and 1. Any other type uses the meter shift summary element.
                            var shiftReportBytes = AppState.Vehicle.EndOfShiftReportType == LogonEndOfShiftReportType.Detailed
                                        ? printContentProvider.PrepareShiftReport(LogonEndOfShiftReportType.Detailed, ShiftData, 1, 1)
                                        : printContentProvider.PrepareShiftReport(Core.Devices.PrintBytesHelper.ElementType.MeterShiftSummary, ShiftData);

                            var sb = new System.Text.StringBuilder();

                            // Each byte chunk is decoded as UTF-8 and appended as its own line of
                            // the message.
                            shiftReportBytes.ForEach(d => sb.AppendLine(System.Text.Encoding.UTF8.GetString(d)));

                            message += sb.ToString();

                        }
                        catch (Exception ex)
                        {
                            // On failure the error is logged and the dialog still opens. Its body
                            // then holds only the printer warning, if there is one.
                            Logger.LogException("JobHistory", "Error on generating preview or print shift details", ex);
                        }

                        var messageResponses = new List<MessagePacket.MessageResponse>(capacity: 1) { new MessagePacket.MessageResponse(AppState.Language.Close, BaseViewModel.Color_DefaultButton, () => {}) };

                        if (controlMeterData && AppState.Devices.IsPrinterConnected)
                        {
                            messageResponses.Add(new MessagePacket.MessageResponse(AppState.Language.Print, BaseViewModel.Color_Confirm, () => AppState.Devices.PrintShiftReport(AppState.Vehicle.EndOfShiftReportType, ShiftData)));
                        }

                        AppState.Messages.DisplayImmediateNotification(title, message, messageResponses, -1, null, PriorityMessageType.None, true, "", null, true);
                    }
                });
            }
        }
    }

    /// <summary>
    /// Holds the state of the location execution
    /// </summary>
    [DataContract]
    public class JobLocationState
    {
        /// <summary>
        /// DateTime.MinValue means no arrival has been recorded yet; PerformTime uses the same
        /// default.
        /// </summary>
        [DataMember] public DateTime ArriveTime { get; set; } = DateTime.MinValue;
        [DataMember] public LocationStatusTypes LocationStatus { get; set; }
        [DataMember] public bool ChargingSent { get; set; }
        [DataMember] public DateTime PerformTime { get; set; } = DateTime.MinValue;
        [DataMember] public int TotalDirectCustomerCallsAlreadyMade = 0; // Do not make this 'property' as the mobile pass by reference to change its values
        [DataMember] public double ArriveOdometerMeter;

        public JobLocationState()
        {
        }
    }
}
