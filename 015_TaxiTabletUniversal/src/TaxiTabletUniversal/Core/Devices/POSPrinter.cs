/*
 * Prints receipts, job sheets, shift reports and plain text on a serial receipt printer.
 * PrintBytesHelper formats the content for the configured line width and encoding. Each public
 * Print method flattens the helper's blocks into one byte list and hands it to PrintAsync.
 * PrintAsync runs one job at a time: it wakes the printer, optionally selects a code table, then
 * sends the data in paced chunks. Inbound data is never accepted as a message, and the printer
 * counts as verified as soon as its serial link is bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    public class POSPrinter : BasicSerialDevice<string>, IPrinter
    {
        public const int DefaultCharactersPerLine = 32;

        /// <summary>
        /// Protected so subclasses can add roles, as the card-reader printer does in its
        /// constructors.
        /// </summary>
        protected DeviceRole _DeviceRoles = DeviceRole.Printer;

        private int _PrinterCharactersPerLine = DefaultCharactersPerLine;

        private PrintBytesHelper _PrintHelper;

        /// <summary>
        /// Single slot so chunks from two concurrent print jobs never interleave on the port.
        /// </summary>
        private readonly SemaphoreSlim _PrintSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Zero means no code-table selection command is sent before printing.
        /// </summary>
        private byte _CharacterCodeTablePage;

        public POSPrinter()
            : this(DefaultCharactersPerLine, false)
        {
        }

        public POSPrinter(int charactersPerLine, bool useZ064)
            : base(useZ064)
        {
            _PrinterCharactersPerLine = charactersPerLine;
            _PrintHelper = new PrintBytesHelper(_PrinterCharactersPerLine);
        }

        public override DeviceRole DeviceRoles => _DeviceRoles;

        public override string DeviceName => "Receipt Printer";

        /// <summary>
        /// Reads the CodePage, CharPerLine and Encoding settings; missing or unparseable values
        /// leave the current settings unchanged.
        /// </summary>
        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();

            if (_ConfigurationParameters.TryGetValue("CodePage", out var codePageText))
            {
                // Values outside 0-255 or non-numeric text fail byte.TryParse and keep the earlier
                // page.
                if (byte.TryParse(codePageText, out var codePageNo))
                {
                    _CharacterCodeTablePage = codePageNo;
                }
            }

            bool reInitPrintHelper = false;
            Encoding encoding = null;

            // Only positive widths are accepted; zero or negative text is ignored.
            if (_ConfigurationParameters.TryGetValue("CharPerLine", out var lineWidthText) && int.TryParse(lineWidthText, out var lineWidth) && lineWidth > 0)
            {
                reInitPrintHelper = true;
                _PrinterCharactersPerLine = lineWidth;
            }

            if (_ConfigurationParameters.TryGetValue("Encoding", out var encodingName) && !string.IsNullOrWhiteSpace(encodingName))
            {
                reInitPrintHelper = true;
                try
                {
                    // Registering the code-pages provider makes legacy code-page encodings
                    // resolvable by name on .NET Core.
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    encoding = Encoding.GetEncoding(encodingName);
                }
                catch (Exception e)
                {
                    // On failure the encoding stays null, but the helper is still rebuilt below
                    // with that null.
                    Logger.LogException(nameof(POSPrinter), "Failed parsing encoding name " + encodingName, e);
                }
            }

            // When only the width changed, null is passed as the encoding, so an encoding chosen
            // earlier is not carried over.
            if (reInitPrintHelper)
            {
                _PrintHelper = new PrintBytesHelper(_PrinterCharactersPerLine, encoding);
            }
        }

        protected override void OnSerialIOBound()
        {
            IsVerified = true;
        }

        /// <summary>
        /// Always false, so no inbound bytes are ever consumed as a message.
        /// </summary>
        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out string message)
        {
            message = "";
            return false;
        }

        protected override ValueTask ExecuteMessageAsync(string message)
        {
            return default;
        }

        public int PrinterCharactersPerLine => _PrinterCharactersPerLine;

        public string PreviewReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver, int topMargin, int bottomMargin)
        {
            return _PrintHelper.PreviewReceipt(jobData, paymentDetails, isDriver, topMargin, bottomMargin);
        }

        /// <summary>
        /// As an async void method, the caller returns before printing finishes and cannot observe
        /// exceptions from the send.
        /// </summary>
        public async void PrintReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver = false)
        {
            var data = _PrintHelper.PrepareReceipt(jobData, paymentDetails, isDriver, 0, 6)
                .SelectMany(x => x).ToList();
            await PrintAsync(data);
        }

        public async void PrintJobSheet(JobData jobData)
        {
            var data = _PrintHelper.PrepareJobSheet(jobData, 1, 4)
                .SelectMany(x => x).ToList();
            await PrintAsync(data);
        }

        public async void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, ShiftDataExtended shiftData)
        {
            var data = _PrintHelper.PrepareShiftReport(endOfShiftReportType, shiftData, 1, 1)
                .SelectMany(x => x).ToList();
            await PrintAsync(data);
        }

        public async void PrintText(string text)
        {
            var data = _PrintHelper.PrepareText(text)
                .SelectMany(x => x).ToArray();
            await PrintAsync(data);
        }

        /// <summary>
        /// The whole job is sent while holding the semaphore; later calls wait their turn in order
        /// of acquisition.
        /// </summary>
        private async Task PrintAsync(IList<byte> data)
        {
            await _PrintSemaphore.WaitAsync();
            try
            {
                // First bring the printer out of "sleep" mode if it is in such a mode.
                SendDataToDevice(new byte[] { 0x0D, 0x0A });

                // Sends ESC t n, the ESC/POS command that selects a character code table.
                if (_CharacterCodeTablePage != 0)
                {
                    SendDataToDevice(new byte[] { 0x1B, 0x74, _CharacterCodeTablePage });
                }

                // We need a little time for printer to wake up properly.
                await Task.Delay(200);

                // Now print the data in chunks of 128 bytes, because the printer
                // can only handle a 128-byte queue. We'll add a 200ms pause
                // between chunks, to give the printer enough time to print.
                // This would be better if we had a handshake environment and
                // we could ask the printer if it was ready for more data.
                var index = 0;
                while (index < data.Count)
                {
                    // A 300-byte job goes out as 128, 128 and 44 bytes, each followed by a 200 ms
                    // pause, adding about 600 ms after the wake-up delay.
                    var blockLength = Math.Min(128, data.Count - index);
                    SendDataToDevice(data.Skip(index).Take(blockLength).ToArray());
                    index += blockLength;
                    await Task.Delay(200);
                }
            }
            finally
            {
                // Released in finally so a failed send cannot block every later print job.
                _PrintSemaphore.Release();
            }
        }
    }
}
