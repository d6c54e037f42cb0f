/*
 * Connects the app to a card payment terminal through the Vim API and answers every callback that
 * API raises. ConnectActionAsync calls Init, which creates the Vim instance and registers this
 * object as its listener. OnTerminalConnect and OnConnectionChangedEvent then set IsVerified, and
 * OnTerminalReady obtains the terminal API and logs in once the vehicle is logged on. A payment
 * runs as TryUpdatePaymentDetails, then TryStartPaymentProcess, then a card-info read;
 * OnSuccess(CardInfoResult) either adds an account card to the job or adds the surcharge and
 * starts the purchase in TryTransaction. The result handlers update the job, print receipts,
 * release the payment lock and return CurrentState to LoggedOn. Reversals reuse the same result
 * handlers through their REFUND branches, and CurrentState, _CurrentJobNumber, _AmountToPay,
 * _SavedReceipt and the transaction ids held in AppState.Storage carry context from one callback
 * to the next.
 */
using DALRIVIO.Practices.Outcomes;
using TaxiTabletUniversal.Message;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.EventNotification;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Verifone.Vim.Api;
using Verifone.Vim.Api.Common;
using Verifone.Vim.Api.Common.Loyalty;
using Verifone.Vim.Api.Common.PaymentInstrumentData;
using Verifone.Vim.Api.Common.Receipt;
using Verifone.Vim.Api.Common.SignatureCapture;
using Verifone.Vim.Api.Common.TransactionTotals;
using Verifone.Vim.Api.Configuration;
using Verifone.Vim.Api.DeviceRequests.Display;
using Verifone.Vim.Api.DeviceRequests.Input;
using Verifone.Vim.Api.DeviceRequests.Print;
using Verifone.Vim.Api.Events;
using Verifone.Vim.Api.Listeners;
using Verifone.Vim.Api.Parameters;
using Verifone.Vim.Api.Results;
using Verifone.Vim.Api.TerminalInformation;
using TransactionType = Verifone.Vim.Api.Common.TransactionType;


namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Serves as the device-layer plugin and as the listener for every Vim result, event and device
    /// request, so calls from both sides meet in one shared state machine held in CurrentState.
    /// </summary>
    public class VerifoneVimTerminal : IODevice, ISemiIntegratedPaymentTerminal, IPaymentDevice, ITerminalConnectListener, ILoginResultListener,
        ITimeoutListener, IResultListener, ILogoutResultListener, IVimListener, IVimApiListener, IReconciliationResultListener,
        IInputRequestListener, IDisplayRequestListener, IPrintRequestListener, ITransactionResultListener,
        ITransactionStatusResultListener, ICardInfoResultListener, IAdminResultListener, IResetContextResultListener
    {

        /// <summary>
        /// Twelve digits with a two-digit year and no separators. OnSuccess(TransactionResult)
        /// formats the terminal timestamp with it into AuthorisationDate and ReceiptNumber, and
        /// TryPaymentReversal parses AuthorisationDate back with the same pattern, so changing it
        /// breaks reversals of results already stored.
        /// </summary>
        public const string AuthorisationDateFormat = "yyMMddHHmmss";

        /// <summary>
        /// The numeric order matters because LoggedOnToTerminal tests CurrentState &gt;= LoggedOn.
        /// Every state from LoggedOn (4) through LoggingOff (10) counts as logged on, so a new
        /// state placed before 4 counts as not logged on.
        /// </summary>
        public enum VerifoneTerminalStates
        {
            Disconnected = 0,
            Connecting = 1,
            Connected = 2,
            LoggingOn = 3,
            LoggedOn = 4,
            WaitingForCard = 5,
            InTransaction = 6,
            InReversal = 7,
            InAbort = 8,
            Reconiciliating = 9,
            LoggingOff = 10,
        }

        private const int _DefaultPrintlineCharacterCount = 24;
        /// <summary>
        /// Stays 0 unless configuration supplies a positive PrinterLineWidth. Only when it is above
        /// 0 does login advertise printing and a line length to the terminal.
        /// </summary>
        private int _PrinterLineWidth;
        private CurrencyType _Currency = CurrencyType.AUD;
        /// <summary>
        /// Filled from the "reversalpin" configuration key. When it is not blank, OnInputRequest
        /// answers NUMERIC prompts with it instead of asking the driver.
        /// </summary>
        private string _AdminPin = "";
        /// <summary>
        /// Read only when Init builds the VimConfig, so a level changed through configuration takes
        /// effect on the next connect.
        /// </summary>
        private VimLogLevel _LogLevel = VimLogLevel.DEBUG;

        private IVim _Vim;
        private IVimApi _TerminalApi;
        private Verifone.Vim.Api.TerminalInformation.TerminalInformation _TerminalInformation;
        /// <summary>
        /// LogoffFromTerminal increments this on every call, and a successful login or logout
        /// resets it to 0. OnFailure(LogoutFailureResult) uses it to limit logout retries.
        /// </summary>
        private int logoutRetryCount = 0;
        private ulong _CurrentJobNumber = 0; // we only support one job at a time, so we can store it here for payment requests etc

        /// <summary>
        /// The amount due excluding tip, saved when a payment process starts. The card-info handler
        /// adds the surcharge to it, and the purchase success handler subtracts it from the
        /// authorised amount to derive the card fee.
        /// </summary>
        private decimal _AmountToPay = 0;
        /// <summary>
        /// Collects receipt text from reversal and failure results until it is printed. The
        /// transaction and reversal starters reset it to empty, and it is cleared after each print
        /// attempt.
        /// </summary>
        private string _SavedReceipt = "";

        /// <summary>
        /// Backing field for CurrentState. Assign through the property so that state change
        /// notifications are raised.
        /// </summary>
        private VerifoneTerminalStates currentState;

        /// <summary>
        /// Subscribes to vehicle logon and job change events for the lifetime of the device, and
        /// Dispose removes both subscriptions.
        /// </summary>
        public VerifoneVimTerminal() : base(false)
        {
            AppState.Vehicle.LogonStatusChanged += Vehicle_LogonStatusChanged;
            AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;
        }


        /// <summary>
        /// Logs in to the terminal when the first tuple item is true, but only if a terminal has
        /// already been verified. Otherwise OnTerminalReady performs the login once the terminal
        /// API exists, and LoginToTerminal itself does nothing while the API is still null.
        /// </summary>
        private void Vehicle_LogonStatusChanged(object sender, (bool, VehicleState.BaseLogonStatuses, int) e)
        {
            if (IsVerified)
            {

                if (e.Item1)
                {
                    LoginToTerminal();
                }
            }
        }

        /// <summary>
        /// Asks the driver for a value on an on-screen integer keypad and passes it to the
        /// terminal's input receiver. The Cancel button has an empty action, so in that case the
        /// receiver gets no reply from here.
        /// </summary>
        private void RequestInput(InputRequestData requestData, IInputReceiver inputReceiver)
        {
            string answer = "";

            // The Send button starts disabled and its label is rebuilt on each keypad change, so a
            // blank answer can never be sent.
            var sendResponse = new MessageResponse(AppState.Language.Send + ": __", BaseViewModel.Color_Confirm, () =>
            {
                inputReceiver.InputText(answer);
            })
            {
                IsEnabled = false
            };


            var buttonResponses = new MessageResponse[]
            {
                    new MessageResponse(AppState.Language.Cancel, BaseViewModel.Color_DefaultButton, () => { }),
                    sendResponse
            };

            // The getter and setter closures share the local variable answer with the Send action,
            // so Send always passes the latest keypad value.
            var keypadList = KeypadObject.CreateIntegerKeypad(() => answer, (value) =>
             {
                 answer = value;
                 sendResponse.IsEnabled = !string.IsNullOrWhiteSpace(answer);
                 sendResponse.ResponseText = AppState.Language.Send + ": " + answer;
             }
                );


            // The question text comes from the request's DisplayOutput content as plain text.
            AppState.Messages.DisplayImmediateNotification(
                AppState.Language.Payment_Terminal + " " + AppState.Language.Question,
                requestData.DisplayOutput.Content.Text.PlainText,
                 buttonResponses, keypadList);
        }


        /// <summary>
        /// Joins each receipt's plain text with a blank line between them and trims trailing
        /// newlines. For example, receipts "A" and "B" give "A\n\nB", and an empty list gives an
        /// empty string.
        /// </summary>
        private string WriteOutReceipts(List<Receipt> receipts)
        {
            var receiptsText = new StringBuilder();
            foreach (Receipt receipt in receipts)
            {
                receiptsText.Append(receipt.Content.Text.PlainText).Append("\n\n");
            }
            return receiptsText.ToString().TrimEnd('\n');
        }

        #region logging 


        private void Log(string logString)
        {
            Logger.LogInformation("Verifone", logString);
        }

        /// <summary>
        /// Maps a culture name to the terminal language. Only exact matches on "da-DK" and "fi-FI"
        /// change it; every other name, including other Danish or Finnish cultures, falls back to
        /// English.
        /// </summary>
        private LanguageType GetLanguageType(string cultureName)
        {
            switch (cultureName)
            {
                case "da-DK":
                    {
                        return LanguageType.DA;
                    }
                case "fi-FI":
                    {
                        return LanguageType.FI;
                    }
                default:
                    {
                        return LanguageType.EN;
                    }
            }
        }


        #endregion

        #region vim parameter creation methods 

        /// <summary>
        /// Builds the login request from the ECR identity and capabilities. An ArgumentException
        /// from the builder is logged and turned into null, which is then passed to Login as it is.
        /// </summary>
        private LoginParameters CreateLoginParameters()
        {
            try
            {
                var loginparams = new LoginParameters.Builder()
                    .SoftwareManufacturer("LORRIRIA")                  // needs to be 4 char version 
                    .SoftwareName("DriverApp")                    // needs to be 8 char version 
                    .SoftwareVersion(AppState.NativeSystem.AppVersion)  // needs to be X.Y.Z version     
                    .EcrId(EcrId)                                 // Unique id for the ECR 
                    .EcrLanguage(GetLanguageType(AppState.CurrentCulture.Name))   // Languange settings for the ECR 
                    .EcrSerial(AppState.NativeSystem.DeviceID)   // Needs to be the serial number of the ECR 
                                                                 //All ECR capabilities, features the application running in the ECR supports.
                    .AddEcrCapability(EcrCapabilitiesType.CheckoutExportFile)
                    .AddEcrCapability(EcrCapabilitiesType.TransactionCancelAllowed)
                    .AddEcrCapability(EcrCapabilitiesType.ScreenQRCodeSupported)
                    .AddEcrCapability(EcrCapabilitiesType.CardInfoSupported);

                // The printing capability and line length are added only for a positive configured
                // width, so with no width set the terminal is told that this ECR cannot print.
                if (_PrinterLineWidth > 0)
                {
                    loginparams = loginparams.AddEcrCapability(EcrCapabilitiesType.PrintEnabled)
                        .EcrPrinterLineLength(_PrinterLineWidth);
                    
                }
                
                return loginparams.Build();
            }
            catch (ArgumentException e)
            {
                Log("CreateLoginParameters Exception: " + e?.ToString());
                return null;
            }
        }

        private LogoutParameters CreateLogoutParameters()
        {
            try
            {
                var logoutparams = new LogoutParameters.Builder()
                                    .EcrId(EcrId)
                                    .Build();
                return logoutparams;
            }
            catch (ArgumentException e)
            {
                Log("CreateLogoutParameters Exception" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Passing true requests a CURRENT reconciliation and false an END_OF_DAY one. A builder
        /// error is logged and gives null.
        /// </summary>
        private ReconciliationParameters CreateReconParameters(bool current = true)
        {
            try
            {
                if (current)
                    return new ReconciliationParameters.Builder()
                        .EcrId(EcrId)
                        .ReconciliationType(ReconciliationType.CURRENT)
                        .Build();
                else
                    return new ReconciliationParameters.Builder()
                        .EcrId(EcrId)
                        .ReconciliationType(ReconciliationType.END_OF_DAY)
                        .Build();
            }
            catch (ArgumentException e)
            {
                Log("CreateReconParameters Exception" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The job number becomes the ECR transaction id, stamped with the current UTC time. The
        /// result handlers depend on this: the purchase success handler matches the id by
        /// StartsWith against the job number, and the REFUND handlers parse the id back as a ulong
        /// job number.
        /// </summary>
        private TransactionParameters CreateTransactionParameters(ulong transactionId, decimal amount)
        {
            try
            {
                // job number will be the transaction id .. 
                var transactId = new TransactionId(transactionId.ToString(), DateTime.UtcNow);
                var transactionParams = new TransactionParameters.PurchaseBuilder()
                                                .EcrId(EcrId)
                                                .EcrTransactionId(transactId)
                                                .Amount(amount)
                                                .Currency(_Currency)
                                                .Build();
                return transactionParams;
            }
            catch (ArgumentException e)
            {
                Log("CreateTransactionParameters Exception" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a reversal that refers to the original purchase by terminal id, terminal
        /// transaction id and its timestamp, together with the amount to reverse. The result
        /// handlers treat REFUND results as reversal outcomes.
        /// </summary>
        private TransactionParameters CreateReversalParameters(string terminalId, string transactionId, DateTime transactionDateTime, decimal amount)
        {
            Log("CreateReversalParameters  terminalId " + terminalId.ToString() + " transactionId " + transactionId + " transactionDateTime:" + transactionDateTime.ToString() + " amount:" + amount.ToString());
            try
            {

                // The timestamp has to be the one the terminal gave the original transaction,
                // which is why callers pass the parsed AuthorisationDate or the status result's
                // TerminalTransactionId timestamp.
                var reversalTransactionId = new TransactionId(transactionId, transactionDateTime);
                Log("reversalTransactionId " + reversalTransactionId.ToString());
                var transactionParams = new TransactionParameters.ReversalBuilder()
                                                        .EcrId(EcrId)
                                                        .TerminalId(terminalId)
                                                        .TerminalTransactionId(reversalTransactionId)
                                                        .Amount(amount)
                                                        .Build();
                return transactionParams;
            }
            catch (ArgumentException e)
            {
                Log("CreateReversalParameters Exception" + e.Message + " terminalId" + terminalId + " transactionId" + transactionId + " transactionDateTime:" + transactionDateTime.ToString() + " amount:" + amount.ToString());
                return null;
            }
        }

        /// <summary>
        /// Builds a status query for the purchase identified by referenceServiceId, which is the
        /// ServiceId saved when a transaction started.
        /// </summary>
        private TransactionStatusParameters CreateTransactionStatusParameters(string referenceServiceId)
        {
            try
            {
                var transactStatusParams = new TransactionStatusParameters.Builder()
                                                            .EcrId(EcrId)
                                                            .ReferenceServiceId(referenceServiceId)
                                                            .Build();
                return transactStatusParams;
            }
            catch (ArgumentException e)
            {
                Log("CreateTransactionStatusParameters Exception" + e.Message);
                return null;
            }
        }

        private AbortParameters CreateAbortParameters()
        {
            try
            {
                var abortParams = new AbortParameters.Builder()
                                                    .EcrId(EcrId)
                                                    .Build();
                return abortParams;
            }
            catch (ArgumentException e)
            {
                Log("CreateAbortParamters Exception" + e.Message);
                return null;
            }
        }

        private ResetContextParameters CreateResetContextParameters()
        {
            try
            {
                var reqcontextmparams = new ResetContextParameters.Builder()
                                                        .EcrId(EcrId)
                                                        .Build();
                return reqcontextmparams;
            }
            catch (ArgumentException e)
            {
                Log("CreateResetContextParameters Exception" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The card-info request uses the job number as its ECR transaction id, with local time
        /// rather than UTC. Its loyalty handling stops after the card is read, and the card data
        /// then arrives in OnSuccess(CardInfoResult).
        /// </summary>
        private CardInfoParameters CreateCardInfoParameters(string transactionId)
        {
            try
            {
                var cardInfoParams = new CardInfoParameters.Builder()
                                                        .EcrId(EcrId)
                                                        .EcrTransactionId(new TransactionId(transactionId, DateTime.Now))  // arbitary transactionID
                                                        .LoyaltyHandling(LoyaltyHandlingType.QUERY_AUTOMATICALLY_BUT_STOP_AFTER_CARD_READ)
                                                        .Build();
                return cardInfoParams;
            }
            catch (ArgumentException e)
            {
                Log("CreateAbortParamters Exception" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Every parameter builder uses this id, so the terminal sees the same ECR across all
        /// requests from one vehicle. For example, vehicle 42 gives "VehId42".
        /// </summary>
        public string EcrId => "VehId" + AppState.Vehicle.VehicleID.ToString();


        private AdminParameters CreateAdminParameters(ServiceIdentificationType serviceRequested)
        {
            try
            {
                var adminParams = new AdminParameters.Builder()
                                    .EcrId(EcrId)
                                    .ServiceIdentification(serviceRequested)
                                                        .Build();
                return adminParams;
            }
            catch (ArgumentException e)
            {
                Log("CreateAdminParameters Exception" + e.Message);
                return null;
            }
        }

        #endregion

        #region high level actions 

        public event EventHandler<CreditCardPaymentDetails> PaymentAccepted;

        /// <summary>
        /// Begins a payment by saving the amount and job number and requesting a card read. It
        /// returns false for a zero amount, and also while a card read is already pending, so that
        /// a second read cannot start over the first.
        /// </summary>
        private bool TryStartPaymentProcess(JobData jobData, PaymentData paymentOptions)
        {
            // The amount is saved before the checks below, so a start that is refused still
            // replaces the previous value. For example, a fare of 35.50 excluding tip sets
            // _AmountToPay to 35.50.
            _AmountToPay = paymentOptions.TotalPaymentDueExTip;         // do we need to deal with this for ride cards ride cards have 100% discount ?? 

            if (_AmountToPay == 0)
            {
                Log("can't start transaction, 0 total amount");
                return false;
            }

            if (CurrentState == VerifoneTerminalStates.WaitingForCard)
                return false;


            // Saving the job number here is what lets the card-info, transaction and disconnection
            // paths relate later callbacks back to this job.
            _CurrentJobNumber = jobData.JobNumber;

            Log("Starting transaction for job# " + _CurrentJobNumber.ToString() + " amount: " + _AmountToPay.ToString());
            TryGetCardInfo(_CurrentJobNumber.ToString());

            return true;


        }

        /// <summary>
        /// Creates the Vim instance and starts it initialising. It returns true only when a
        /// terminal is already verified and false otherwise, because the connection itself is
        /// reported later through OnTerminalConnect or OnConnectionChangedEvent.
        /// </summary>
        private bool Init()
        {
          
            bool success = false;
            if (IsVerified)
                return true;

            try
            {
                AppState.Devices.RequestBluetoothTether(false);
                Log("creating vim");
                // If the config is rejected, _Vim stays null and every later _Vim?. call in this
                // method and in Deinit does nothing.
                _Vim = VimFactory.CreateVim(new VimConfig.Builder()
                                                .LogLocation(AppState.NativeSystem.GetStoragePath())
                                                .LogLevel(_LogLevel) // undewrstanding we should keep the level at debug so we dont gather excess log files 
                                                .DefaultCurrency(_Currency)
                                                .Build());
            }
            catch (VimConfigException x)
            {
                Log("creating vim EXCEPTION : " + x.ToString());
            }

            Log("setting listners");

            // Listeners are registered before Initialise is called, so callbacks raised during
            // initialisation reach this instance.
            _Vim?.SetTerminalConnectListener(this);
            _Vim?.AddVimListener(this);


            try
            {
                Log("initialising");
                _Vim?.Initialise();
            }
            catch (System.InvalidOperationException x)
            {
                Log("initialising vim EXCEPTION : " + x.ToString());
            }

            return success;
        }

        /// <summary>
        /// When the job is finalized while a purchase is running on the terminal, the purchase is
        /// aborted so that it cannot complete against a job that has ended.
        /// </summary>
        private void Jobs_CurrentJobChanged(object sender, JobState.JobChangeData e)
        {
            if (e.ChangeReason == JobState.JobChangeReason.JobFinalized && CurrentState == VerifoneTerminalStates.InTransaction)
            {
                TryCancelPaymentTransaction(); // <-- Cancel payment if job finalized (gets off from job)
            }
        }

        /// <summary>
        /// Tears down the Vim instance after a logout attempt and clears the cached API and
        /// terminal information. Any exception is logged and swallowed, in which case the later
        /// steps of the block, including the state reset, are skipped.
        /// </summary>
        private void Deinit()
        {

            try
            {
                Log("deinit");

                LogoffFromTerminal();
                // Blocks the calling thread for one second to give the logout request time before
                // the SDK is uninitialised. The logout result itself is not awaited.
                Task.Delay(1000).Wait();


                // the following need to happen after we log off ...
                _Vim?.UnInitialise();      // also safe in case it fails ?  
                _Vim?.RemoveVimListener(this);
                _Vim?.RemoveTerminalConnectListener();

                _TerminalApi = null; // drop the instance of itself
                _TerminalInformation = null;

                _Vim = null;

                CurrentState = VerifoneTerminalStates.Disconnected;
            }
            catch(Exception x)
            {
                Log("deinit exception: " + x.ToString());
            }

           
        }

        /// <summary>
        /// Does nothing until OnTerminalReady has obtained the API. The outcome arrives in
        /// OnSuccess(LoginResult) or OnFailure(LoginFailureResult).
        /// </summary>
        private void LoginToTerminal()
        {
            if (_TerminalApi != null)
            {
                Log("trying login to terminal");
                CurrentState = VerifoneTerminalStates.LoggingOn;
                _TerminalApi?.Login(CreateLoginParameters(), this);
            }
        }

        /// <summary>
        /// The retry counter rises even when no logout request is sent. A logout is sent only from
        /// a logged-on state, which covers states 4 to 10.
        /// </summary>
        private void LogoffFromTerminal()
        {
            Log("LogoffFromTerminal " + logoutRetryCount.ToString() + " LoggedOnToTerminal" + LoggedOnToTerminal.ToString());

            logoutRetryCount++;
            if (LoggedOnToTerminal && _TerminalApi != null)
            {
                CurrentState = VerifoneTerminalStates.LoggingOff;
                _TerminalApi?.Logout(CreateLogoutParameters(), this);
            }
        }

        /// <summary>
        /// Starts a CURRENT or END_OF_DAY reconciliation. The reconciliation handlers print the
        /// totals or the error, and neither of them changes CurrentState.
        /// </summary>
        private void TryReconciliation(bool current = true /* false will do an end of day reconciliation */)
        {
            if (IsVerified && _TerminalApi != null)
            {
                var reconParams = CreateReconParameters(current);
                CurrentState = VerifoneTerminalStates.Reconiciliating;
                _TerminalApi.StartReconciliation(reconParams, this);
            }
        }

        /// <summary>
        /// Sets WaitingForCard before issuing the request, so that TryStartPaymentProcess refuses
        /// to start a second card read while this one is pending.
        /// </summary>
        private void TryGetCardInfo(string transactionId)
        {
            if (IsVerified && _TerminalApi != null)
            {
                Log("Requesting card info ");
                CurrentState = VerifoneTerminalStates.WaitingForCard;
                _TerminalApi.GetCardInfo(CreateCardInfoParameters(transactionId), this);
            }
        }

        /// <summary>
        /// Starts a purchase for _CurrentJobNumber with the surcharged amount. If a purchase is
        /// already running, it aborts that purchase and returns false instead of starting a new
        /// one.
        /// </summary>
        private bool TryTransaction(decimal amountToPay)
        {
            Log("TryTransaction jobnumber" + _CurrentJobNumber.ToString() + " amountToPay " + amountToPay.ToString());
            bool transactionSuccessful = false;

            // if we are in a transaction already, cancel the transaction . 
            if (CurrentState == VerifoneTerminalStates.InTransaction)
            {
                TryCancelPaymentTransaction();
                return false;
            }
            else
            {
                if (IsVerified && _TerminalApi != null)
                {
                    var transaction = CreateTransactionParameters(_CurrentJobNumber, amountToPay);

                    if (transaction != null)
                    {
                        // The payment lock is released by the transaction result handlers and by
                        // DisconnectActionAsync. If the lock cannot be taken, no purchase starts
                        // and CurrentState keeps its previous value, such as WaitingForCard.
                        if (AppState.Jobs.TryGetPaymentLock())
                        {
                            _SavedReceipt = "";
                            CurrentState = VerifoneTerminalStates.InTransaction;
                            Log("TryTransaction starting real transaction: ServiceId = " + transaction.ServiceId);
                            // The ServiceId is stored so that, after a reconnect,
                            // OnSuccess(LoginResult) can ask the terminal for this transaction's
                            // status. Result handlers clear it when the ServiceId matches.
                            AppState.Storage.CurrentPaymentTerminalTransactionId = transaction.ServiceId;
                            _TerminalApi.StartTransaction(transaction, this);
                            transactionSuccessful = true;
                        }
                    }
                }
            }

            return transactionSuccessful;
        }

        /// <summary>
        /// Starts a reversal of an earlier purchase under the payment lock. If the parameters
        /// cannot be built, it releases the lock and returns the device to LoggedOn with no job; if
        /// the lock is busy, it returns false and changes nothing.
        /// </summary>
        private bool TryReversal(string transactionId, DateTime transactionIdDateTime, string terminalId, decimal transactedCardAmount)
        {
            var success = false;

            // <-- Everything in this function applies only to a corruption of a transaction.
            //     Thus the job number of the corrupted transaction is identical to the current job number

            if (IsVerified && _TerminalApi != null)
            {
                _SavedReceipt = "";
                Log("Trying a Reversal ");
                var loginParams = CreateReversalParameters(terminalId, transactionId, transactionIdDateTime, transactedCardAmount);

                if (loginParams != null)
                {
                    if (AppState.Jobs.TryGetPaymentLock())
                    {
                        _TerminalApi.StartTransaction(loginParams, this);
                        success = true;
                        CurrentState = VerifoneTerminalStates.InReversal;
                    }
                }
                else
                {
                    Log("Error creating Reversal parameters");

                    AppState.Jobs.ReleasePaymentLock();
                    _CurrentJobNumber = 0;
                    CurrentState = VerifoneTerminalStates.LoggedOn;
                }
            }

            return success;
        }


        /// <summary>
        /// Starts an admin service on the terminal. The terminal may then raise input requests, and
        /// the admin result handlers only log the outcome.
        /// </summary>
        private bool RequestAdminService(ServiceIdentificationType serviceType)
        {
            bool success = false;

            if (IsVerified && _TerminalApi != null)
            {
                Log("Trying to start admin mode.. expecting input request ");
                var adminParams = CreateAdminParameters(serviceType);

                if (adminParams != null)
                {
                    _TerminalApi.StartAdmin(adminParams, this);
                    success = true;
                }
                else
                {
                    Log("Error starting admin mode");
                }
            }

            return success;
        }

        /// <summary>
        /// Sends no query when the stored ServiceId is null or empty, which is the usual case after
        /// a transaction has finished and cleared it.
        /// </summary>
        private bool RequestTransactionStatus(string referenceServiceId)
        {
            bool success = false;

            if (IsVerified && _TerminalApi != null && !string.IsNullOrEmpty(referenceServiceId))
            {
                Log("RequestTransactionStatus: referenceServiceId = " + referenceServiceId);
                TransactionStatusParameters transactionStatusParams = CreateTransactionStatusParameters(referenceServiceId);

                if (transactionStatusParams != null)
                {
                    _TerminalApi.TransactionStatus(transactionStatusParams, this);
                    success = true;
                }
                else
                {
                    Log("Error requesting transaction status");
                }
            }

            return success;
        }

        /// <summary>
        /// When the link drops during a purchase for the current job, tells the server that
        /// authorization failed, giving the disconnect reason, so the driver re-enters the amount.
        /// In every case it then runs the full disconnect.
        /// </summary>
        private void OnTerminalDisconnection(string reason)
        {
            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                // Disconnection happens in case of transaction,
                // driver will have to re-enter amount.
                if (job.JobNumber == _CurrentJobNumber && CurrentState == VerifoneTerminalStates.InTransaction)
                {
                    AppState.CommsUdp.SendCreditCardAuthorizationFailureNotification(job.JobIndex, job.JobNumber, reason);
                }
            }

            DisconnectActionAsync(false);
        }


        /// <summary>
        /// The event subscriptions added in the constructor are removed here after the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // this wont cause an issue? Dispose gets called a lot ?? 
            base.Dispose(disposing);

            AppState.Vehicle.LogonStatusChanged -= Vehicle_LogonStatusChanged;
            AppState.Jobs.CurrentJobChanged -= Jobs_CurrentJobChanged;
        }


        /// <summary>
        /// Abort takes no listener, and the state moves to InAbort straight away. That state lasts
        /// until a transaction failure handler, TryUpdatePaymentDetails or TryResetContext moves it
        /// on.
        /// </summary>
        public bool TryCancelPaymentTransaction()
        {
            Log("TryAbort");
            bool result = false;
            if (IsVerified && _TerminalApi != null)
            {
                _TerminalApi.Abort(CreateAbortParameters());
                Log("_TerminalApi.Abort(CreateAbortParameters());");
                result = true;
                CurrentState = VerifoneTerminalStates.InAbort;
            }

            return result;
        }

        /// <summary>
        /// Sets LoggedOn immediately rather than waiting for the reset result, whose handlers only
        /// log.
        /// </summary>
        public bool TryResetContext()
        {
            Log("TryResetContext");
            bool result = false;
            if (IsVerified && _TerminalApi != null)
            {
                _TerminalApi.ResetContext(CreateResetContextParameters(), this);
                Log("_TerminalApi.ResetContext(CreateResetContextParameters());");
                result = true;
                CurrentState = VerifoneTerminalStates.LoggedOn;
            }
            return result;
        }

        #endregion

        #region ISemiIntegratedPaymentTerminal implementation

        /// <summary>
        /// Aborts the terminal while a card read, purchase or abort is in progress. In other states
        /// it resets the terminal context and clears the card reader status text.
        /// </summary>
        public void ClearPaymentScreen()
        {
            Log("ClearPaymentScreen()");

            if (CurrentState == VerifoneTerminalStates.InTransaction ||
                CurrentState == VerifoneTerminalStates.WaitingForCard ||
                CurrentState == VerifoneTerminalStates.InAbort)
            {
                TryCancelPaymentTransaction();
            }
            else
            {
                TryResetContext();
                AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);
            }
        }

        /// <summary>
        /// Only logs; no terminal request is sent for end of shift.
        /// </summary>
        public void TryEndOfShiftReconciliation()
        {
            Log("TryEndOfShiftReconciliation()");

            // api doesn't have any end of shift commands.
        }

        /// <summary>
        /// Reverses a purchase only when its TransactionId equals the last successful terminal
        /// transaction id in storage, and when both its authorisation date and TID are present. A
        /// reversal is therefore only possible for the latest approved purchase.
        /// </summary>
        public bool TryPaymentReversal(AuthorizationResult authResult)
        {
            bool result = false;
            Log("TryPaymentReversal");
            if (authResult != null && authResult.TransactionId != null && !string.IsNullOrWhiteSpace(AppState.Storage.LastSuccesfulPaymentTerminalTransactionId)
                && !string.IsNullOrWhiteSpace(authResult.AuthorisationDate) && authResult.TID != null &&
                AppState.Storage.LastSuccesfulPaymentTerminalTransactionId.CompareTo(authResult.TransactionId) == 0)
            {
                Log("TryPaymentReversal for transactionid: " + AppState.Storage.LastSuccesfulPaymentTerminalTransactionId);

                if (!string.IsNullOrWhiteSpace(authResult.AuthorisationDate))
                {

                    // ParseExact yields a DateTime of Unspecified kind, which ToLocalTime treats
                    // as UTC and converts to local time before it is used as the terminal
                    // transaction timestamp.
                    var dt = DateTime.ParseExact(authResult.AuthorisationDate, AuthorisationDateFormat, CultureInfo.InvariantCulture).ToLocalTime();
                    // Setting the job number lets the REFUND success handler recognise the current
                    // job and restart its payment process.
                    _CurrentJobNumber = authResult.JobNumber;
                    result = TryReversal(authResult.TransactionId, dt, authResult.TID, authResult.TransactedCardAmount);
                }
            }



            return result;
        }

        public bool SupportsEndOfShiftReconciliation => true;

        // This function is called when the back button is pressed in the card processor view
        // or the driver manually starts the card processor using the green button
        public bool TryUpdatePaymentDetails(JobData jobData, PaymentData paymentOptions)
        {
            // Runs only while the terminal API exists. Otherwise it returns false and nothing
            // changes.
            var result = false;
            Log("TryUpdatePaymentDetails()");
            if (IsVerified && _TerminalApi != null)
            {
                // A pending account payment needs no card read, so the terminal context is reset
                // and the status text cleared instead.
                if (paymentOptions.IsAccountPaymentPending)
                {
                    TryResetContext();
                    AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);
                }
                else
                {
                    // After an abort, the first call only returns the state to LoggedOn and
                    // returns false, so the next call can start a new payment.
                    if (CurrentState == VerifoneTerminalStates.InAbort)
                    {
                        CurrentState = VerifoneTerminalStates.LoggedOn; // The driver cannot pass
                        return false;
                    }

                    if (CurrentState == VerifoneTerminalStates.InTransaction)
                    {
                        TryCancelPaymentTransaction(); //<-- if a transaction is in progress but wasn't started from this app?
                    }

                    // A refused start, for example because of a zero amount or a card read already
                    // pending, clears the status text shown to the driver.
                    if (TryStartPaymentProcess(jobData, paymentOptions))
                        result = true;
                    else
                        AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);
                }
            }
            return result;
        }

        /// <summary>
        /// Stays empty until a connect event has supplied terminal information.
        /// </summary>
        public string GetSerialNumber(bool friendlyName = false)
        {
            return _TerminalInformation?.SerialNumber ?? "";
        }


        #endregion

        #region configuration update


        /// <summary>
        /// Reads the optional settings: currency, reversal pin, printer line width and Vim log
        /// level. Currency and pin apply to the next request; log level applies at the next Init;
        /// line width applies at the next login.
        /// </summary>
        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();

            // Enum.TryParse here is case-sensitive, so the currency value must match the enum name
            // exactly, such as "AUD".
            if (_ConfigurationParameters.ContainsKey("currency") && Enum.TryParse(_ConfigurationParameters["currency"], out CurrencyType currency))
            {
                _Currency = currency;
                Log("setting currency to " + _Currency.ToString());
            }

            // The pin is stored even when it is blank. A blank pin makes NUMERIC prompts fall back
            // to asking the driver.
            if (_ConfigurationParameters.ContainsKey("reversalpin"))
            {
                _AdminPin = _ConfigurationParameters["reversalpin"];
                if (!string.IsNullOrWhiteSpace(_AdminPin))
                {
                    Log("picked up a reversal pin from config");
                }
            }


            // Only a positive integer is accepted, so "0", a negative value or text leaves the
            // previous width in place.
            if (_ConfigurationParameters.TryGetValue("PrinterLineWidth", out string printerWidthstring)
                && int.TryParse(printerWidthstring, out int printerWidthNumeric)
                && printerWidthNumeric > 0)
            {
                _PrinterLineWidth = printerWidthNumeric;
                Log("setting ECR printer line width to " + _PrinterLineWidth.ToString());
            }

            // The value is upper-cased before parsing, so "info" becomes "INFO".
            if (_ConfigurationParameters.TryGetValue("LogLevel", out string loglevel)
                && Enum.TryParse(loglevel.ToUpper(), out VimLogLevel configuredLogLevel))
            {
                _LogLevel = configuredLogLevel;
                Log("setting vim log level to " + _LogLevel.ToString());
            }
        }


        #endregion

        #region NativeBluetoothDevice overrides


        public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.External;

        /// <summary>
        /// The connection is reported as up exactly when a terminal has been verified through a
        /// connect callback.
        /// </summary>
        public override bool IsSocketConnected => IsVerified;

        /// <summary>
        /// Clears the status text and runs Init synchronously, then returns a completed ValueTask.
        /// The actual connection arrives later through callbacks.
        /// </summary>
        public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
        {
            Log("ConnectAction");

            AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);

            Init();

            return default;
        }

        /// <summary>
        /// Releases the payment lock and sets the state to Disconnected before Deinit runs. Because
        /// Disconnected is below LoggedOn, the LogoffFromTerminal call inside Deinit then sends no
        /// logout request.
        /// </summary>
        public override ValueTask DisconnectActionAsync(bool isManualAction)
        {
            Log("DisconnectAction");

            AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);

            AppState.Jobs.ReleasePaymentLock();
            IsVerified = false;
            CurrentState = VerifoneTerminalStates.Disconnected;

            Deinit();

            return default;
        }

        /// <summary>
        /// Offers two fixed entries, a blank one and the external dummy address, and after 200 ms
        /// selects the first entry. The connection status check is started without being awaited.
        /// </summary>
        public override async Task RefreshDeviceAddressesAsync()
        {
            var bondedDeviceAddresses = new List<TransportLayerAddressData>()
            {
                new ()
                {
                    Name    = "",
                    Address = ""
                },
                new ()
                {
                    Name    = AppState.Language.External,
                    Address = EXTERNAL_DUMMY_ADDRESS
                },
            };

            this.BondedDeviceAddresses = bondedDeviceAddresses.ToImmutableList();

            await Task.Delay(200);

            SelectedDeviceAddressData = bondedDeviceAddresses.First();
            CheckConnectionStatusAsync();
        }

        #endregion




        #region vim2 callbacks 

        #region terminal connect 

        /// <summary>
        /// Accepts the terminal and records its information and serial number. The API needed for
        /// requests comes later in OnTerminalReady.
        /// </summary>
        public void OnTerminalConnect(TerminalConnectEvent tcEvent)
        {
            Log("OnTerminalConnect");
            
            IsVerified = true;
            CurrentState = VerifoneTerminalStates.Connected;
            tcEvent.AcceptTerminal();
            _TerminalInformation = tcEvent.TerminalInformation;
            AppState.Storage.PaymentSerialNumber = tcEvent.TerminalInformation.SerialNumber;
        }

        /// <summary>
        /// Obtains the API that every request method checks for. Login happens here only if the
        /// vehicle is already logged on; otherwise it waits for Vehicle_LogonStatusChanged.
        /// </summary>
        public void OnTerminalReady(TerminalReadyEvent readyEvent)
        {
            Log("OnTerminalReady");
            try
            {
                var terminal = readyEvent.Terminal;
                _TerminalApi = terminal.GetVimApi(this);
                if (AppState.Vehicle.IsLoggedOn)
                {
                    LoginToTerminal();
                }
            }
            catch (Exception x)
            {
                Log("OnTerminalReady Exception" + x.Message);
            }
        }

        /// <summary>
        /// An error clears the verified flag only before the API has been obtained. Errors raised
        /// after OnTerminalReady are only logged.
        /// </summary>
        public void OnVimError(VimErrorEvent Event)
        {
            Log("OnVimError " + Event.ErrorMessage);
            if (_TerminalApi == null)
            {
                IsVerified = false;
                CurrentState = VerifoneTerminalStates.Disconnected;
            }

        }

        /// <summary>
        /// CONNECTED refreshes the terminal information and marks the terminal verified. Every
        /// other type is treated as a disconnection, which reports any running purchase as failed
        /// and tears down the Vim instance.
        /// </summary>
        public void OnConnectionChangedEvent(ConnectionChangedEvent connectionChangedEvent)
        {
            // One of 5 different connection events (connect/disconnect/reconnect/retry etc)

            var logstring = "OnConnectionChangedEvent : " + connectionChangedEvent.Type.ToString();
            Log(logstring);

            switch (connectionChangedEvent.Type)
            {
                case ConnectionChangedEventType.CONNECTED:
                    _TerminalInformation = connectionChangedEvent.TerminalInformation;
                    AppState.Storage.PaymentSerialNumber = connectionChangedEvent.TerminalInformation.SerialNumber;
                    IsVerified = true;
                    CurrentState = VerifoneTerminalStates.Connected;

                    break;
                default:
                    OnTerminalDisconnection(logstring);
                    break;
            }

        }

        /// <summary>
        /// Only logged; a communication error does not change state.
        /// </summary>
        public void OnCommunicationErrorEvent(CommunicationErrorEvent communicationErrorEvent)
        {
            // tell the driver ? 
            Log("OnCommunicationErrorEvent :" + communicationErrorEvent.Details);
        }

        public void OnCardEvent(CardEvent cardEvent)
        {
            Log("OnCardEvent :" + cardEvent.Type.ToString());
        }

        public void OnTerminalMaintenanceEvent(MaintenanceEvent maintenanceEvent)
        {
            Log("OnTerminalMaintenanceEvent : type" + maintenanceEvent.Type.ToString() + " details:" + maintenanceEvent.Details);
        }

        public void OnBarcodeScanEvent(BarcodeScanEvent barcodeScanEvent)
        {
            Log("OnBarcodeScanEvent: ..this will never happen as we don't ahve a barcode reader");
        }

        public void OnAccountSearchEvent(AccountSearchEvent accountSearchEvent)
        {
            Log("OnAccountSearchEvent " + accountSearchEvent.AccountSearchCriteria.AccountIdSearchString);
        }

        #endregion

        #region timeout 

        /// <summary>
        /// A timeout is handled as a disconnection, so a running purchase for the current job is
        /// reported as failed and the device is torn down.
        /// </summary>
        public void OnTimeout(TimeoutReason reason)
        {
            // is this possible, timeout on the tablet, or terminal sulks ? 

            var logstring = "Timeout: " + reason.ToString();
            Log(logstring);

            OnTerminalDisconnection(logstring);
        }

        #endregion

        #region input request 
        /// <summary>
        /// Answers terminal prompts. PASSWORD always gets an empty reply; CONFIRM is accepted
        /// automatically during a purchase and asked of the driver otherwise; NUMERIC uses the
        /// configured pin when there is one; SIGNATURE is answered with an empty bitmap marked
        /// verified; and any other type is cancelled.
        /// </summary>
        public void OnInputRequest(InputRequestData requestData, IInputReceiver inputReceiver)
        {
            var logstring = "Input Request: InputType: {0}, InputString: {1}, DeviceType: {2}, DisplayOutput: {3}";
            Log(string.Format(logstring,
                requestData.InputType.ToString(),
                requestData.DefaultInputString,
                requestData.DeviceType.ToString(),
                requestData.DisplayOutput.ToString()));

            switch (requestData.InputType)
            {
                case InputRequestType.PASSWORD:
                    // we dont support a payment terminal password, if thats going to start popping up, then something is busted
                    // respond as if we have accepted it, allow the mode to exit with invalid pin.
                    inputReceiver.InputText("");
                    break;
                case InputRequestType.CONFIRM:
                    // this is a bit arbitary, but if we already have a transation then confirm it, otherwise say no to this

                    if (CurrentState == VerifoneTerminalStates.InTransaction)
                    {
                        inputReceiver.InputConfirmation(ConfirmType.OK); // confirm ? 
                    }
                    else
                    {
                        // The driver's Yes or No goes straight to the input receiver, so the
                        // terminal waits until the driver answers.
                        var messageResponses = new List<MessageResponse>(2)
                            {   new MessageResponse(AppState.Language.No, BaseViewModel.Color_DefaultButton, ()=> {inputReceiver.InputConfirmation(ConfirmType.CANCEL); }) ,
                        new MessageResponse(AppState.Language.Yes, BaseViewModel.Color_BrandBlue, ()=> {inputReceiver.InputConfirmation(ConfirmType.OK); })};

                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Payment_Terminal,
                                                                requestData.DisplayOutput.Content.Text.PlainText, //It should only be limited to 23~24 Alphanumeric characters
                                                                messageResponses.ToArray());

                    }


                    break;

                case InputRequestType.NUMERIC:
                    // message to user , no input from tablet USB keyboard 
                    if (!string.IsNullOrWhiteSpace(_AdminPin))
                    {
                        Log("using configured reversal pin");
                        inputReceiver.InputText(_AdminPin);
                    }
                    else
                    {
                        Log("no configured reversal pin, asking driver");
                        RequestInput(requestData, inputReceiver);
                    }
                    break;
                case InputRequestType.TEXT:
                    // message to user , no input from tablet USB keyboard 
                    RequestInput(requestData, inputReceiver);
                    break;
                case InputRequestType.SIGNATURE:
                    Log("won't set the signature ? yet ? ");
                    inputReceiver.InputSignature(new Signature.Builder()
                         .ImageFormat(ImageFormatType.BIT_MAP) //(BITMAP only supported format in this sample implementation)
                         .ImageData(null)
                         .Verified(true)
                         .Build());
                    break;
                default:
                    inputReceiver.InputCancel();
                    break;
            }
        }
        public void OnInputRequestAborted(InputRequestAbortedData requestAbortedData)
        {
            Log("Input Request Aborted");
        }
        #endregion

        #region display request 
        /// <summary>
        /// Joins the plain-text lines of a display request into the card reader status text.
        /// Outputs in other formats are skipped, so a request with no plain text clears the status.
        /// </summary>
        public void OnDisplayRequest(DisplayRequestData requestData)
        {
            var sb = new StringBuilder();

            foreach (DisplayOutput displayOutput in requestData.DisplayOutput)
            {
                if (displayOutput.Content.Format == DisplayFormatType.PLAIN_TEXT)
                {
                    sb.AppendLine(displayOutput.Content.Text.PlainText);
                    Log("OnDisplayRequest --> " + displayOutput.Content.Text.PlainText);
                }
            }

            AppState.Devices.RaiseCardReaderStatusChanged(sb.ToString().TrimEnd('\n'), 0, 0);

        }
        #endregion

        #region print request 
        /// <summary>
        /// Reports success only when there is text and a printer is connected. The status shows the
        /// printing message during the print and is then cleared.
        /// </summary>
        public void OnPrintRequest(PrintRequestData requestData, IPrintReceiver printReceiver)
        {
            Log("OnPrintRequest --> " + requestData.Content.Text.PlainText);

            var textToPrint = requestData.Content.Text.PlainText;

            if (!string.IsNullOrWhiteSpace(textToPrint)
                && AppState.Devices.IsPrinterConnected)
            {
                AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Printing, 0, 0);
                AppState.Devices.PrintText(textToPrint);
                AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);
                printReceiver.PrintSuccess();
            }
            else
            {
                printReceiver.PrintFailure();

            }
        }
        #endregion

        #region login result 
        /// <summary>
        /// Records the terminal model and firmware, resets the logout retries and enters LoggedOn.
        /// It then asks for the status of any transaction whose ServiceId is still stored, so a
        /// purchase interrupted before its result arrived is resolved in
        /// OnSuccess(TransactionStatusResult).
        /// </summary>
        public void OnSuccess(LoginResult result)
        {
            // Terminal manufacturer, terminal software name (like “VIM”), terminal software version,
            //    terminal serial number, terminal model name.
            // 
            // result.TerminalSoftwareManufacturer,  result.TerminalSoftwareName, result.TerminalSoftwareVersion

            Log("Login success: " + result.TerminalSoftwareManufacturer + " " + result.TerminalSoftwareName + " " + result.TerminalSoftwareVersion);
            AppState.Storage.PaymentTerminalModel = result.TerminalSoftwareManufacturer;
            AppState.Storage.PaymentTerminalFirmwareVersion = result.TerminalSoftwareName + " " + result.TerminalSoftwareVersion;
            logoutRetryCount = 0;
            CurrentState = VerifoneTerminalStates.LoggedOn;
            RequestTransactionStatus(AppState.Storage.CurrentPaymentTerminalTransactionId); // See Payment.AuthorizationService for how we handle this


        }


        /// <summary>
        /// Falls back to Connected, so LoggedOnToTerminal is false until another login succeeds.
        /// </summary>
        public void OnFailure(LoginFailureResult result)
        {
            Log("Login fail: " + result.Error.ToString() + " " + result.AdditionalReason);
            CurrentState = VerifoneTerminalStates.Connected;
        }

        #endregion

        #region logout result 

        public void OnSuccess(LogoutResult result)
        {
            Log("Logout success");
            logoutRetryCount = 0;
            CurrentState = VerifoneTerminalStates.Connected;

        }

        /// <summary>
        /// Retries while the counter is at most 3. The first logoff makes the counter 1, so
        /// failures at 1, 2 and 3 are retried and the failure at 4 stops, giving four attempts in
        /// all. Each retry blocks the callback thread for 3 s.
        /// </summary>
        public void OnFailure(LogoutFailureResult result)
        {
            Log("Logout fail " + result.Error.ToString() + "  retry count: " + logoutRetryCount.ToString());

            // are we allowed to give up at some point ?
            if (logoutRetryCount <= 3)
            {
                Task.Delay(3000).Wait();
                LogoffFromTerminal();
            }
            else
            {
                CurrentState = VerifoneTerminalStates.Connected;
            }
        }
        #endregion

        #region reconciliation result 
        /// <summary>
        /// Formats the reconciliation totals into a text report, one section per card brand and
        /// instrument with count and amount lines per transaction type, and sends it to the
        /// printer.
        /// </summary>
        public void OnSuccess(ReconciliationResult result)
        {
            var receipt = new StringBuilder();


            var receiptType = result.ReconciliationType;
            var totals = result.TransactionTotals;

            Log("Recon success. type:" + receiptType.ToString() + " Total number of totals: " + totals.Count.ToString());

            receipt.Append("==RECONCILIATION==\n\n");
            receipt.Append("Type    : " + receiptType.ToString() + "\n");
            receipt.Append("Totals  : " + totals.Count.ToString() + "\n");

            foreach (TransactionTotal total in totals)
            {
                var instrumentType = total.PaymentInstrumentType;
                var reconId = total.HostReconciliationId;
                var brand = total.CardBrand;
                var currencyType = total.PaymentCurrency;

                Log("          instrumentType " + instrumentType.ToString() +
                    " hostReconciliationId:" + reconId.ToString() +
                    " cardBrand:" + brand + " currencyType" + currencyType.ToString());

                receipt.Append("\n----------------------\n");

                receipt.Append("Brand   : " + brand + "\n");
                receipt.Append("Type    : " + instrumentType.ToString() + "\n");
                receipt.Append("Recon ID: " + reconId.ToString() + "\n");

                foreach (PaymentTotal paymentTotal in total.PaymentTotals)
                {

                    var transType = paymentTotal.TransactionTotalType;
                    var transCount = paymentTotal.TransactionCount;
                    var transTotal = paymentTotal.TransactionAmount;

                    Log("                  transtype: " + transType.ToString() + "  count: " + transCount.ToString() + " total amount" + transTotal.ToCurrencyString(false));

                    receipt.Append("\n");
                    receipt.Append("    trans type : " + transType.ToString() + "\n");
                    receipt.Append("    trans count: " + transCount.ToString() + "\n");
                    receipt.Append("    trans total: " + transTotal.ToCurrencyString(false) + "\n");

                }

            }
            receipt.Append("\n==END RECONCILIATION==\n");
            AppState.Devices.PrintText(receipt.ToString());
        }

        /// <summary>
        /// Prints the error and the additional reason. The state is not changed.
        /// </summary>
        public void OnFailure(ReconciliationFailureResult result)
        {
            Log("Recon failure " + result.Error.ToString());
            AppState.Devices.PrintText("Reconciliation Failure\n" + result.Error.ToString() + "\n" + result?.AdditionalReason + "\n");
        }
        #endregion

        #region transaction result 
        public void OnSuccess(TransactionResult result)
        {
            // result is a transaction successful message
            //example result:

            //  TransactionResult: TransactionResult: TransactionType=PURCHASE, ServiceId=123456, EcrId=666, 
            //           TerminalId=1, TerminalTransactionId=TerminalTransactionId: Id=20, TerminalTransactionId: 20, Timestamp=2018-11-06T09:37:43.333Z, 
            //           EcrTransactionId=EcrTransactionId: Id=1, TerminalTransactionId: 1, Timestamp=2018-11-06T09:37:36.876Z,
            //           AcquirerTransactionId=null, AuthorizedAmount=134.65, TipAmount=0, CashbackAmount=0, LoyaltyResults=[],
            //           ApprovalCode=A114226, PaymentInstrumentData=PaymentInstrumentData: CardData: AmexCardData ...

            // so ..... how do we track this back to a job when this is used for another service/job ?? 
            Log(string.Format("Transaction Sucess: {0}", result.ToString()));
            // Clears the stored ServiceId only when it belongs to this result, so a later status
            // query after reconnect is not sent for a finished purchase.
            if (result.TransactionType == TransactionType.PURCHASE)
            {
                if (AppState.Storage.CurrentPaymentTerminalTransactionId == result.ServiceId)
                {
                    AppState.Storage.CurrentPaymentTerminalTransactionId = "";
                }
            }
            if (result.TransactionType == TransactionType.PURCHASE)
            {
                if (AppState.Jobs.TryGetCurrentJob(out var job))
                {
                    // is this the current job that we tried to request a transaction for ? what if its some other transaction . 
                    if (result.EcrTransactionId.Id.StartsWith(job.JobNumber.ToString()))
                    {
                        AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Payment_Authorized, 0, 0);
                        // Storing the terminal transaction id is what TryPaymentReversal later
                        // compares against, so only this purchase can be reversed.
                        AppState.Storage.LastSuccesfulPaymentTerminalTransactionId = result.TerminalTransactionId.Id; //<-- needed for reversal transaction
                        AppState.Jobs.ReleasePaymentLock();

                        CurrentState = VerifoneTerminalStates.LoggedOn; // for now lets set the state. might have to sit in a separate transaction state until we get all our receipts

                        // A signature counts as required if any receipt asks for one.
                        bool signatureRequired = result.Receipts.Any(x => x.SignatureRequired.HasValue && x.SignatureRequired.Value);

                        var c = new CreditCardPaymentDetails
                        {
                            TransactionStatus = result.ApprovalCode,

                            AuthorizationResult = new AuthorizationResult
                            {
                                JobNumber = job.JobNumber,
                                SignatureRequired = signatureRequired,
                                TransactionId = result.TerminalTransactionId.Id,
                                AcquirerTransactionId = result.AcquirerTransactionId?.Id,
                                TransactedCardAmount = result.AuthorizedAmount,
                                AuthorisationDate = result.TerminalTransactionId.Timestamp.ToString(AuthorisationDateFormat),
                                AuthorisationCode = result.ApprovalCode,
                                TruncatedPAN = result.PaymentInstrumentData.CardData.MaskedPan,
                                CardType = result.PaymentInstrumentData.CardData.PaymentBrand,
                                TID = result.TerminalId
                            },

                            PaymentMethod = CreditCardPaymentDetails.PaymentMethodType.Unknown,
                            IsRideCard = false,

                            ReceiptNumber = result.EcrTransactionId.Id + result.EcrTransactionId.Timestamp.ToString(AuthorisationDateFormat),   // not sure if this concatentation will be sufficient

                            TransactionApprovedReceipt = WriteOutReceipts(result.Receipts),
                        };

                        // The card fee is whatever was authorised beyond the fare and tip. For
                        // example, an authorised amount of 51.75 with a tip of 0 and _AmountToPay
                        // of 50.00 gives a card fee of 1.75.
                        PaymentData pd = new PaymentData
                        {
                            TotalPaymentDueExTipExCardFee = _AmountToPay,
                            RequestedTip = result.TipAmount,
                            CardFee = result.AuthorizedAmount - (_AmountToPay + result.TipAmount)
                        };

                        c.SetPaymentData(pd);

                        AppState.Jobs.TrySetApprovedCreditCardOnJob(c, out var errorMessage, signatureRequired, true, true);
                    }
                }

            }
            else if (result.TransactionType == TransactionType.REFUND)
            {
                // Reversal receipts are collected and printed only when a printer is connected,
                // but the buffer is cleared either way.
                _SavedReceipt += WriteOutReceipts(result.Receipts);

                // Printing always must be excpected.
                // Currently it assumes, that printing is success, and if AppState.Devices.PrintText would throw exception,
                // then all operation here become locked.
                if (!string.IsNullOrWhiteSpace(_SavedReceipt))
                {
                    Log("PrintText: " + _SavedReceipt);
                    if (AppState.Devices.IsPrinterConnected)
                    {
                        AppState.Devices.PrintText(_SavedReceipt);
                    }
                    _SavedReceipt = "";
                }

                AppState.Jobs.ReleasePaymentLock();

                // The job-specific steps run only when the current job is the one the reversal was
                // started for, which TryPaymentReversal sets through _CurrentJobNumber.
                if (AppState.Jobs.TryGetCurrentJob(out var job) && job.JobNumber == _CurrentJobNumber)
                {
                    // is this the current job that we tried to request a transaction for ? what if its some other transaction . 
                    if (result.EcrTransactionId.Id.StartsWith(_CurrentJobNumber.ToString()))
                    {
                        AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Payment_Sucessfully_Reversed, 0, 0);

                        // The stored transaction id is cleared only when the card was actually
                        // removed from the job, so a failed removal leaves the reversal available.
                        if (AppState.Jobs.TryRemoveReversedCreditCardFromCurrentJob(AppState.Storage.LastSuccesfulPaymentTerminalTransactionId))
                        {
                            AppState.Storage.LastSuccesfulPaymentTerminalTransactionId = "";
                        }
                    }

                    // After a reversal, the job's payment is restarted at once so that a new card
                    // can be presented. If that cannot start, the device returns to LoggedOn with
                    // no job.
                    if (!TryStartPaymentProcess(job, job.GetPaymentData()))
                    {
                        CurrentState = VerifoneTerminalStates.LoggedOn;
                        _CurrentJobNumber = 0;
                    }
                }
                else
                {
                    CurrentState = VerifoneTerminalStates.LoggedOn;
                }

                // When the ECR transaction id parses as a job number that can be found, the server
                // is told that the reversal finished, with the terminal id, transaction id,
                // timestamp and amount.
                if (result.EcrTransactionId != null &&
                    ulong.TryParse(result.EcrTransactionId.Id, out var jobNumber) &&
                    AppState.Jobs.TryGetJob(jobNumber, false, out job))
                {
                    // Here we should send the errors with corresponding statuses to the server

                    var logstring = "terminalId: {0}, transactionId: {1}, transactionDateTime: {2}, amount: {3}";
                    var logstringPrms = new object[]
                    {
                        result.TerminalId,
                        result.TerminalTransactionId.Id,
                        result.TerminalTransactionId.Timestamp.ToString(),
                        result.AuthorizedAmount.ToString()
                    };

                    var reversalTransactionSuccessDescriptionString = string.Format(logstring, logstringPrms);

                    // We send a request to API to mark this as a reversal of an attempted transaction
                    AppState.CommsUdp.SendCreditCardTransactionReversalNotification(job.JobIndex, jobNumber, ActionType.Finished, reversalTransactionSuccessDescriptionString);
                }
            }
        }



        /// <summary>
        /// Handles failed purchases and reversals in the same way at the end: it prints any
        /// receipts, releases the payment lock and returns to LoggedOn. While the payment view is
        /// open it then restarts the payment process for the current job, and resets the context if
        /// that cannot start.
        /// </summary>
        public void OnFailure(TransactionFailureResult result)
        {

            var text = "";
            Log(string.Format("Transaction Failure: {0}", result.ToString()));

            // The ServiceId is cleared before the type check, so it is cleared for every failed
            // transaction type that matches.
            if (AppState.Storage.CurrentPaymentTerminalTransactionId == result.ServiceId)
            {
                AppState.Storage.CurrentPaymentTerminalTransactionId = "";
            }

            if (result.TransactionType == TransactionType.PURCHASE)
            {
                switch (result.Error)
                {
                    case FailureErrorType.AUTHORIZATION_DECLINED:
                    case FailureErrorType.CUSTOMER_CARD_DECLINED:
                    case FailureErrorType.CUSTOMER_PAYMENT_OTHER:
                        AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Payment_Rejected, 0, 0);
                        break;
                    case FailureErrorType.ABORTED_BY_CASHIER:
                    case FailureErrorType.ABORTED_BY_CUSTOMER:
                        AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Transaction_Cancelled, 0, 0);
                        break;
                    // An abort sent by this app leaves the status text unchanged.
                    case FailureErrorType.ABORTED_BY_ECR:
                        break;
                    default:
                        AppState.Devices.RaiseCardReaderStatusChanged(String.Format("{0}({1} {2})",
                            AppState.Language.Payment_Terminal_Error,
                            result.Error.ToString(),
                            result.AdditionalReason), 0, 0);
                        break;
                }

                text = WriteOutReceipts(result.Receipts);
            }
            // Check if the driver requested a payment, or if the system is currently trying a reversal transaction.
            else if (result.TransactionType == TransactionType.REFUND)
            {
                // A failed reversal is reported to the server as Failed only when its ECR
                // transaction id parses as a known job number. The driver is shown the failure
                // message in every case.
                if (result.EcrTransactionId != null &&
                    ulong.TryParse(result.EcrTransactionId.Id, out var jobNumber) &&
                    AppState.Jobs.TryGetJob(jobNumber, false, out var job))
                {
                    var logstring = "terminalId: {0}, transactionId: {1}, transactionDateTime: {2}, error: {3}, additionReason: {4}";
                    var logstringPrms = new object[]
                    {
                        result.TerminalId,
                        result.TerminalTransactionId.Id,
                        result.TerminalTransactionId.Timestamp.ToString(),
                        result.Error.ToString(),
                        result.AdditionalReason
                    };

                    var reversalTransactionErrorDescriptionString = string.Format(logstring, logstringPrms);

                    // We send a request to API to mark this as a reversal of an attempted transaction
                    AppState.CommsUdp.SendCreditCardTransactionReversalNotification(job.JobIndex, jobNumber, ActionType.Failed, reversalTransactionErrorDescriptionString);
                }

                AppState.Devices.RaiseCardReaderStatusChanged(AppState.Language.Reversal_Failed, 0, 0);

                text = WriteOutReceipts(result.Receipts);
            }

            _SavedReceipt += text;

            // Printing always must be excpected.
            // Currently it assumes, that printing is success, and if AppState.Devices.PrintText would throw exception,
            // then all operation here become locked.
            if (!string.IsNullOrWhiteSpace(_SavedReceipt))
            {
                Log("PrintText: " + _SavedReceipt);
                if (AppState.Devices.IsPrinterConnected)
                {
                    AppState.Devices.PrintText(_SavedReceipt);
                }
                _SavedReceipt = "";
            }

            AppState.Jobs.ReleasePaymentLock();

            CurrentState = VerifoneTerminalStates.LoggedOn;

            // A decline on the payment view goes straight back to a new card read, so the driver
            // can try another card without restarting the flow.
            if (AppState.PageNav.IsOnPaymentView && AppState.Jobs.TryGetCurrentJob(out var currentJob) &&
                 !TryStartPaymentProcess(currentJob, currentJob.GetPaymentData()))
            {
                TryResetContext();
            }


        }
        #endregion

        #region transaction status result 
        /// <summary>
        /// Resolves a status query sent after login. An approved purchase that has no finalized
        /// card on its job with the same approval code is reversed. In both the approved and the
        /// failed case, the matching stored ServiceId is cleared.
        /// </summary>
        public void OnSuccess(TransactionStatusResult result)
        {

            //example result, basically give you the two above messages again.for TransactionSucess and TransactionFailure


            Log(string.Format("Transaction status query success: IsSuccessful = {0}", result.IsTransactionSuccess));
            if (result.IsTransactionSuccess)
            {
                if (result.TransactionResult != null)
                {
                    Log(string.Format("Transaction success: {0}", result.TransactionResult.ToString()));

                    if (AppState.Storage.CurrentPaymentTerminalTransactionId == result.TransactionResult.ServiceId)
                    {
                        AppState.Storage.CurrentPaymentTerminalTransactionId = "";
                    }

                    // The job is found by parsing the ECR transaction id as a job number. A
                    // purchase already finalized on that job is recognised by its approval code
                    // and left alone.
                    if (ulong.TryParse(result.TransactionResult.EcrTransactionId.Id, out var jobNumber) &&
                        AppState.Jobs.TryGetJob(jobNumber, false, out var job) &&
                        job.FinalizedCreditCards.FirstOrDefault(x => x.AuthorizationResult?.AuthorisationCode != null && x.AuthorizationResult.AuthorisationCode == result.TransactionResult.ApprovalCode) == null)
                    {
                        // Had to do this because drivers can requery the transaction status after arriving at the job later.
                        // When this happens, the transaction is successful but it's not reoprated anywhere,
                        //   (because the server's already finished).
                        // To handle this correctly, we should revert the transaction
                        Log("Transaction has been approved by payment back-end, but was not propagated into Driver App. Reverting it now...");

                        // The reversal below is assumed to work in these conditions 99% of the time,
                        //    so the Transaction Status button could be just REMOVED
                        // This removal of a button may be a separate task

                        TryReversal(result.TransactionResult.TerminalTransactionId.Id, result.TransactionResult.TerminalTransactionId.Timestamp, result.TerminalId, result.TransactionResult.AuthorizedAmount);
                    }
                }
            }
            else
            {
                if (result.TransactionFailureResult != null)
                {
                    Log(string.Format("Transaction Failure: {0}", result.TransactionFailureResult.ToString()));

                    if (AppState.Storage.CurrentPaymentTerminalTransactionId == result.TransactionFailureResult.ServiceId)
                    {
                        AppState.Storage.CurrentPaymentTerminalTransactionId = "";
                    }
                }
            }

        }

        /// <summary>
        /// Clears the stored ServiceId on any query failure, so the same query is not repeated at
        /// the next login.
        /// </summary>
        public void OnFailure(TransactionStatusFailureResult result)
        {
            Log("Transaction status query failure: " + result.Error.ToString() + " " + result.AdditionalReason);

            AppState.Storage.CurrentPaymentTerminalTransactionId = "";
        }


        #endregion

        #region card info result
        /// <summary>
        /// Continues the payment once a card has been read, and does nothing when no amount is
        /// pending. A card in the ride-card BIN range is added to the job as an account card; any
        /// other card gets its surcharge added and the purchase started.
        /// </summary>
        public void OnSuccess(CardInfoResult result)
        {
            Log("GetCardinfo Success " + result.PaymentInstrumentData.CardData.PaymentBrand +
                                    " " + result.PaymentInstrumentData.CardData.MaskedPan +
                                    " loyalty account: " + result.LoyaltyAccounts.Count.ToString());

            if (_AmountToPay != 0)
            {
                decimal amountToPayWithSurcharge = _AmountToPay;

                // The context is reset first because, as the inner comment states, no new API call
                // can start until GetCardInfo has finished.
                if (AuthorizationService.IsRideCardBINRange(result.PaymentInstrumentData.CardData.MaskedPan))
                {
                    // Sent to reset payment processor context...
                    // Note: We can't start a new call to the payment processor API
                    //   until the call to GetCardInfo finish.
                    TryResetContext();

                    if (AppState.Jobs.TryGetCurrentJob(out var jobData))
                    {
                        if (!jobData.CanAddAccount)
                        {
                            // Dissalow to add account to job when current job cannot have accounts added, such as surcharge or in a trip pack.
                            AppState.Devices.RaiseCardReaderStatusChanged("", 0, 0);
                            AppState.Messages.DisplayImmediateNotification(AppState.Language.Error, AppState.Language.Cannot_add_account_card_payment,
                                                                           autoDismissSeconds: -1,
                                                                           PriorityMessageType.Cross);
                            return;
                        }

                        // If the terminal supplies no full PAN, the ride card is not added and no
                        // purchase starts.
                        if (result.PaymentInstrumentData.CardData.SensitiveCardData != null && !String.IsNullOrWhiteSpace(result.PaymentInstrumentData.CardData.SensitiveCardData.Pan))
                        {
                            string pan = result.PaymentInstrumentData.CardData.SensitiveCardData.Pan;
                            string expirationDate = result.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate;
                            // Prefixing "20" turns the terminal's year-month text into a
                            // four-digit year, parsed as the first day of that month. Any text
                            // that does not fit the pattern stops the flow with an error message.
                            if (!DateTime.TryParseExact("20" + expirationDate, "yyyyMM", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime expirationDateTime))
                            {
                                Logger.LogError(LogType.Error.ToString(), "Failed to parse expiry date text provided by Verifone terminal: " + expirationDate);
                                AppState.Messages.DisplayImmediateNotification(AppState.Language.Error, string.Format(AppState.Language.Invalid_expiration_date, expirationDate),
                                                                               autoDismissSeconds: -1,
                                                                               PriorityMessageType.Cross);
                                return;
                            }

                            // We allow the driver to use the card as long as the expiration month hasn't already pass, even if today already comes before the expiration date.
                            if (expirationDateTime < DateTime.Now.AddMonths(-1))
                            {
                                AppState.Messages.DisplayImmediateNotification(AppState.Language.Rejected, string.Format(AppState.Language.Card_Is_Expired, expirationDateTime.ToString("MM/yyyy")),
                                                                               autoDismissSeconds: -1,
                                                                               PriorityMessageType.Cross);
                                return;
                            }

                            jobData.AddAccountSwipeData(pan, "");
                            return;
                        }
                    }
                }
                else
                {
                    // The surcharge is looked up from the masked PAN and the base amount, added,
                    // and then rounded to the decimal places allowed by the current culture. That
                    // total is what the terminal charges.
                    decimal actualSurchargeFee = AppState.ConfigModules.CardSurchargeList.FindCardSurcharge(result.PaymentInstrumentData.CardData.MaskedPan, amountToPayWithSurcharge);
                    amountToPayWithSurcharge += actualSurchargeFee;
                    amountToPayWithSurcharge = Money.RoundToAllowedDecimals(amountToPayWithSurcharge, AppState.CurrentCulture);

                    TryTransaction(amountToPayWithSurcharge);
                }
            }
        }

        /// <summary>
        /// Returns to LoggedOn, so the driver can start the payment process manually again.
        /// </summary>
        public void OnFailure(CardInfoFailureResult result)
        {
            Log("GetCardinfo Fail ");
            CurrentState = VerifoneTerminalStates.LoggedOn;
        }
        #endregion

        #region admin result 


        public void OnSuccess(AdminResult result)
        {
            Log("Admin mode success: " + result.ToString());
        }

        public void OnFailure(AdminFailureResult result)
        {
            Log("Admin mode failed: " + result.ToString());
        }




        #endregion

        #region reset context result 

        /// <summary>
        /// Reset results are only logged, because TryResetContext has already set LoggedOn.
        /// </summary>
        public void OnSuccess(ResetContextResult result)
        {
            Log("ResetContext Success ");
        }

        public void OnFailure(ResetContextFailureResult result)
        {
            Log("ResetContext Fail " );
        }


        #endregion


        #endregion


        /// <summary>
        /// True for every state from LoggedOn through LoggingOff, including card read, purchase,
        /// reversal, abort and reconciliation.
        /// </summary>
        public bool LoggedOnToTerminal
        {
            get
            {
                return (int)CurrentState >= (int)VerifoneTerminalStates.LoggedOn;
            }
        }
        public bool SupportsReversal => true;

        public int PaymentRequestMaxRetry => 5;
        /// <summary>
        /// Manual start is allowed only when the terminal is idle and logged in.
        /// </summary>
        public bool CanDriverManuallyStartPaymentProcess => CurrentState == VerifoneTerminalStates.LoggedOn;

        /// <summary>
        /// Every assignment is logged, but the state-changed notification is raised only when the
        /// value actually changes.
        /// </summary>
        public VerifoneTerminalStates CurrentState
        {
            get => currentState;
            private set
            {
                Log("state " + currentState.ToString() + " => " + value.ToString());

                if (currentState != value)
                {
                    currentState = value;

                    AppState.Devices.RaiseSemiIntegratedTerminalStateChanged();
                }

            }
        }

        public override string DeviceName => "Verifone Vim";

        /// <summary>
        /// No transmit/receive channel is provided, because the Vim API handles the terminal link
        /// itself.
        /// </summary>
        public override ITxRx TxRx => null;

        public override DeviceRole DeviceRoles => DeviceRole.CreditCardAuthorization | DeviceRole.GetDriverCreditCardSwipe;

        public override bool HasDeviceInfo => GlobalState.IsAdmin;
        /// <summary>
        /// Lists only network addresses whose key starts with "bt-pan".
        /// </summary>
        public override ImmutableDictionary<string, string> DeviceInformationList => AppState.Devices.NetworkAddresses.Where(x => x.Key.StartsWith("bt-pan")).ToImmutableDictionary(k => k.Key, k => k.Value);
    }
}
