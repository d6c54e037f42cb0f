/*
 * Drives a payment terminal and its text printer by delegating every operation to an
 * IExternalPaymentProcess, always for ExternalProcessType.CynoliaHandler. ConnectActionAsync
 * launches the handler process and starts a timer whose TimerCheckConnection callback sets
 * IsVerified, opens the connection once per cycle and, after a countdown, reads the handler
 * version and terminal serial. TryUpdatePaymentDetails starts a transaction and stores it in
 * _CurrentPaymentRequest. The handler answers through TransactionResultNotification and
 * PrintOutput, which record approvals, print receipts and retry unpaid requests through
 * _restartPayment and RestartTransactionWithDelay. IsInTransaction is the shared flag that gates
 * cancels, retries and receipt buffering.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using static TaxiTabletUniversal.Core.AppState;


namespace TaxiTabletUniversal.Core.Devices
{
    public class CynoliaTerminal: IODevice, ISemiIntegratedPaymentTerminal, IPaymentDevice, IPrinter, IExternalPaymentProcessResponseHandler
    {
        const string EventName = "CynoliaTerminal";

        /// <summary>
        /// Counts down timer ticks that are verified and not attempting to connect.
        /// ConnectActionAsync resets it to 10, so the version and serial query runs on the tenth
        /// such tick and then not again until the next connect.
        /// </summary>
        int _AskForCynoliaHandlerVersion = 10;
        const int _DefaultPrintlineCharacterCount = 24;
        PrintBytesHelper _PrintHelper;
        string _OperatorId { get; set; } = "";
        string _VendorAbbreviation { get; set; }
        /// <summary>
        /// An empty host and a port of -1 mean none is configured. Both values are passed unchanged
        /// to StartConnection.
        /// </summary>
        string _HostIpAddress { get; set; } = "";
        int _HostPort { get; set; } = -1;
        const string _DefaultVendorAbbreviation = "XXX";
        /// <summary>
        /// Incremented by each constructor call and not decremented here.
        /// </summary>
        public static int numofinstances;

        public override string DeviceName => "Cynolia Payment Terminal";
        public int PaymentRequestMaxRetry => 5; 
        public bool CanDriverManuallyStartPaymentProcess => false;
        public bool SupportsReversal => false;
        public bool SupportsEndOfShiftReconciliation => true;
        bool IsInTransaction { get => _IsInTransaction; set => _IsInTransaction = value; }

        private TaxiTabletUniversal.Shared.PCLTimer _ConnectionTimer;
        public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.UsbUart;
        public override ITxRx TxRx => null;
        public override DeviceRole DeviceRoles => DeviceRole.PaymentTerminal | DeviceRole.TextPrinter;
        public override int MinimumReconnectInterval_ms => 30000;
        /// <summary>
        /// Last state seen by IsConnected. It is null until the first read, so the first read
        /// always raises the change notifications.
        /// </summary>
        bool ? _WasConnected = null;


        private string _SerialNumber = "";
        public int PrinterCharactersPerLine => _DefaultPrintlineCharacterCount;
        bool _IsInTransaction = false;
        /// <summary>
        /// Marks a cancelled, rejected, failed or busy transaction for retry.
        /// RestartTransactionWithDelay only schedules a retry while this is true.
        /// </summary>
        bool _restartPayment = false;
        (JobData, PaymentData) _CurrentPaymentRequest = (new JobData(), new PaymentData());
        public CynoliaTerminal() : base(false)
        {
            numofinstances++;
            // TimerCheckConnection is the callback. The timer is only started in
            // ConnectActionAsync and stopped in DisconnectActionAsync.
            _ConnectionTimer = new PCLTimer(TimerCheckConnection, 5000);
            _PrintHelper = new PrintBytesHelper(_DefaultPrintlineCharacterCount, null);
            // Removed again in Dispose.
            AppState.Devices.CardReaderStatusChanged += Devices_CardReaderStatusChanged;
        }

        private void Devices_CardReaderStatusChanged(object sender, (string, int, int) e)
        {
            // Status codes count only while a transaction is open. At any other time they are
            // ignored.
            if (IsInTransaction)
            {
                if (e.Item3 == 1 || e.Item3 == 1006) //card inserted / swiped through or inside the payment terminal
                {
                    AppState.Jobs.RaiseUserPaymentProcessStarted();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            Logger.LogInformation(EventName, "Dispose()");
            base.Dispose(disposing);
            _ConnectionTimer.Dispose();
            AppState.Devices.CardReaderStatusChanged -= Devices_CardReaderStatusChanged;
            // The process handler is only attached once a process has been resolved, so this is
            // skipped if none ever was.
            if (_PaymentProcess != null)
            {
                _PaymentProcess.OnTransactionStatusUpdate -= PaymentProcess_OnTransactionStatusUpdate;
            }
        }
        IExternalPaymentProcess _PaymentProcess;
        /// <summary>
        /// Resolves the process once and caches it. It subscribes to status updates only on that
        /// first success, so later calls return the cached instance without adding handlers. While
        /// the IoC container has no provider it returns false, and the next call tries again.
        /// </summary>
        private bool TryResolvePaymentProcess(out IExternalPaymentProcess paymentProcess)
        {
            if (_PaymentProcess != null)
            {
                paymentProcess = _PaymentProcess;
            }
            else if (AppState.TryResolveIoCProvider(out paymentProcess))
            {
                _PaymentProcess = paymentProcess;
                _PaymentProcess.OnTransactionStatusUpdate += PaymentProcess_OnTransactionStatusUpdate;
            }
            return (paymentProcess != null);
        }

        private void PaymentProcess_OnTransactionStatusUpdate(object sender, (string, int, int) e)
        {
            // Forwards the status tuple unchanged to the app-wide card reader status event.
            AppState.Devices.RaiseCardReaderStatusChanged(e.Item1, e.Item2, e.Item3);
        }

        bool _ConnectionRun = false;
        /// <summary>
        /// Acts only while a transaction is open. Local state is cleared and cancellation is
        /// reported to the jobs layer even when no process resolves. The return value only says
        /// whether the process accepted the cancel. A positive outstanding amount marks the request
        /// for retry.
        /// </summary>
        public bool TryCancelPaymentTransaction()
        {
            bool cancelOk = false;
            if (IsInTransaction)
            {
                if (TryResolvePaymentProcess(out var paymentProcess))
                {
                    Logger.LogInformation(EventName, "CancelTransaction");
                    cancelOk = paymentProcess.CancelTransaction(ExternalProcessType.CynoliaHandler);
                    //return true if cancel action is sent otherwise false
                }
                IsInTransaction = false;
                AppState.Jobs.RaiseUserPaymentProcessCancelled();
                if (_CurrentPaymentRequest.Item2.TotalPaymentDueExTip > 0)
                {
                    _restartPayment = true;
                }
            }
            return cancelOk;
        }

        /// <summary>
        /// Unlike TryCancelPaymentTransaction, this clears the flag without reporting cancellation
        /// and without marking a retry.
        /// </summary>
        public void ClearPaymentScreen()
        {
            if (IsInTransaction && TryResolvePaymentProcess(out var paymentProcess))
            {
                Logger.LogInformation(EventName, "CancelTransaction");
                paymentProcess.CancelTransaction(ExternalProcessType.CynoliaHandler);
            }
            IsInTransaction = false;
        }

        public void TryEndOfShiftReconciliation()
        {
            if (TryResolvePaymentProcess(out var paymentProcess))
            {
                Logger.LogInformation(EventName, "Reconciliation started");
                paymentProcess.StartEndOfShiftReconciliation(ExternalProcessType.CynoliaHandler);
            }
        }
        public bool TryUpdatePaymentDetails(JobData jobData, PaymentData paymentData)
        {
            return TryUpdatePaymentDetails(jobData, paymentData, fromRetry: false);
        }
        /// <summary>
        /// If a transaction is already open, it is cancelled instead (which may mark a retry) and
        /// false is returned. A retry is dropped when the stored request belongs to another job,
        /// for example stored job 42 and a retry for job 43. A stored job number of 0 never blocks
        /// a retry.
        /// </summary>
        private bool TryUpdatePaymentDetails(JobData jobData, PaymentData paymentData, bool fromRetry)
        {
            if (IsInTransaction)
            {
                TryCancelPaymentTransaction();
                return false;
            }
            if (fromRetry)
            {
                if(_CurrentPaymentRequest.Item1.JobNumber > 0 && _CurrentPaymentRequest.Item1.JobNumber != jobData.JobNumber)
                {
                    return false;
                }
            }

            // Set first. Each path below that does not start a transaction resets it before
            // returning.
            IsInTransaction = true;
            bool start_ok = false;
            AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);

            // A due amount that is zero after Money.DecimalToCents starts nothing and returns
            // false.
            if (Money.DecimalToCents(paymentData.TotalPaymentDueExTip, AppState.CurrentCulture) != 0)
            {
                if (TryResolvePaymentProcess(out var paymentProcess))
                {
                    _CurrentPaymentRequest = (jobData, paymentData);
                    Logger.LogInformation(EventName, $"DoTransaction amount : {paymentData.TotalPaymentDueExTip:N2} for jobnumber: {jobData.JobNumber}");
                    // Discards output buffered by PrintOutput during an earlier transaction, so it
                    // is not printed with this transaction's result.
                    _SavedReceipt = "";
                    // The amount is sent as a double and the job number as a string.
                    // TransactionResultNotification parses that string back to match the result to
                    // the current job.
                    paymentProcess.DoTransaction(ExternalProcessType.CynoliaHandler, (double)paymentData.TotalPaymentDueExTip, jobData.JobNumber.ToString());
                    _restartPayment = false;
                    start_ok = true;
                }
                else
                {
                    IsInTransaction = false;
                }
            }
            else
            {
                IsInTransaction = false;
            }
            return start_ok;
        }

        /// <summary>
        /// Returns an empty string until a serial has been read. After that it returns the serial,
        /// prefixed with "S/N: " when friendlyName is true.
        /// </summary>
        public string GetSerialNumber(bool friendlyName = false)
        {
            if (string.IsNullOrWhiteSpace(_SerialNumber)) {
                return "";
            }else
            {
                if (friendlyName)
                {
                    return "S/N: " + _SerialNumber;
                }else
                {
                    return _SerialNumber;
                }

            }
        }

        public string PreviewReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver, int topMargin, int bottomMargin)
        {
            var normalPreviewReceipt = _PrintHelper.PreviewReceipt(jobData, paymentDetails, isDriver, topMargin: topMargin, bottomMargin: bottomMargin);
            return normalPreviewReceipt;
        }
        /// <summary>
        /// Does nothing unless IsVerified. Otherwise it renders the receipt with margins of 1 and
        /// sends the text to the terminal's printer.
        /// </summary>
        public void PrintReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver = false)
        {
            if (IsVerified) {
                var normalPreviewReceipt = PreviewReceipt(jobData, paymentDetails, isDriver, topMargin: 1, bottomMargin: 1);
                SendTextToPrinter(normalPreviewReceipt.ToString());
            }
        }

        public void PrintJobSheet(JobData jobData)
        {
            if (IsVerified)
            {
                Task.Run(() =>
                {
                    _ = _PrintHelper.PrepareJobSheet(jobData, topMargin: 1, bottomMargin: 1).Where(v => v.Length == PrinterCharactersPerLine).ToList();
                    StringBuilder printText = new StringBuilder();
                    // Keeps only rendered lines exactly PrinterCharactersPerLine (24) bytes long,
                    // then decodes each as UTF-8 and joins them with newlines.
                    List<byte[]> lines = _PrintHelper.PrepareJobSheet(jobData, topMargin: 1, bottomMargin: 1).Where(v => v.Length == PrinterCharactersPerLine).ToList();
                    for (int i = 0; i < lines.Count; i++)
                    {
                        printText.Append(Encoding.UTF8.GetString(lines[i], 0, lines[i].Count())).Append('\n');
                    }
                    SendTextToPrinter(printText.ToString());
                });
            }
        }
        public void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.ShiftDataExtended shiftData)
        {
            if (IsVerified)
            {
                Task.Run(() =>
                {
                    StringBuilder printText = new StringBuilder();
                    // Unlike the job sheet, shift report lines are not filtered by length.
                    var lines = _PrintHelper.PrepareShiftReport(endOfShiftReportType, shiftData, topMargin: 1, bottomMargin: 1);
                    for (int i = 0; i < lines.Count; i++)
                    {
                        printText.Append(Encoding.UTF8.GetString(lines[i], 0, lines[i].Count())).Append('\n');
                    }
                    SendTextToPrinter(printText.ToString());
                });
            }
        }

        public void PrintText(string text)
        {
            SendTextToPrinter(text);
        }

        /// <summary>
        /// Every print path ends here. Text is dropped without notice when the device is not
        /// verified or no payment process resolves.
        /// </summary>
        private void SendTextToPrinter(string text)
        {
            if (IsVerified && TryResolvePaymentProcess(out var paymentProcess))
            {
                Logger.LogInformation(EventName, "Sending text to printer : " + text);
                paymentProcess.PrintReceipt(ExternalProcessType.CynoliaHandler, text);
            }
        }

        /// <summary>
        /// Fills the fields that TimerCheckConnection passes to StartConnection. A missing
        /// OperatorId becomes "0000". A vendor name must be exactly three characters, so "AB", a
        /// blank value or a missing key becomes "XXX".
        /// </summary>
        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();
            if (_ConfigurationParameters.ContainsKey("OperatorId"))
            {
                _OperatorId = _ConfigurationParameters["OperatorId"];
            }
            else
            {
                _OperatorId = "0000";
            }

            if (_ConfigurationParameters.ContainsKey("VendorName"))
            {
                _VendorAbbreviation = _ConfigurationParameters["VendorName"];
                if (!string.IsNullOrWhiteSpace(_VendorAbbreviation))
                {
                    if (_VendorAbbreviation.Length != 3)
                    {
                        _VendorAbbreviation = _DefaultVendorAbbreviation;
                    }
                }
                else
                {
                    _VendorAbbreviation = _DefaultVendorAbbreviation;
                }
            }
            else
            {
                _VendorAbbreviation = _DefaultVendorAbbreviation;
            }

            // Host settings are reset on each apply, so a removed key does not keep its old value.
            // Host strings of 7 characters or fewer are ignored, and a port that fails to parse
            // stays -1.
            _HostIpAddress = "";
            _HostPort = -1;
            if (_ConfigurationParameters.ContainsKey("HostIp"))
            {
                var hostip = _ConfigurationParameters["HostIp"];
                if (!string.IsNullOrWhiteSpace(hostip) && hostip.Length > 7)
                {
                    _HostIpAddress = hostip;
                }
            }
            if (_ConfigurationParameters.ContainsKey("HostPort"))
            {
                var line = _ConfigurationParameters["HostPort"];
                if (!string.IsNullOrWhiteSpace(line) && int.TryParse(line, out int hostport))
                {
                    _HostPort = hostport;
                }
            }
            Logger.LogInformation(EventName, $"Operator id : {_OperatorId} VendorAbbreviation: {_VendorAbbreviation} HostIp:port {_HostIpAddress}:{_HostPort}");
        }


        /// <summary>
        /// IsVerified mirrors whether the handler process is running. StartConnection is called at
        /// most once per connect cycle, and only while the process is not running. _ConnectionRun
        /// guards this and is reset by ConnectActionAsync and DisconnectActionAsync.
        /// </summary>
        private void TimerCheckConnection()
        {
            if(TryResolvePaymentProcess(out var paymentProcess))
            {
                var val = paymentProcess.IsExternalProcessRunning(ExternalProcessType.CynoliaHandler);
                IsVerified = val;
                if (!_ConnectionRun && !val)
                {
                    _ConnectionRun = true;
                    // Passes this instance, which implements
                    // IExternalPaymentProcessResponseHandler, together with the configured vendor
                    // abbreviation and host settings.
                    paymentProcess.StartConnection(_VendorAbbreviation, AppState.NativeSystem.AppVersion, AppState.StorageSecure.AssetId.ToString(), _HostIpAddress, _HostPort, this);
                }
                if (IsVerified && !IsAttemptingToConnect && _AskForCynoliaHandlerVersion > 0)
                {
                    _AskForCynoliaHandlerVersion--;
                    if (_AskForCynoliaHandlerVersion == 0)
                    {
                        var response = paymentProcess.GetHandlerVersion(ExternalProcessType.CynoliaHandler);
                        _SerialNumber = paymentProcess.GetTerminalSerialNumber(ExternalProcessType.CynoliaHandler);
                        Logger.LogInformation(EventName, "CynoliaHandler Version: " + response + ", Terminal Serial# " + _SerialNumber);
                        if (!string.IsNullOrWhiteSpace(_SerialNumber)) {
                            string last_paymentterminalid = AppState.Storage.LastUsedPaymentTerminalId;
                            if (!string.IsNullOrWhiteSpace(last_paymentterminalid))
                            {
                                // Serials are compared case-insensitively by upper-casing both. A
                                // changed serial warns the user and is stored. A first serial,
                                // with nothing stored before, is stored without a warning.
                                if (string.Compare(last_paymentterminalid.ToUpper(), _SerialNumber.ToUpper(), StringComparison.Ordinal) != 0)
                                {
                                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Warning, string.Format(AppState.Language.Payment_Terminal_SN_Changed, last_paymentterminalid, _SerialNumber));
                                    Logger.LogWarning(EventName, "The Cynolia Terminal Serial number has been changed since last time (from " + last_paymentterminalid + " to " + _SerialNumber);
                                    AppState.Storage.LastUsedPaymentTerminalId = _SerialNumber;
                                }
                            }
                            else
                            {
                                AppState.Storage.LastUsedPaymentTerminalId = _SerialNumber;
                            }
                        }
                    }
                }
                if (IsVerified)
                {
                    IsAttemptingToConnect = false;
                }
            }else if (IsVerified)
            {
                // Without a resolvable process the device cannot stay verified.
                IsVerified = false;
            }
        }

        /// <summary>
        /// The getter polls the process. When the result differs from _WasConnected, it raises
        /// property notifications and ConnectionStatusChanged with the previous and new states.
        /// IsAttemptingToConnect is reported false in both states.
        /// </summary>
        public override System.Boolean IsConnected
        {
            get
            {
                var value = false;
                if (TryResolvePaymentProcess(out var paymentProcess))
                {
                   value = paymentProcess.IsExternalProcessRunning(ExternalProcessType.CynoliaHandler);
                }
                var previousState = new DeviceConnectionState { IsConnected = _WasConnected ?? false, IsAttemptingToConnect = false };
                if (_WasConnected != value)
                {
                    _WasConnected = value;
                    RaisePropertyChanged(() => IsConnected);
                    RaisePropertyChanged(() => IsDisconnected);
                    RaisePropertyChanged(() => IsAttemptingToConnect);
                    var newState = new DeviceConnectionState { IsConnected = value, IsAttemptingToConnect = false };
                    RaiseConnectionStatusChanged(previousState, newState);
                }
                return value;
            }
        }

        /// <summary>
        /// Resets the version countdown, the transaction flag and the connection guard. If the
        /// handler is not running, it launches it with no arguments and stores whether the launch
        /// succeeded in IsVerified. It then clears the card reader status and starts polling,
        /// completing synchronously.
        /// </summary>
        public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
        {
            _AskForCynoliaHandlerVersion = 10;
            IsInTransaction = false;
            _ConnectionRun = false;

            if (TryResolvePaymentProcess(out var paymentProcess))
            {
                if (!paymentProcess.IsExternalProcessRunning(ExternalProcessType.CynoliaHandler))
                {
                    string[] args = { };
                    IsVerified = paymentProcess.RunExternalProcess(ExternalProcessType.CynoliaHandler, args);
                }
            }

            AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);
            _ConnectionTimer.Start(true,false);

            return new ValueTask();
        }

        /// <summary>
        /// Stops polling before stopping the handler process. It then clears the status, the
        /// connection guard and IsVerified.
        /// </summary>
        public override ValueTask DisconnectActionAsync(bool isManualAction)
        {
            IsInTransaction = false;
            _ConnectionTimer.Stop();
            _ConnectionRun = false;
            if(TryResolvePaymentProcess(out var paymentProcess))
            {
                paymentProcess.StopExternalProcess(ExternalProcessType.CynoliaHandler);
            }
            AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);
            IsVerified = false;
            return new ValueTask();
        }

        /// <summary>
        /// Offers a fixed list instead of scanning: an empty entry and the external dummy address.
        /// After a 200 ms delay it selects the empty first entry.
        /// </summary>
        public override async Task RefreshDeviceAddressesAsync()
        {
            var bondedDeviceAddresses = new List<TransportLayerAddressData>()
            {
                new TransportLayerAddressData { Name = "", Address = "" },
                new TransportLayerAddressData { Name = AppState.Language.External, Address = EXTERNAL_DUMMY_ADDRESS }
            };
            BondedDeviceAddresses = bondedDeviceAddresses.ToImmutableList();
            await Task.Delay(200);
            SelectedDeviceAddressData = bondedDeviceAddresses.First();
            CheckConnectionStatusAsync(); // Don't await
            IsAttemptingToConnect = false;
        }
        /// <summary>
        /// Result 101 shows "Busy"; an open transaction is closed and marked for retry in 12
        /// seconds. Other results are applied only while a transaction is open and the parsed job
        /// number matches the current job. A mismatching or unparsable result is ignored and leaves
        /// the transaction open. Outside a transaction, only result 2 leads to a retry attempt,
        /// after 5 seconds.
        /// </summary>
        public void TransactionResultNotification(string jobNumberString, string terminalId, string merchantId, string reference, int result, double totalAmount, string responseCode, string cardData, string timeStamp, string stanAuth, string TCC, string AID, string sessionNumber, int rejectionSource)
        {
            if (result == 101)
            {
                AppState.Devices.RaiseCardReaderStatusChanged("Busy", 0, 0);
                if (IsInTransaction)
                {
                    IsInTransaction = false;
                    _restartPayment = true;
                }
                RestartTransactionWithDelay(12);
                return;
            }

            if (IsInTransaction)
            {
                if (ulong.TryParse(jobNumberString, out ulong jobNumber))
                {
                    if (AppState.Jobs.TryGetCurrentJob(out JobData jobData))
                    {
                        if (jobNumber == jobData.JobNumber)
                        {
                            string receipt = null;
                            // Result 0 is the approval path: card details are stored on the job
                            // and a customer receipt is rendered.
                            if (result == 0)
                            {
                                // Cleared so that the RestartTransactionWithDelay call at the end
                                // does not start another payment after an approval.
                                _restartPayment = false;
                                AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Payment_Authorized, 0, 0);
                                string auth_datetimeOk = DateTime.Now.ToString("yyMMddHHmmss");
                                // Uses the terminal timestamp minus its first two characters when
                                // it is at least 14 long. A 14-character stamp then yields 12
                                // characters, the same length as the local yyMMddHHmmss fallback.
                                if (!string.IsNullOrWhiteSpace(timeStamp) && timeStamp.Length >= 14)
                                {
                                    auth_datetimeOk = timeStamp.Substring(2);
                                }
                                var creditCardDetails = new CreditCardPaymentDetails()
                                {
                                    TransactionStatus = responseCode,
                                    AuthorizationResult = new AuthorizationResult
                                    {
                                        JobNumber = jobNumber,
                                        TransactionId = reference.Trim(),
                                        TransactedCardAmount = Money.DecimalFromCents((decimal)totalAmount, AppState.CurrentCulture),
                                        AuthorisationDate = auth_datetimeOk,
                                        AuthorisationCode = stanAuth,
                                        TruncatedPAN = cardData,
                                        MID = merchantId,
                                        TID = terminalId,
                                        AID = AID,                                        
                                    },
                                    PaymentMethod = CreditCardPaymentDetails.PaymentMethodType.Unknown,
                                    IsRideCard = false,
                                    ReceiptNumber = sessionNumber
                                };

                                // The amount recorded on the job is the total reported by the
                                // terminal, not the requested amount.
                                var paymentData = new PaymentData
                                {
                                    TotalPaymentDueExTipExCardFee = Money.DecimalFromCents((decimal)totalAmount, AppState.CurrentCulture)
                                };
                                creditCardDetails.SetPaymentData(paymentData);

                                AppState.Jobs.TrySetApprovedCreditCardOnJob(creditCardDetails, out var errorMessage);
                                StringBuilder printText = new StringBuilder();
                                List<byte[]> lines = _PrintHelper.PrepareReceipt(jobData, paymentDetails: creditCardDetails, isDriver: false, topMargin: 1, bottomMargin: 1);
                                for (int i = 0; i < lines.Count; i++)
                                {
                                    printText.Append(Encoding.UTF8.GetString(lines[i], 0, lines[i].Count())).Append('\n');
                                }
                                receipt = printText.ToString();
                                _CurrentPaymentRequest = (new JobData(), new PaymentData());
                            }
                            else
                            {
                                if (result == 2)
                                {
                                    AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Payment_Rejected, 0, 0);
                                    AppState.Jobs.RaiseUserPaymentProcessCancelled();
                                }
                                else
                                {
                                    AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Payment_Terminal_Error + "(" + result  + ")" , 0, 0);

                                }
                                // Rejections and terminal errors are both marked for retry. Only a
                                // rejection also reports cancellation to the jobs layer.
                                _restartPayment = true;
                            }
                            // Prints only if PrintOutput buffered handler output during this
                            // transaction. The rendered approval receipt is then printed in front
                            // of that output. On its own, the rendered receipt is not printed.
                            if (!string.IsNullOrWhiteSpace(_SavedReceipt))
                            {
                                if (!string.IsNullOrWhiteSpace(receipt))
                                {
                                    _SavedReceipt = receipt + _SavedReceipt;
                                }
                                SendTextToPrinter(_SavedReceipt);
                                _SavedReceipt = "";
                            }

                            // Closes the transaction before the retry is scheduled. A retry that
                            // finds IsInTransaction still true cancels instead of starting a
                            // payment.
                            AppState.Jobs.ReleasePaymentLock();
                            IsInTransaction = false;
                            RestartTransactionWithDelay(7);
                            return;
                        }
                    }
                }
            }
            else 
            {
                if (result == 2)
                {
                    RestartTransactionWithDelay(5);
                }
            }
        }

        /// <summary>
        /// After the given delay, for example 12 seconds for a busy terminal, calls
        /// TryUpdatePaymentDetails again with the stored request. It does so only when a retry is
        /// marked and the stored amount is positive. Both are checked now, not when the delay ends,
        /// and the retry still cancels if a transaction is open by then.
        /// </summary>
        void RestartTransactionWithDelay(int seconds)
        {
            if (_restartPayment && _CurrentPaymentRequest.Item2.TotalPaymentDueExTip > 0)
            {
                Task.Delay(seconds * 1000).ContinueWith(tr =>
                {
                    return TryUpdatePaymentDetails(_CurrentPaymentRequest.Item1, _CurrentPaymentRequest.Item2, fromRetry: true);
                });
            }
        }

        string _SavedReceipt = "";
        /// <summary>
        /// Blank output is ignored. During a transaction with a current job, the text replaces any
        /// earlier buffered text in _SavedReceipt, for TransactionResultNotification to print. At
        /// any other time it is printed after a one-second delay.
        /// </summary>
        public void PrintOutput(string receiptData)
        {
            if (!string.IsNullOrWhiteSpace(receiptData))
            {
                bool printDelayed = false;
                if(IsInTransaction && AppState.Jobs.TryGetCurrentJob(out var jobData))
                {
                    printDelayed = true;
                    _SavedReceipt = receiptData;
                }
                if (!printDelayed)
                {
                    Task.Delay(1000).ContinueWith(tr =>
                    {
                        SendTextToPrinter(receiptData);
                    });
                }
            }
        }


        /// <summary>
        /// Always reports failure, matching SupportsReversal being false.
        /// </summary>
        public bool TryPaymentReversal(AuthorizationResult authResult)
        {
            return false;
        }

        public event EventHandler<CreditCardPaymentDetails> PaymentAccepted;
    }

}
