/*
 * Builds printable output as a list of byte arrays. Each Prepare method adds lines through
 * AppendLine, which aligns, wraps and adds bold, then returns the list for the caller to send;
 * PreviewReceipt turns the same list back into text. Width and encoding are fixed per instance.
 * With no encoding given, UTF-8 is used and no bold commands are added. Money lines go through
 * AppendAmount, which leaves out zero amounts unless told to print them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Lays out receipts, job sheets, shift reports and plain text for a printer of a given
    /// number of characters per line. Each printed line is one byte array of exactly
    /// PrinterCharactersPerLine characters, so a printer that wraps at its width needs no line
    /// feeds. A printer given a code page also gets the ESC/POS bold commands as arrays of their
    /// own around bold lines; text-only users (no encoding) get the lines alone.
    /// </summary>
    public class PrintBytesHelper
    {
        /// <summary>
        /// Report parts; PrepareSoftmeterShiftReportLinePrint prints the name when it has no text.
        /// </summary>
        public enum ElementType
        {
            Header,
            MeterShiftSummary,
            TransactionSummary,
            Footer
        }

        /// <summary>
        /// Two-digit day, month and year, then 24-hour time, always formatted with the invariant
        /// culture.
        /// </summary>
        private const string DateTimeFormat = "dd/MM/yy HH:mm";
        /// <summary>
        /// Shared instances: ToText drops command arrays by reference, so AppendLine must add these
        /// same arrays, not copies.
        /// </summary>
        private static readonly byte[] BoldOn = { 0x1B, 0x45, 0x01 };
        private static readonly byte[] BoldOff = { 0x1B, 0x45, 0x00 };

        /// <summary>
        /// True only when the caller passed an encoding.
        /// </summary>
        private readonly bool _sendPrinterCommands;

        public int PrinterCharactersPerLine { get; }

        public Encoding Encoding { get; }

        public PrintBytesHelper(int maxWidth, Encoding encoding = null)
        {
            PrinterCharactersPerLine = maxWidth;
            // Text-only users still need an encoding to turn lines into bytes and back.
            Encoding = encoding ?? Encoding.UTF8;
            _sendPrinterCommands = encoding != null;
        }

        /// <summary>
        /// Pads or cuts the text to the width, left aligned, e.g. for a column of names.
        /// </summary>
        protected string AlignText(string text, int width)
        {
            // Null counts as empty. At width 6, "FARE" becomes "FARE" plus two spaces, and
            // "FLAGFALL" is cut to "FLAGFA".
            text ??= "";
            return text.Length > width ? text.Substring(0, width) : text.PadRight(width);
        }

        /// <summary>
        /// Adds the text as one or more printer lines. Text longer than the line wraps at spaces;
        /// for RightAlignAfterPipe a value that does not fit beside its label goes right aligned
        /// on the next line. indent moves Left text right by that many characters.
        /// </summary>
        protected void AppendLine(string text, List<byte[]> data, PrintAlignment alignment, PrintStyle style, int indent)
        {
            int width = PrinterCharactersPerLine;
            text ??= "";
            var lines = new List<string>();
            switch (alignment)
            {
                case PrintAlignment.Repeat:
                    // An empty text repeats a space. The unit is repeated one time more than fits
                    // and then cut; for example, "ab" at width 5 gives 5 / 2 + 1 = 3 copies,
                    // "ababab", cut to "ababa".
                    var unit = text.Length == 0 ? " " : text;
                    lines.Add(string.Concat(Enumerable.Repeat(unit, width / unit.Length + 1)).Substring(0, width));
                    break;
                case PrintAlignment.RightAlignAfterPipe:
                    // Only the first pipe splits; later pipes stay in the value, and text without
                    // a pipe is all label with an empty value.
                    int pipe = text.IndexOf('|');
                    string label = pipe < 0 ? text : text.Substring(0, pipe);
                    string value = pipe < 0 ? "" : text.Substring(pipe + 1);
                    if (label.Length + value.Length <= width)
                    {
                        // At width 32, "FARE|$12.50" gives "FARE" followed by the value padded
                        // left to 28 characters, so $12.50 ends at the right edge.
                        lines.Add(label + value.PadLeft(width - label.Length));
                    }
                    else
                    {
                        // Label pieces stay left and value pieces go to the right edge, each on
                        // lines of their own.
                        lines.AddRange(Wrap(label, width).Select(l => l.PadRight(width)));
                        lines.AddRange(Wrap(value, width).Select(l => l.PadLeft(width)));
                    }
                    break;
                default:
                    // The indent only narrows Left text, and at least one character of room always
                    // remains. At width 32 and indent 2 the room is 30, and every piece gets two
                    // leading spaces.
                    int room = Math.Max(1, width - (alignment == PrintAlignment.Left ? indent : 0));
                    foreach (var part in Wrap(text, room))
                    {
                        // Centred pieces get (width + length) / 2 characters before PadRight. For
                        // example, "TAX INVOICE" (11) at width 32 pads to 43 / 2 = 21, so 10
                        // spaces go before and 11 after, with the odd space on the right. Left
                        // pieces get width minus room spaces first, which is the indent.
                        lines.Add(alignment switch
                        {
                            PrintAlignment.Right => part.PadLeft(width),
                            PrintAlignment.Center => part.PadLeft((width + part.Length) / 2).PadRight(width),
                            _ => (new string(' ', width - room) + part).PadRight(width)
                        });
                    }
                    break;
            }

            // One bold pair wraps every line of this call; without commands enabled the style is
            // ignored.
            bool bold = _sendPrinterCommands && style.HasFlag(PrintStyle.Bold);
            if (bold)
                data.Add(BoldOn);
            foreach (var line in lines)
                data.Add(Encoding.GetBytes(line));
            if (bold)
                data.Add(BoldOff);
        }

        /// <summary>
        /// Splits at spaces into pieces no longer than width; a word longer than width is cut.
        /// </summary>
        private static List<string> Wrap(string text, int width)
        {
            var result = new List<string>();
            var current = new StringBuilder();
            // Splitting on single spaces keeps runs of spaces, as empty words rejoined with a
            // space each.
            foreach (var word in text.Split(' '))
            {
                var w = word;
                // Flushes when the word plus its separating space would overflow. At width 10,
                // "PICKUP AT HOTEL" gives "PICKUP AT" (9) and then "HOTEL", since 9 + 1 + 5 is 15.
                if (current.Length > 0 && current.Length + 1 + w.Length > width)
                {
                    result.Add(current.ToString());
                    current.Clear();
                }
                // A word longer than the width is cut into full-width pieces, each its own line,
                // and the rest starts the next line. At width 4, "ABCDEFGHIJ" gives "ABCD", "EFGH"
                // and then "IJ".
                while (w.Length > width)
                {
                    result.Add(w.Substring(0, width));
                    w = w.Substring(width);
                }
                if (current.Length > 0)
                    current.Append(' ');
                current.Append(w);
            }
            // The last piece is always added, so empty text still yields one line, which
            // AppendLine pads to a blank printer line.
            result.Add(current.ToString());
            return result;
        }

        private void AppendMargin(List<byte[]> data, int lines)
        {
            // Each margin line is a full line of spaces.
            for (int i = 0; i < lines; i++)
                AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
        }

        private static string Currency(decimal amount) => Money.DecimalToCurrencyString(amount, AppState.CurrentCulture, false);

        private void AppendAmount(string label, decimal amount, List<byte[]> data, bool always = false)
        {
            // Zero amounts are left out unless always is set, as FARE, FARES and FIXED PRICE do.
            if (always || amount != 0)
                AppendLine($"{label}|{Currency(amount)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
        }

        /// <summary>
        /// The fare breakdown of the job, its total and, when given, the payment it is a receipt
        /// for.
        /// </summary>
        public List<byte[]> PrepareReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver, int topMargin, int bottomMargin)
        {
            var data = new List<byte[]>();
            AppendMargin(data, topMargin);
            AppendLine("TAX INVOICE", data, PrintAlignment.Center, PrintStyle.Bold, 0);
            if (isDriver)
                AppendLine("DRIVER COPY", data, PrintAlignment.Center, PrintStyle.None, 0);
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine($"TAXI|{AppState.Vehicle.CarNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"DRIVER|{AppState.Vehicle.DriverNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // The ABN line appears only when a tax number is set.
            if (!string.IsNullOrEmpty(AppState.Vehicle.DriverTaxNumber))
                AppendLine($"ABN|{AppState.Vehicle.DriverTaxNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"JOB #|{jobData.JobNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // The start line needs a started meter, and the end line any end time after
            // DateTime.MinValue.
            if (jobData.IsMeterStarted)
                AppendLine($"START|{jobData.MeterOnDateTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            if (jobData.MeterOffDateTime > DateTime.MinValue)
                AppendLine($"END|{jobData.MeterOffDateTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendAmount("FLAGFALL", jobData.FlagFall, data);
            AppendAmount("FARE", jobData.Fare, data, true);
            AppendAmount("EXTRAS", jobData.Extras, data);
            AppendAmount("TOLLS", jobData.Toll, data);
            AppendAmount("LEVIES", jobData.Levies, data);
            // The discount is passed negated so it shows as a deduction; a zero discount is still
            // left out.
            AppendAmount("DISCOUNT", -jobData.Discount, data);
            AppendAmount("TIP", jobData.TipTotal, data);
            AppendAmount("CARD FEE", jobData.CardFeeTotal, data);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            // TOTAL is taken from jobData.Total, not added up from the lines above.
            AppendLine($"TOTAL|{Currency(jobData.Total)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.Bold, 0);
            // The payment block and its transaction number appear only when payment details are
            // given.
            if (paymentDetails != null)
            {
                AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
                AppendLine($"PAID BY|{paymentDetails.PaymentTypeDisplay}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                AppendLine($"AMOUNT|{Currency(paymentDetails.AuthorizedPayment)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.Bold, 0);
                if (!string.IsNullOrEmpty(paymentDetails.PaymentTransactionNumber))
                    AppendLine($"TXN #|{paymentDetails.PaymentTransactionNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }
            AppendLine(" ", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendLine("THANK YOU", data, PrintAlignment.Center, PrintStyle.None, 0);
            AppendMargin(data, bottomMargin);
            return data;
        }

        /// <summary>
        /// The receipt as text, one printer line a text line, without printer commands.
        /// </summary>
        public string PreviewReceipt(JobData jobData, PaymentDetails paymentDetails = null, bool isDriver = false, int topMargin = 0, int bottomMargin = 0)
        {
            // The defaults give a customer copy without margins.
            return ToText(PrepareReceipt(jobData, paymentDetails, isDriver, topMargin, bottomMargin));
        }

        private string ToText(List<byte[]> data)
        {
            // byte[] compares by reference, so only the shared bold arrays are dropped; TrimEnd
            // removes the right padding each line carries.
            return string.Join("\n", data.Where(x => x != BoldOn && x != BoldOff).Select(x => Encoding.GetString(x).TrimEnd()));
        }

        /// <summary>
        /// What the driver needs to do the job: pickup, passenger, remarks and destination.
        /// </summary>
        public List<byte[]> PrepareJobSheet(JobData jobData, int topMargin, int bottomMargin)
        {
            var data = new List<byte[]>();
            AppendMargin(data, topMargin);
            AppendLine("JOB SHEET", data, PrintAlignment.Center, PrintStyle.Bold, 0);
            AppendLine($"JOB #|{jobData.JobNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"TAXI|{AppState.Vehicle.CarNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            var pickup = jobData.FirstPickupLocation;
            // Without a first pickup, the whole pickup section, including passenger and remarks,
            // is left out.
            if (pickup != null)
            {
                AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
                AppendLine("PICKUP", data, PrintAlignment.Left, PrintStyle.Bold, 0);
                AppendLine(pickup.FullAddress, data, PrintAlignment.Left, PrintStyle.None, 0);
                if (!string.IsNullOrWhiteSpace(pickup.CustomerName))
                    AppendLine($"PASSENGER|{pickup.CustomerName}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                if (!string.IsNullOrWhiteSpace(pickup.Remarks))
                    AppendLine(pickup.Remarks, data, PrintAlignment.Left, PrintStyle.None, 2);
            }
            var dropoff = jobData.LastDropoffLocation;
            if (dropoff != null)
            {
                AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
                AppendLine("DESTINATION", data, PrintAlignment.Left, PrintStyle.Bold, 0);
                AppendLine(dropoff.FullAddress, data, PrintAlignment.Left, PrintStyle.None, 0);
            }
            if (!string.IsNullOrWhiteSpace(jobData.JobPacket.AccountName))
                AppendLine($"ACCOUNT|{jobData.JobPacket.AccountName}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // A fixed-price job always shows the price, even when it is zero.
            if (jobData.IsFixedPrice)
                AppendAmount("FIXED PRICE", jobData.FixedPrice, data, true);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            // The printed time is the device's local clock when the sheet is prepared.
            AppendLine($"PRINTED|{DateTime.Now.ToString(DateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendMargin(data, bottomMargin);
            return data;
        }

        /// <summary>
        /// Shift times and meter totals; the Detailed report adds odometer and job counts. A null
        /// shift gives an empty list.
        /// </summary>
        public virtual List<byte[]> PrepareShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, ShiftDataExtended shiftData, int topMargin = 1, int bottomMargin = 1)
        {
            var data = new List<byte[]>();
            // A null shift gives no lines at all, not even margins.
            if (shiftData == null)
                return data;
            AppendMargin(data, topMargin);
            AppendLine("SHIFT REPORT", data, PrintAlignment.Center, PrintStyle.Bold, 0);
            AppendLine($"DRIVER|{shiftData.DriverNumber}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // A missing shift number leaves the value side blank.
            AppendLine($"SHIFT #|{shiftData.ShiftStartNumber ?? ""}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine($"START|{shiftData.ShiftStart_local.ToString(DateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            // The end line is printed only for a completed shift; ShiftEnd is converted to local
            // time, while the start is read from the already local field.
            if (shiftData.IsComplete)
                AppendLine($"END|{shiftData.ShiftEnd.ToLocalTime().ToString(DateTimeFormat, CultureInfo.InvariantCulture)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            AppendAmount("FARES", shiftData.ShiftTrips_price, data, true);
            AppendAmount("EXTRAS", shiftData.ShiftTrips_extras, data);
            AppendAmount("TOLLS", shiftData.ShiftTrips_tolls, data);
            AppendAmount("LEVIES", shiftData.ShiftTrips_levies, data);
            AppendAmount("TIPS", shiftData.ShiftTrips_tips, data);
            AppendLine("-", data, PrintAlignment.Repeat, PrintStyle.None, 0);
            // TOTAL is fares plus tips, so fares of 100.00 and tips of 5.00 give 105.00; the
            // extras, tolls and levies lines above are not added here.
            AppendLine($"TOTAL|{Currency(shiftData.ShiftTrips_price + shiftData.ShiftTrips_tips)}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.Bold, 0);
            // The job counts and odometer lines need the Detailed report type; a null type prints
            // the summary only.
            if (endOfShiftReportType == LogonEndOfShiftReportType.Detailed)
            {
                AppendLine($"RANK/HAIL JOBS|{shiftData.ShiftStreetHails_count_with_fixedPrice}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                AppendLine($"DISPATCHED JOBS|{shiftData.ShiftBookedTrips_count_with_fixedPrice}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                AppendLine($"REJECTED JOBS|{shiftData.RejectedJobsCount}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                AppendLine($"ODOMETER START|{shiftData.OdometerReadingStart_km}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
                AppendLine($"ODOMETER END|{shiftData.OdometerReadingEnd_km}", data, PrintAlignment.RightAlignAfterPipe, PrintStyle.None, 0);
            }
            AppendMargin(data, bottomMargin);
            return data;
        }

        /// <summary>
        /// One report element as a line: the text put through the format when one is given, else
        /// the element's name.
        /// </summary>
        protected virtual List<byte[]> PrepareSoftmeterShiftReportLinePrint(ShiftDataExtended shiftData, ElementType receiptPart, string text, string format, PrintAlignment printAlignment)
        {
            var data = new List<byte[]>();
            // An empty text prints the element name, e.g. "Footer". Otherwise the format, when
            // given, receives the text as {0}, so "Total: {0}" with "12" prints "Total: 12".
            var line = string.IsNullOrEmpty(text) ? receiptPart.ToString() : string.IsNullOrEmpty(format) ? text : string.Format(format, text);
            AppendLine(line, data, printAlignment, PrintStyle.None, 0);
            return data;
        }

        /// <summary>
        /// Each text line left aligned and wrapped at the line width.
        /// </summary>
        public List<byte[]> PrepareText(string text, int bottomMargin = 0)
        {
            var data = new List<byte[]>();
            // Removing carriage returns makes CRLF and LF text split alike; each line wraps on its
            // own, and an empty line stays a blank printer line.
            foreach (var line in (text ?? "").Replace("\r", "").Split('\n'))
                AppendLine(line, data, PrintAlignment.Left, PrintStyle.None, 0);
            AppendMargin(data, bottomMargin);
            return data;
        }
    }
}
