/*
 * Turns a shift's data into receipt lines for a DALRIVIO printer: an end-of-shift report, plus a
 * lifetime-totals heading and body. Each section is appended line by line through the inherited
 * AppendLine into a list of byte arrays that the caller sends to the printer. The shift report
 * first calls PrintTransactionDetails, which walks the shift's jobs. That call returns both the
 * transaction summary and the per-transaction list, along with lift-fee totals the meter summary
 * needs, so it must run before those sections are written. Itemised extras are grouped by name
 * through AccumulateItemisedItems and UpdateTotals. Every builder catches its own exceptions, logs
 * them and returns whatever lines it had built so far.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ObdaZo.Messages;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using Newtonsoft.Json;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Analytics;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using VehicleLocationReporting.Client;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Providers;

public class PrintContentProvider : PrintBytesHelper
{
    /// <summary>
    /// Source name passed to Logger.LogException by every catch block in this class.
    /// </summary>
    private const string EventName = "PrintContentProvider";
    /// <summary>
    /// Day/month/two-digit-year and 24-hour time. Callers always pair it with the invariant
    /// culture, so the separators do not change with the device locale.
    /// </summary>
    private const string PrintDateTimeFormat = "dd/MM/yy HH:mm";

    /// <summary>
    /// The base class receives charactersPerLine, which sets the line width that padding, repeat
    /// and alignment work against. A null encoding is handed on as is.
    /// </summary>
    public PrintContentProvider(int charactersPerLine, Encoding encoding = null) : base(charactersPerLine, encoding) {}

    /// <summary>
    /// Passes straight through to the base implementation with the same arguments. This keeps the
    /// base report reachable next to the ElementType overload below.
    /// </summary>
    public override List<byte[]> PrepareShiftReport(LogonEndOfShiftReportType? endOfShiftReportType,
        ShiftDataExtended shiftData, int topMargin = 1, int bottomMargin = 1)
    {
        return base.PrepareShiftReport(endOfShiftReportType, shiftData, topMargin, bottomMargin);
    }

    /// <summary>
    /// Routes to the soft-meter report builder with empty text and format and centre alignment. The
    /// resulting lines depend only on shiftData.
    /// </summary>
    public List<byte[]> PrepareShiftReport(ElementType receiptPart, ShiftDataExtended shiftData)
    {
        return PrepareSoftmeterShiftReportLinePrint(shiftData, receiptPart, string.Empty, string.Empty, PrintAlignment.Center);
    }
    /// <summary>
    /// Builds the whole soft-meter end-of-shift receipt in a fixed order: copy marker, header,
    /// shift summary, meter summary, transaction summary, approved transactions, footer. A null
    /// shift yields an empty list. Any exception is logged, and the lines built up to that point
    /// are returned, so a failure can leave a truncated receipt.
    /// </summary>
    protected override List<byte[]> PrepareSoftmeterShiftReportLinePrint(ShiftDataExtended shiftData, ElementType receiptPart, string text, string format, PrintAlignment printAlignment)
    {
        var data = new List<byte[]>();
        try
        {
            // Uses null-conditional access so the analytics event is still sent when shiftData is
            // null, before the null check below returns.
            AppState.AppAnalytics.Report(AppAnalyticsEvent.EndOfShift, AppAnalyticsType.Info, "Prepare EOS for Shift: " + shiftData?.ShiftStartNumber + " ~ " + shiftData?.ShiftEndNumber);
            
            if(shiftData == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.EndOfShift, AppAnalyticsType.Warning, "Invalid shift data (NULL)");
                return data;
            }

            // A shift whose end is anything other than DateTime.MaxValue is treated as already
            // closed. Its receipt is headed COPY here and its footer says REPRINTED.
            if (shiftData.ShiftEnd != DateTime.MaxValue)
            {
                AppendLine("COPY", data, PrintAlignment.Center, PrintStyle.Bold, 0);
            }
            
            // Terminal info may be missing; each ID line below then prints an empty value.
            var paymentTerminalInfo = AppState.Storage.RetrievePaxPaymentTerminalInfo();
            // Must run before the meter summary, because liftAmount feeds SHIFT TOTALS. cardData
            // is the TRANSACTION SUMMARY block and result is the APPROVED TRANSACTIONS list; both
            // are appended further down.
            var (cardData, result, liftAmount, liftCount) = PrintTransactionDetails(shiftData);

            AppendLine("DALVARIX", data, PrintAlignment.Left, PrintStyle.Bold, 0);
            // The fleet name comes from the settings entry keyed by the vehicle's primary fleet
            // sequence number. A null name prints as a blank line.
            AppendLine($"{AppState.ConfigModules.FleetsSettings[AppState.Vehicle.PrimaryFleetSequenceNumber].FleetName ?? ""}", data, PrintAlignment.Left, PrintStyle.None, 0);
            // The pipe divides each line into the part before and after it, for the
            // RightAlignAfterPipe layout; the same pattern runs through the labelled lines in this
            // class.
            AppendLine($"{"TAXI"} {AppState.Vehicle.CarNumber}|{AppState.Vehicle.SystemId} {"AU"}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"MERCHANT ID: "}|{(paymentTerminalInfo?.MerchantId ?? string.Empty)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"TERMINAL ID: "}|{(paymentTerminalInfo?.TerminalId ?? string.Empty)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"CLIENT ID: "}|{(paymentTerminalInfo?.ClientId ?? string.Empty)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"DRIVER ID: "}|{shiftData.DriverNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // An unset or empty tax number prints as NOT SET rather than a blank value.
            var driverABN = string.IsNullOrEmpty(AppState.Vehicle.DriverTaxNumber)
                    ? "NOT SET"
                    : AppState.Vehicle.DriverTaxNumber;
            AppendLine($"{"DRIVER ABN: "}|{driverABN}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine("END OF SHIFT SUMMARY", data, PrintAlignment.Left, PrintStyle.Bold, 0);
            AppendLine($"{AppState.Language.Start.ToUpper()}|{shiftData.ShiftStart_local.ToString(PrintDateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // Clamps the end time to the current UTC time. An open shift, whose end is
            // DateTime.MaxValue, therefore prints the moment of printing. Comparing against UtcNow
            // and then calling ToLocalTime treats ShiftEnd as UTC.
            var endTime = shiftData.ShiftEnd < DateTime.UtcNow ? shiftData.ShiftEnd : DateTime.UtcNow;
            AppendLine($"{AppState.Language.End.ToUpper()}|{endTime.ToLocalTime().ToString(PrintDateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // A null end-of-shift number prints as NOT SET.
            AppendLine($"{"SHIFT #"}|{(shiftData.ShiftEndNumber ?? "NOT SET")}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            
            // A five-part hyphenated ID is split across two lines so it fits the paper width. For
            // example, 1234abcd-5678-9abc-def0-123456789abc prints 1234abcd-5678 after the label
            // and 9abc-def0-123456789abc right-aligned on the next line.
            var shiftIdSplit = shiftData.Id.ToString().Split('-');
            if (shiftIdSplit.Length == 5) 
            {
                AppendLine($"{"SHIFT ID:"}|{shiftIdSplit[0] + "-" + shiftIdSplit[1]}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                AppendLine($"{shiftIdSplit[2] + "-" + shiftIdSplit[3] + "-" + shiftIdSplit[4]}", data, PrintAlignment.Right, PrintStyle.None, 0);
            }
            else
            {
                // Any other ID shape prints the label alone, with the whole ID on the following
                // line.
                AppendLine($"{"SHIFT ID:"}", data, PrintAlignment.Left, PrintStyle.None, 0);
                AppendLine($"{shiftData.Id}", data, PrintAlignment.Right, PrintStyle.None, 0);
            }
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);

            AppendLine("METER SUMMARY", data, PrintAlignment.Left, PrintStyle.Bold, 0);

            // ShiftTrips_price is the gross meter figure. NET AMT removes extras, levies and tolls
            // from it, while SHIFT TOTALS adds tips and lift fees. For example, price 120, extras
            // 5, levies 2 and tolls 8 give NET AMT 105. With tips of 10 and lift fees of 3, SHIFT
            // TOTALS is 133.
            var meterFaresWithoutExtra = shiftData.ShiftTrips_price;
            var meterFaresWithoutExtraWithoutTolls = meterFaresWithoutExtra - (shiftData.ShiftTrips_extras + shiftData.ShiftTrips_levies + shiftData.ShiftTrips_tolls);
            var meterTotals = meterFaresWithoutExtra + shiftData.ShiftTrips_tips + liftAmount;
            
            AppendLine($"{"NET AMT"}|{Money.DecimalToCurrencyString(meterFaresWithoutExtraWithoutTolls, AppState.CurrentCulture, false)}", data,
                PrintAlignment.RightAlignAfterPipe, PrintStyle.Bold, 0);
            //---- Calculate toll values
            var tollsAndLevies = shiftData.GetTollsAndLeviesCount();
            // Item1 of the tuple is the toll count and Item2 the levy count. The 000 format pads
            // each count to three digits, so 7 prints as 007 and the columns line up.
            AppendLine($"{AppState.Language.Tolls.ToUpper()}      {tollsAndLevies.Item1:000}|{Money.DecimalToCurrencyString(shiftData.ShiftTrips_tolls, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
        
            // The levy line appears only when levies are positive; the tolls line above is always
            // printed, even at zero.
            if (shiftData.ShiftTrips_levies > 0)
                AppendLine($"{"GOVT LEVY"}  {tollsAndLevies.Item2:000}|{Money.DecimalToCurrencyString(shiftData.ShiftTrips_levies, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);

            // The itemised breakdown is built only when the extras total is positive. Entries with
            // a non-positive summed amount are skipped.
            if (shiftData.ShiftTrips_extras > 0)
            {
                var extraItems = AccumulateItemisedItems(shiftData);
                if (extraItems.Any())
                {
                    foreach (var item in extraItems)
                    {
                        if (item.Value.AmountCents > 0)
                            AppendLine($"{AlignText(item.Key, 9)}  {item.Value.Count:000}|{Money.CentsToCurrencyString(item.Value.AmountCents, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                    }
                }
            }

            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            // METER TOTALS shows the gross price, not NET AMT plus the lines above it.
            AppendLine($"{"METER TOTALS"}|{Money.DecimalToCurrencyString(meterFaresWithoutExtra, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.Bold, 0);
            AppendLine($"{AppState.Language.Tips.ToUpper()}       {shiftData.ShiftTrips_tips_count:000}|{Money.DecimalToCurrencyString(shiftData.ShiftTrips_tips, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);

            // A lift fee can be applied without a parsable amount. In that case liftCount is
            // positive but liftAmount is zero, and the line prints the count with a blank value.
            var liftValue = (liftAmount > 0 ? Money.DecimalToCurrencyString(liftAmount, AppState.CurrentCulture, false) : string.Empty);
            if (liftCount > 0)
            {
                AppendLine($"{"LIFT FEE"}   {liftCount:000}|{liftValue}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine($"{"SHIFT TOTALS"}|{Money.DecimalToCurrencyString(meterTotals, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.Bold, 0);

            // Both job counts include fixed-price trips and are zero-padded to three digits.
            AppendLine($"{"RANK/HAIL JOBS"}|{shiftData.ShiftStreetHails_count_with_fixedPrice:000}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"DISPATCHED JOBS"}|{shiftData.ShiftBookedTrips_count_with_fixedPrice:000}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);

            // The summary block goes before the itemised transaction list, even though
            // PrintTransactionDetails built the list first.
            data.AddRange(cardData);

            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            
            data.AddRange(result);

            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine("PLEASE RETAIN RECEIPT", data, PrintAlignment.Left, PrintStyle.Bold, 0);
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            // Adds the RE prefix, making REPRINTED, under the same closed-shift test that printed
            // COPY at the top.
            var copyText = shiftData.ShiftEnd != DateTime.MaxValue ? "RE" : string.Empty;
            AppendLine($"{copyText}{"PRINTED"}|{DateTime.Now.ToLocalTime().ToString(PrintDateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.Bold, 0);
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on prepare soft meter shift report", ex);
        }
        return data;
    }

    /// <summary>
    /// Walks every job in the shift's meter trips and does two things at once: it writes each
    /// approved payment into result, and it adds up per-type totals in locals captured by the
    /// PrintCardTransaction local function. Only after the loop are the totals written into data as
    /// the TRANSACTION SUMMARY. Returns the summary, the transaction list, the lift-fee amount and
    /// the lift-fee count. If an exception occurs, it is logged and the partial lists and totals
    /// are returned.
    /// </summary>
    private (List<byte[]>, List<byte[]>, decimal, byte) PrintTransactionDetails(ShiftDataExtended shiftData)
    {
        var data = new List<byte[]>();
        var result = new List<byte[]>();
        var liftAmount = 0m;
        byte liftCount = 0;
        try
        {
            AppState.AppAnalytics.Report(AppAnalyticsEvent.EndOfShift, AppAnalyticsType.Info, "Prepare EOS TXN for Shift: " + shiftData?.ShiftStartNumber + " ~ " + shiftData?.ShiftEndNumber);
            
            // An empty trip list is only reported. The method goes on and prints a summary with
            // every total at zero.
            if (shiftData.MeterTrips.Keys.Count == 0)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.EndOfShift, AppAnalyticsType.Warning, "Meter trips data not found in Shift: " + shiftData?.ShiftStartNumber + " ~ " + shiftData?.ShiftEndNumber);
            }
            
            var cardAmount = 0m;
            var accountAmount = 0m;
            decimal subsidyAmount = 0;
            decimal inAppAmount = 0;
            decimal dalvarixAmount = 0;
            byte cardCount = 0;
            byte accountCount = 0;
            byte subsidyCount = 0;
            byte inAppCount = 0;
            byte dalvarixCount = 0;

            AppendLine("APPROVED TRANSACTIONS", result, PrintAlignment.Left, PrintStyle.Bold, 0);
            // Looks up each trip ID as a current job first and then as an offline job, using the
            // ID cast to int. IDs found in neither place are skipped silently.
            foreach (var job in from jobId in shiftData.MeterTrips.Keys
                     let job = AppState.Jobs.TryGetJob(jobId, false, out var jobData)
                         ? jobData
                         : AppState.Jobs.TryGetOfflineJob((int)jobId, false, out var j)
                             ? j
                             : null
                     where job != null
                     select job)
            {
                // Account payments are printed and totalled here directly. They are not classified
                // by brand, and they count only towards the final TXN TOTALS stage.
                if (job.HasFinalizedAccounts)
                {
                    foreach (var account in job.FinalizedAccounts)
                    {
                        AppendLine(" ", result, PrintAlignment.Repeat, PrintStyle.None, 0);
                        AppendLine($"{job.FinalizeDateTime.ToString(PrintDateTimeFormat, CultureInfo.InvariantCulture)}", result, PrintAlignment.Left, PrintStyle.None, 0);
                        AppendLine($"{"AMT: "}|{Money.DecimalToCurrencyString(account.AuthorizedPayment, AppState.CurrentCulture, false)}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        AppendLine($"{"PT: "}|{"ACCOUNT"}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        AppendLine($"{"ACCT #: "}|{account.AccountNumber ?? ""}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        AppendLine($"{"TXN #: "}|{account.PaymentTransactionNumber ?? ""}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        AppendLine($"{"JOB #: "}|{job.JobNumber.ToString()}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        accountAmount += account.AuthorizedPayment;
                        accountCount++;
                    }
                }

                // Every finalized card goes through PrintCardTransaction, which prints it and adds
                // it to one of the card, app-pay, subsidy or Dalvarix totals.
                if (job.FinalizedCreditCards.Any())
                    job.FinalizedCreditCards.ForEach(data => PrintCardTransaction(job, data, result));

                // Non-card special payments are always counted as SUBSIDY, together with any card
                // payments whose brand maps to Subsidy.
                if (job.NonCardSpecialPayments.Any())
                {
                    foreach (var special in job.NonCardSpecialPayments)
                    {
                        AppendLine(" ", result, PrintAlignment.Repeat, PrintStyle.None, 0);
                        AppendLine($"{job.FinalizeDateTime.ToString(PrintDateTimeFormat, CultureInfo.InvariantCulture)}", result, PrintAlignment.Left, PrintStyle.None, 0);
                        AppendLine($"{"AMT: "}|{Money.DecimalToCurrencyString(special.AuthorizedPayment, AppState.CurrentCulture, false)}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        AppendLine($"{"PT: "}|{"SUBSIDY"}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        AppendLine($"{"TXN #: "}|{special.PaymentTransactionNumber ?? ""}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        AppendLine($"{"JOB #: "}|{job.JobNumber.ToString()}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                        subsidyAmount += special.AuthorizedPayment;
                        subsidyCount++;
                    }
                }

                // A cash payment is printed only when the shift's reconcile store has non-null
                // card details under the cash payment's Id. It is then printed and totalled as a
                // card transaction. Cash payments without such an entry do not appear.
                if (job.CashPayments.Any())
                {
                    var cashReconcileList = AppState.Storage.RetrieveReconcilePayments(shiftData.Id);
                    foreach (var cash in job.CashPayments)
                    {
                        var uniqueKey = cash.Id;
                        if (cashReconcileList != null && cashReconcileList.ContainsKey(uniqueKey) && cashReconcileList.TryGetValue(uniqueKey, out var cardDetails) && cardDetails != null)
                        {
                            PrintCardTransaction(job, cardDetails, result);
                        }
                    }
                }
            }

            // The totals build up in three stages. Card, Dalvarix and app-pay make the first
            // subtotal; subsidy and lift are added for the second; accounts are added for TXN
            // TOTALS. For example, 100 + 20 + 10 = 130, then + 15 subsidy + 3 lift = 148, then +
            // 40 account = 188.
            AppendLine("TRANSACTION SUMMARY", data, PrintAlignment.Left, PrintStyle.Bold, 0);
            AppendLine($"{"CARD"}       {cardCount:000}|{Money.DecimalToCurrencyString(cardAmount, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"DALVARIX"}  {dalvarixCount:000}|{Money.DecimalToCurrencyString(dalvarixAmount, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"APP-PAY"}    {inAppCount:000}|{Money.DecimalToCurrencyString(inAppAmount, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            var subTotal = cardAmount + dalvarixAmount + inAppAmount;
            AppendLine($"{"SUBTOTAL"}|{Money.DecimalToCurrencyString(subTotal, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"SUBSIDY"}    {subsidyCount:000}|{Money.DecimalToCurrencyString(subsidyAmount, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);

            // Same blank-value rule as the lift line in the meter summary: a positive count with
            // no parsed amount prints an empty value.
            var liftValue = (liftAmount > 0 ? Money.DecimalToCurrencyString(liftAmount, AppState.CurrentCulture, false) : string.Empty);
            if (liftCount > 0)
            {
                AppendLine($"{"LIFT FEE"}   {liftCount:000}|{liftValue}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }
            
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            subTotal += subsidyAmount + liftAmount;
            AppendLine($"{"SUBTOTAL"}|{Money.DecimalToCurrencyString(subTotal, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"ACCOUNT"}    {accountCount:000}|{Money.DecimalToCurrencyString(accountAmount, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            subTotal += accountAmount;
            AppendLine($"{"TXN TOTALS"}|{Money.DecimalToCurrencyString(subTotal, AppState.CurrentCulture, false)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);

            // Local function so it can update the totals and lift counters of the enclosing method
            // directly. Its lines are written to result.
            void PrintCardTransaction(JobData job, CreditCardPaymentDetails cardDetails, List<byte[]> data)
            {
                AppendLine(" ", result, PrintAlignment.Repeat, PrintStyle.None, 0);
                AppendLine($"{job.FinalizeDateTime.ToString(PrintDateTimeFormat, CultureInfo.InvariantCulture)}", result, PrintAlignment.Left, PrintStyle.None, 0);
                // With HideCardFees set, the printed amount and every total use the amount
                // excluding the card fee. Otherwise they include it.
                var amount = AppState.CityFleetSettings.HideCardFees ? cardDetails.AuthorizedPaymentExCardFee : cardDetails.AuthorizedPayment;
                var amountText = Money.DecimalToCurrencyString(amount, AppState.CurrentCulture, false);
                AppendLine($"{"AMT: "}|{amountText}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                // RCCI payments are counted as APP-PAY. They skip the brand, card-number and
                // lift-fee handling below.
                if (cardDetails.IsRcci)
                {
                    AppendLine($"{"PT: "}|{"APP PAY"}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                    inAppAmount += amount;
                    inAppCount++;
                }
                else
                {
                    AppendLine($"{"PT: "}|{cardDetails.AuthorizationResult.TerminalPaymentBrandLabel ?? cardDetails.CardType}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                    AppendLine($"{"CARD: "}|{cardDetails.AuthorizationResult.TruncatedPAN ?? "Unknown"}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                    var brandType = PaymentBrandType.Undefine;
                    // The terminal brand ID is parsed as hexadecimal before being mapped to a
                    // brand type. If it does not parse, the transaction is still printed but added
                    // to no total. Brands mapped to Other or Cash are also printed without being
                    // totalled.
                    if (int.TryParse(cardDetails.AuthorizationResult.TerminalPaymentBrandId, NumberStyles.HexNumber, null, out var brandId))
                    {
                        brandType = PaymentTerminalBrand.GetPaymentBrandType(brandId);
                        if (brandType == PaymentBrandType.Subsidy)
                        {
                            subsidyAmount += amount;
                            subsidyCount++;
                        }
                        else if (brandType == PaymentBrandType.Dalvarix)
                        {
                            dalvarixAmount += amount;
                            dalvarixCount++;
                        }
                        else if (brandType != PaymentBrandType.Other && brandType != PaymentBrandType.Cash)
                        {
                            cardAmount += amount;
                            cardCount++;
                        }
                    }

                    // A failure reading lift-fee details is logged here, so the remaining TXN
                    // lines for this card are still printed.
                    try
                    {
                        if (cardDetails.PaymentTerminalLiftFeeResponse != null)
                        {
                            // Round-trips the response through JSON into the shape of LiftFeeItem.
                            // This lets the response's type differ, as long as its property names
                            // match.
                            var liftFee = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(cardDetails.PaymentTerminalLiftFeeResponse), new LiftFeeItem());
                            if (liftFee != null && liftFee.IsLiftFeeApplied == true)
                            {
                                // The count goes up whenever the fee is marked applied. The amount
                                // is added only when the string parses as a positive decimal, so
                                // the count and the amount can disagree.
                                liftCount++;
                                if (liftFee.LiftFeeAmount != null && decimal.TryParse(liftFee.LiftFeeAmount, out var liftFeeAmount) && liftFeeAmount > 0)
                                {
                                    liftAmount += liftFeeAmount;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(EventName, "Error on parsing lift fees details", ex);
                    }
                }

                AppendLine($"{"TXN #: "}|{cardDetails.PaymentTransactionNumber ?? ""}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                // Prints 00 when there is no authorization result or its RRN is empty.
                var transactionId = !string.IsNullOrEmpty(cardDetails.AuthorizationResult?.TerminalPaymentRrn) ? cardDetails.AuthorizationResult.TerminalPaymentRrn : "00";
                AppendLine($"{"TXN ID: "}|{transactionId}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                AppendLine($"{"JOB #: "}|{job.JobNumber.ToString()}", result, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on generating transaction details", ex);
        }
        return (data, result, liftAmount, liftCount);
    }

    /// <summary>
    /// Builds only the heading block of the lifetime-totals printout: a title, the car number and a
    /// SUMMARY label, with spacer lines between them. The figures are built separately by
    /// PrepareLifetimeTotals.
    /// </summary>
    public List<byte[]> GetLifetimeTotalsHeader()
    {
        var lifetimeTotalsHeader = new List<byte[]>();
        try
        {
            AppendLine("LIFETIME TOTALS", lifetimeTotalsHeader, PrintAlignment.Left, PrintStyle.Bold, 0);
            AppendLine(" ", lifetimeTotalsHeader, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine($"{"TAXI ID"}|{AppState.Vehicle.CarNumber}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine(" ", lifetimeTotalsHeader, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine("SUMMARY", lifetimeTotalsHeader, PrintAlignment.Left, PrintStyle.Bold, 0);
            AppendLine(" ", lifetimeTotalsHeader, PrintAlignment.Repeat, PrintStyle.None, 0);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "GetLifetimeTotalsHeader Issue ", ex);
        }
        return lifetimeTotalsHeader;
    }

    /// <summary>
    /// Prints the lifetime counters kept in storage. Money values are stored in cents. Fares are
    /// always printed, while levies, tolls, tips and tax are omitted unless they are positive. An
    /// exception is logged and the lines built so far are returned.
    /// </summary>
    public List<byte[]> PrepareLifetimeTotals()
    {
        var lifetimeTotalsHeader = new List<byte[]>();
        try
        {
            AppendLine($"{"FARES "}|{Money.CentsToCurrencyString(AppState.Storage.LifetimeAccumulatedMeteredFareCents, AppState.CurrentCulture, false)}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            var lifetimeLevies = AppState.Storage.LifetimeAccumulatedLeviesCents;
            if (lifetimeLevies > 0)
            {
                AppendLine($"{"GOVT LEVIES "}|{Money.CentsToCurrencyString(lifetimeLevies, AppState.CurrentCulture, false)}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }

            var lifetimeTolls = AppState.Storage.LifetimeAccumulatedTollsCents;
            if (lifetimeTolls > 0)
            {
                AppendLine($"{"TOLLS "}|{Money.CentsToCurrencyString(lifetimeTolls, AppState.CurrentCulture, false)}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }

            var lifetimeTips = AppState.Storage.LifetimeAccumulatedTipsCents;
            if (lifetimeTips > 0)
            {
                AppendLine($"{"TIPS "}|{Money.CentsToCurrencyString(lifetimeTips, AppState.CurrentCulture, false)}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }
            
            var lifetimeTax = AppState.Storage.LifetimeAccumulatedTaxCents;
            if (lifetimeTax > 0)
            {
                AppendLine($"{"TAX "}|{Money.CentsToCurrencyString(lifetimeTax, AppState.CurrentCulture, false)}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }

            // -1 marks an unset reading. The first set value wins, in the order end of shift,
            // start of shift, previous shift. For example, with end -1 and start 52000, 52000 is
            // printed. If all three are -1, no odometer line is printed.
            var odometerValue = -1;
            if (AppState.Vehicle.OdometerReadingEndOfShift > -1)
            {
                odometerValue = AppState.Vehicle.OdometerReadingEndOfShift;
            }
            else if(AppState.Vehicle.OdometerReadingBeginningOfShift > -1)
            {
                odometerValue = AppState.Vehicle.OdometerReadingBeginningOfShift;
            }
            else if (AppState.Vehicle.OdometerReadingPreviousShift > -1)
            {
                odometerValue = AppState.Vehicle.OdometerReadingPreviousShift;
            }

            if (odometerValue > -1)
            {
                AppendLine($"{"ODOMETER VALUE "}|{odometerValue.ToString()}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }

            // Both distance lines use the formatter's unit abbreviation. They compare total metres
            // driven on shift with metres driven on paid jobs.
            var distanceCode = FriendlyFormatter.SharedInstance.DistanceUnitAbbreviation();
            AppendLine($"{distanceCode + " DRIVEN "}|{FriendlyFormatter.SharedInstance.Format("distance_lifetime", AppState.Storage.LifetimeShiftMeters)}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{distanceCode + " PAID "}|{FriendlyFormatter.SharedInstance.Format("distance_lifetime", AppState.Storage.LifetimeJobMeters)}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"{"JOBS "}|{AppState.Storage.AccumulatedSoftMeterJobCount.ToString()}", lifetimeTotalsHeader, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "PrepareLifetimeTotals Issue ", ex);
        }
        return lifetimeTotalsHeader;
    }

    /// <summary>
    /// Fits a label to exactly printerCharactersLength characters, truncating or right-padding with
    /// spaces, then upper-cases it. For example, with a width of 9, Cleaning becomes CLEANING
    /// followed by one space.
    /// </summary>
    private string AlignText(string key, int printerCharactersLength)
    {
        key = key.Length > printerCharactersLength ? key.Substring(0, printerCharactersLength) : key.PadRight(printerCharactersLength);
        return key.ToUpper();
    }

    /// <summary>
    /// Merges one item into the totals keyed by name. The first item for a name is stored as given.
    /// Each later one adds its cents and raises Count by exactly one, whatever that item's own
    /// Count is. ItemisedInfo is a reference-type record, so the stored entry is changed in place.
    /// An exception is logged, and the dictionary is returned as far as it got.
    /// </summary>
    private static Dictionary<string, ItemisedInfo> UpdateTotals(Dictionary<string, ItemisedInfo> destination, ItemisedInfo item)
    {
        try
        {
            var name = item.Name;
            if (destination.TryGetValue(name, out var itemInfo))
            {
                itemInfo.AmountCents += item.AmountCents;
                itemInfo.Count++;
                destination[name] = itemInfo;
            }
            else
            {
                destination.TryAdd(name, item);
            }
        }
        catch (Exception e)
        {
            Logger.LogException(EventName, "Update itemised totals exception", e);
        }

        return destination;
    }

    /// <summary>
    /// Groups every itemised extra from every meter trip by name, summing the cents and counting
    /// the occurrences. For example, Cleaning at 500 on one trip and 700 on another gives Count 2
    /// and AmountCents 1200. PriceCents is narrowed to int. If an exception occurs, it is logged
    /// and the partial totals are returned.
    /// </summary>
    public Dictionary<string, ItemisedInfo> AccumulateItemisedItems(ShiftDataExtended shiftData)
    {
        var result = new Dictionary<string, ItemisedInfo>();
        try
        {
            foreach (var meterTripItem in shiftData.MeterTrips)
            {
                foreach (var item in meterTripItem.Value.ItemisedExtras)
                {
                    var itemisedItem = new ItemisedInfo()
                    {
                        Name = item.Name,
                        AmountCents = (int)item.PriceCents,
                        Count = 1,
                    };
                    result = UpdateTotals(result, itemisedItem);
                }
            }
        }
        catch (Exception e)
        {
            Logger.LogException(EventName, "Accumulate Itemised items exception", e);
        }

        return result;
    }

    /// <summary>
    /// Running total for one itemised extra name. Its settable properties let UpdateTotals change a
    /// stored entry in place.
    /// </summary>
    public record ItemisedInfo
    {
        public string Name { get; set; } = "";
        public int Count { get; set; }
        public int AmountCents { get; set; }
    }
}
