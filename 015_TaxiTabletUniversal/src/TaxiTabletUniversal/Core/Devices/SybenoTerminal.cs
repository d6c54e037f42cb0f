/*
 * Drives a card payment terminal over serial-over-USB. When a connection opens it builds the
 * terminal, file manager and payment-process objects, applies any pending manifest update, then
 * initializes the payment process and logs in to the card authorization service. Stage events from
 * the payment process become on-screen status text, passenger speech and the IsAcceptingPayments
 * flag, and that flag decides whether received card data becomes a pending job payment.
 * ResetPaymentFlow picks the next terminal screen, and most paths end by calling it. _TerminalLock
 * guards the terminal, the payment process and the update flag across the connection, update and
 * initialization threads.
 */
using System.Text;
using System.Xml.Serialization;
using Sybeno.RBA.SDK;
using Sybeno.RBA.SDK.Message;
using Sybeno.RBA.SDK.TAG;
using Sybeno.RBA.SDK.Workflow;
using TaxiTabletUniversal.Core.Sybeno;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Device adapter that also implements the payment-terminal interfaces. The same instance is
    /// both the connected I/O device and the object the payment code calls to start, finalize,
    /// decline or reset a payment.
    /// </summary>
    public class SybenoTerminal: IODevice, IFullyIntegratedPaymentTerminal, IPaymentDevice
    {
        #region Private Members
        /// <summary>
        /// SDK terminal bound to the current serial link. It is replaced on every connect and set
        /// to null by DisposeTerminal, so every reader null-checks it.
        /// </summary>
        private Terminal _Terminal;

        /// <summary>
        /// Payment workflow built on _Terminal. DisposeTerminal drops it, so it is recreated
        /// together with the terminal, and its events drive this class's status, speech and
        /// acceptance state.
        /// </summary>
        private iPP320PaymentProcess _PaymentProcess;

        /// <summary>
        /// Context captured by PaymentProcess_OnCardDataReceived. FinalizeEmvAsync and
        /// SetDeclinedResult read its card data and its approved and declined callbacks.
        /// </summary>
        private PaymentContext _CompletedPaymentContext;

        /// <summary>
        /// Unlike the terminal and the payment process, this object survives reconnects and is
        /// re-pointed at each new terminal.
        /// </summary>
        private SybenoFileManager _FileManager;

        /// <summary>
        /// True while TryExecutePendingUpdatesAsync runs. While it is set, new payments are
        /// refused, initialization is skipped and ResetPaymentFlow takes the terminal offline.
        /// </summary>
        private bool _TerminalUpdateInProgress;

        //this allows us to abort initialization (and all pending updates) when the terminal is disposed
        private CancellationTokenSource _TeminalSetupCancellation;

        /// <summary>
        /// When true and the job is not digitally connected, ResetPaymentFlow shows the digitally
        /// connected instructions.
        /// </summary>
        private bool _ShowDigitallyConnected;

        /// <summary>
        /// Passed to the payment process only when ConnectActionAsync constructs it, so a
        /// configuration change takes effect on the next connect.
        /// </summary>
        private bool _ManuallyChooseCreditOrDebit;

        /// <summary>
        /// Keeps its default unless the NoPresetTip or NoTip parameter is set. Like
        /// _ManuallyChooseCreditOrDebit, it is read only when the payment process is constructed.
        /// </summary>
        private TipType _TipType;
        
        /// <summary>
        /// Raw XML bytes of a TAGManifest. A null or empty array means there is no update to apply.
        /// </summary>
        private byte[] _UpdateScript;

        private DeviceRole _DeviceRoles = DeviceRole.CardPresent | DeviceRole.NFC;

        /// <summary>
        /// Amounts for the payment on screen. StartPaymentProcess, pre-auth and tip updates replace
        /// it, and the stage handler reads it to build status and speech text.
        /// </summary>
        private PaymentData _PaymentData = new();

        private SybenoCardData _CardData = new();

        /// <summary>
        /// Set to true only by the card-reading and card-swipe stages, and cleared when a payment
        /// starts. Card data that arrives while it is false is treated as a cancelled transaction.
        /// </summary>
        public bool IsAcceptingPayments { get; private set; }

        /// <summary>
        /// Prompt for the latest stage. It is replayed on request or when audio assistance is
        /// turned on, and an empty value is never spoken automatically.
        /// </summary>
        private string _SpeechText = "";

        private readonly object _DownloadLock = new();

        /// <summary>
        /// Guards _Terminal, _PaymentProcess and _TerminalUpdateInProgress. ConnectActionAsync
        /// holds this lock while it calls DisposeTerminal, which takes it again; C# lock is
        /// re-entrant on the same thread.
        /// </summary>
        private readonly object _TerminalLock = new();

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Uses the other constructor with false passed through to the base class.
        /// </summary>
        public SybenoTerminal()
            : this(false)
        {
        }

        public SybenoTerminal(bool useZ064)
            : base(useZ064)
        {
            _UsbIdentifier = new UsbIdentifier(0x0b00, 0x0060);
        }

        #endregion

        #region Methods

        public override TransportLayerProtocolType TransportLayerProtocol
        {
            get
            { return TransportLayerProtocolType.SerialOverUSB; }
        }

        /// <summary>
        /// Reads terminal-specific options after the base parameters have been applied.
        /// </summary>
        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();
            // Either parameter name turns on the digitally connected screen.
            _ShowDigitallyConnected = ParseBooleanParameter("DigitallyConnected") ||
                                           ParseBooleanParameter("ShowDigitallyConnected");

            //reversed logic for manual setting of credit/debit.
            _ManuallyChooseCreditOrDebit = !ParseBooleanParameter("SkipPaymentTypeSelection");

            // NoTip is checked after NoPresetTip, so when both are set NoTip wins and the tip type
            // ends up None rather than Manual.
            if (ParseBooleanParameter("NoPresetTip"))
            {
                _TipType = TipType.Manual;
            }

            if (ParseBooleanParameter("NoTip"))
            {
                _TipType = TipType.None;
            }
        }

        /// <summary>
        /// Stores a new manifest. If the link is already up, the update-then-initialize sequence
        /// starts at once; otherwise the manifest is applied on the next connect.
        /// </summary>
        public void SetUpdateScript(byte[] updateScript)
        {
            _UpdateScript = updateScript;

            if (IsConnected)
            {
                CheckForUpdatesAndIntialize();
            }
        }

        /// <summary>
        /// Null before the first connect and after a disconnect.
        /// </summary>
        public override ITxRx TxRx
        { get { return _Terminal?.SerialIO; } }

        public override DeviceRole DeviceRoles
        { get { return _DeviceRoles; } }

        public override string DeviceName
        { get { return "Sybeno Terminal"; } }


        /// <summary>
        /// Rebuilds the SDK objects for a new serial link, then schedules the update and
        /// initialization sequence. Every exception is swallowed, so a failure leaves whatever
        /// state the lock block had reached.
        /// </summary>
        public override ValueTask ConnectActionAsync(ITxRx serialIO, bool isManualAction)
        {
            try
            {
                lock (_TerminalLock)
                {
                    //saves outgoing messages (if possible) to enqueue into new terminal instance.
                    //This prevents errors due to missing response if multiple terminal instances are created.
                    var messages = _Terminal != null ? _Terminal._outgoing.ToArray() : Array.Empty<BaseMessage>();

                    // DisposeTerminal sets both _Terminal and _PaymentProcess to null. The checks
                    // below therefore always build fresh instances bound to serialIO.
                    DisposeTerminal();

                    if (_Terminal == null)
                    {
                        _Terminal = new Terminal(serialIO);
                        _Terminal.OnLog += Terminal_OnLog;
                        _Terminal.OnException += Terminal_OnException;
                        _Terminal.OnConnectChange += _Terminal_OnConnectChange;
                    }

                    // The snapshot is enqueued front to back, so the replayed messages keep their
                    // original order.
                    foreach (var message in messages)
                    {
                        //force terminal instance to accept messages from the old instance.
                        _Terminal._outgoing.Enqueue(message);
                    }

                    if (_FileManager == null)
                    {
                        // Created on the first connect only; later connects hand it the new
                        // terminal instead.
                        _FileManager = new SybenoFileManager(_Terminal, x62_FileWrite.Request.EncodingFormatEnum.Encoding8Bit);
                    }
                    else
                    {
                        _FileManager.SetTerminal(_Terminal);
                    }

                    if (_PaymentProcess == null)
                    {
                        // The payment process captures the credit/debit and tip settings as they
                        // are at this moment.
                        _PaymentProcess = new iPP320PaymentProcess(_Terminal, new StringResource(), _ManuallyChooseCreditOrDebit, _TipType);
                        _PaymentProcess.OnCancel += PaymentProcess_OnCancel;
                        _PaymentProcess.OnCardDataReceived += PaymentProcess_OnCardDataReceived;
                        _PaymentProcess.OnDigitallyConnected += PaymentProcess_OnDigitallyConnected;
                        _PaymentProcess.OnPaymentTypeSelected += PaymentProcess_OnPaymentTypeSelected;
                        _PaymentProcess.OnStageChange += PaymentProcess_OnStageChange;
                        _PaymentProcess.OnTipUpdate += PaymentProcess_OnTipUpdate;
                        _PaymentProcess.OnUpdate += PaymentProcess_OnUpdate;
                        _PaymentProcess.OnGreenKeyPressed += PaymentProcess_OnGreenKeyPressed;
                        _PaymentProcess.OnYellowKeyPressed += PaymentProcess_OnYellowKeyPressed;
                    }
                }

                // Runs outside the lock. It only schedules work on the main thread and returns.
                CheckForUpdatesAndIntialize();
            }
            catch (Exception)
            {
                // ignored
            }

            // Completes synchronously.
            return default;
        }

        /// <summary>
        /// Clears verification before teardown, so the device reads as unverified even if disposal
        /// throws. Errors are logged, not rethrown.
        /// </summary>
        public override ValueTask DisconnectActionAsync(bool isManualAction)
        {
            try
            {
                IsVerified = false;
                DisposeTerminal();
            }
            catch (Exception ex)
            {
                Logger.LogException(LogType.Device.ToString(), "CloseSerialIO Error", ex);
            }

            return default;
        }

        /// <summary>
        /// Cancels the pending setup task, detaches the handlers and disposes the terminal. Every
        /// step is null-checked, so a second call does nothing further.
        /// </summary>
        private void DisposeTerminal()
        {
            lock (_TerminalLock)
            {
                if (_TeminalSetupCancellation != null)
                {
                    // The token is only passed to Task.Run, so cancelling it stops setup that has
                    // not started yet; a setup body already running carries on.
                    _TeminalSetupCancellation.Cancel();
                }

                if (_PaymentProcess != null)
                {
                    _PaymentProcess.OnCancel -= PaymentProcess_OnCancel;
                    _PaymentProcess.OnCardDataReceived -= PaymentProcess_OnCardDataReceived;
                    _PaymentProcess.OnGreenKeyPressed -= PaymentProcess_OnGreenKeyPressed;
                    _PaymentProcess.OnPaymentTypeSelected -= PaymentProcess_OnPaymentTypeSelected;
                    _PaymentProcess.OnStageChange -= PaymentProcess_OnStageChange;
                    _PaymentProcess.OnTipUpdate -= PaymentProcess_OnTipUpdate;
                    _PaymentProcess.OnUpdate -= PaymentProcess_OnUpdate;
                    _PaymentProcess.OnYellowKeyPressed -= PaymentProcess_OnYellowKeyPressed;

                    _PaymentProcess = null;
                }

                if (_Terminal != null)
                {
                    _Terminal.OnLog -= Terminal_OnLog;
                    _Terminal.OnException -= Terminal_OnException;

                    _Terminal.Dispose();
                    _Terminal = null;
                }
            }
        }

        /// <summary>
        /// Always returns true after the spoken hint has been queued.
        /// </summary>
        public bool AnnounceAudioAssistanceOption()
        {
            var speechText = "You can request your driver to enable audio assistance.  Or press the bottom, center button on the payment terminal.";
            AppState.Devices.SpeakText(speechText);

            return true;
        }

        /// <summary>
        /// Replays the prompt of the latest stage, which may be an empty string.
        /// </summary>
        public void PlayAudioForCurrentState()
        {
            AppState.Devices.SpeakText(_SpeechText);
        }

        /// <summary>
        /// Clears IsAcceptingPayments first, so card data that arrives before the next reading
        /// stage is treated as cancelled. The payment data is stored even when an update blocks the
        /// start.
        /// </summary>
        public void StartPaymentProcess(PaymentData paymentData)
        {
            IsAcceptingPayments = false;
            _PaymentData = paymentData;

            if (_TerminalUpdateInProgress)
            {
                AppState.Messages.DisplayImmediateNotification("Payment Terminal Not Available", "Payment Terminal update in process. Please wait for it to complete before trying to process card payments.",-1);
                return;
            }

            ShowPaymentScreen();
        }

        /// <summary>
        /// Completes the EMV step after host authorization. It hands the result to the terminal's
        /// approved callback and waits for the terminal to report final EMV details. The returned
        /// task resolves true when the result is accepted and false when the payment is reversed.
        /// Every path goes through TrySetResult, so only the first outcome counts.
        /// </summary>
        public Task FinalizeEmvAsync(AuthorizationResult authorizationResult, Action authorizationAction)
        {
            //If cardData/EMVData is null we have a serious inconsistency (can't reverse) so avoid NullReferenceExceptions later on.
            var tcs = new TaskCompletionSource<bool>();

            // Without card data there is no payment request ID to reverse, so the result is
            // accepted as it is.
            var contextCardData = _CompletedPaymentContext?.CardData;

            if (contextCardData == null)
            {
                Logger.LogError(LogType.Payment.ToString(), "FinalizeEmv: CardData is NULL! Cannot reverse transaction: PaymentRequestID is unknown!");
                AcceptResult();
                return tcs.Task;
            }

            var authorizedAction = _CompletedPaymentContext?.PaymentApprovedAction;

            // Without an approved callback the terminal cannot finish the transaction, so the
            // payment is reversed at once.
            if (authorizedAction == null)
            {
                HandleFailureOutcome(contextCardData, "PaymentApprovedAction is NULL!");
                return tcs.Task;
            }
            
            // The terminal calls DataCollectionCallback once it has gathered EMV data. The
            // fallback task runs the same handling after 10 seconds in case the callback never
            // comes.
            authorizedAction(authorizationResult, DataCollectionCallback);
            _ = Task.Run(CollectionFallbackAsync);

            return tcs.Task;

            void DataCollectionCallback()
            {
                HandleDataCallback(contextCardData);
            }

            async Task CollectionFallbackAsync()
            {
                // If the callback already resolved the task, for example at 3 seconds, the later
                // call finds TrySetResult false. It then neither accepts nor reverses a second
                // time.
                await Task.Delay(10000);
            
                Logger.LogError(LogType.Payment.ToString(), "FinalizeEmv: timeout after 10 secodns. Attempting automatic completion...");
                HandleDataCallback(contextCardData);
            }

            // Approval is judged from the card's EMV confirmation code, not from
            // authorizationResult. Missing details or any code other than Approve lead to a
            // reversal.
            void HandleDataCallback(SybenoCardData cardData)
            {
                //Adds AID, IAD/TSI/TVR and SignatureRequired/VerifiedByPIN status to the EMV data.
                if (cardData.EMVDetails is { ConfirmationCode: EMVConfirmationCode.Approve })
                {
                    authorizationResult.SignatureRequired = cardData.EMVDetails.SignatureRequired;
                    authorizationResult.VerifiedByPIN = cardData.EMVDetails.VerifiedByPIN;

                    authorizationResult.AID = cardData.EMVDetails.AID;
                    authorizationResult.ARC = cardData.EMVDetails.ARC;

                    authorizationResult.IAD = cardData.EMVDetails.IAD;
                    authorizationResult.TSI = cardData.EMVDetails.TSI;
                    authorizationResult.TVR = cardData.EMVDetails.TVR;

                    authorizationResult.ApplicationLevel = cardData.EMVDetails.ApplicationLevel;
                    authorizationResult.ApplicationName = cardData.EMVDetails.ApplicationName;
                    authorizationResult.TransactionSequenceCounter = cardData.EMVDetails.TransactionSequenceCounter;
                    
                    AcceptResult();
                }
                else
                {
                    // The log text tells missing details apart from a non-approving code.
                    var errorLogMessage = cardData.EMVDetails == null
                        ? "EMVDetails are NULL!"
                        : $"Not approved: EMVDetails.ConfirmationCode = {cardData.EMVDetails.ConfirmationCode.ToString()}";

                    HandleFailureOutcome(cardData, errorLogMessage);
                }
            }

            // authorizationAction runs at most once, and only from the call that resolved the
            // task.
            void AcceptResult()
            {
                if (tcs.TrySetResult(true))
                {
                    authorizationAction();
                }
            }

            void HandleFailureOutcome(SybenoCardData cardData, string errorLogMessage)
            {
                // This guard makes the reversal happen at most once, and never after an
                // acceptance.
                if (!tcs.TrySetResult(false))
                {
                    return;
                }
                
                AppState.Messages.DisplayImmediateNotification("Payment Finalization Failed", "Attempted payment is being reversed.", -1, PriorityMessageType.Cross);
                Logger.LogError(LogType.Payment.ToString(), "FinalizeEmv: " + errorLogMessage + ", reversing transaction...");
                // The reversal request is built from the card data alone.
                AppState.MidaFenSettings.CardAuthorizationService.InitiatePaymentReversal(new CreditCardPaymentDetails(cardData));
            }
        }

        /// <summary>
        /// If there is no completed context or no declined callback, nothing happens, including no
        /// flow reset.
        /// </summary>
        public void SetDeclinedResult(string displayText, AuthorizationResult authorizationResult)
        {
            // The flow is reset only when the declined action calls back.
            _CompletedPaymentContext?.PaymentDeclinedAction?.Invoke(displayText, authorizationResult, () =>
            {
                ResetPaymentFlow();
            });
        }

        /// <summary>
        /// The method is async void, so callers cannot await it. It keeps the screen 10 s for a
        /// balance inquiry and 5 s for a decline, and resets immediately for any other result.
        /// </summary>
        public async void SetBalanceInquiryResult(PaymentResult paymentResult)
        {
            switch (paymentResult)
            {
                case PaymentResult.BalanceInquiry:
                    await Task.Delay(10000);
                    break;
                case PaymentResult.Declined:
                    await Task.Delay(5000);
                    break;
            }

            ResetPaymentFlow();
        }

        public void ResetPaymentScreen()
        {
            ResetPaymentFlow();
        }

        /// <summary>
        /// Takes the terminal offline at once. When no payment is in progress, ResetPaymentFlow
        /// picks the next screen after 2 seconds.
        /// </summary>
        public async void ClearPaymentScreen()
        {
            _PaymentProcess?.Offline();

            // No need to show "Abort" button if driver has next job

            if (!AppState.Jobs.IsOnPayment)
            {
                await Task.Delay(2000);
                ResetPaymentFlow();
            }
        }

        /// <summary>
        /// Applied on the main thread. The local copy reads the field once, so the null check and
        /// the assignment use the same instance.
        /// </summary>
        public void SetEMV(bool isEnabled)
        {
            AppState.ExecuteOnMainThreadAsync(() =>
            {
                var process = _PaymentProcess;
                if (process != null)
                {
                    process.IsEMVEnabled = isEnabled;
                }
            });
        }

        /// <summary>
        /// Same main-thread, single-read pattern as SetEMV.
        /// </summary>
        public void SetTerminalTID(string tid)
        {
            AppState.ExecuteOnMainThreadAsync(() =>
            {
                var process = _PaymentProcess;
                if (process != null)
                {
                    process.TID = tid;
                }
            });
        }

        /// <summary>
        /// Same main-thread, single-read pattern as SetEMV.
        /// </summary>
        public void SetContactless(bool isEnabled)
        {
            AppState.ExecuteOnMainThreadAsync(() =>
            {
                var process = _PaymentProcess;
                if (process != null)
                {
                    process.IsContactlessEMVEnabled = isEnabled;
                }
            });
        }

        public void SetInteracKeys(InteracMACParameters macParameters, bool showMessageWhenSuccessful)
        {
            // The returned task is not awaited, so this method returns before the keys are set. It
            // does nothing when no payment process exists.
            _PaymentProcess?.SetInteracKeysAsync(macParameters, showMessageWhenSuccessful);
        }

        public string GetInteracKeys()
        {
            // Empty when there is no payment process or it reports no keys.
            return _PaymentProcess?.InteracKeys ?? "";
        }

        public void SendInterac_x81_Reversal(InteracReversalParameters reversalParameters)
        {
            // Not awaited, so this method returns before the reversal is sent.
            _PaymentProcess?.SendInterac_x81_ReversalAsync(reversalParameters);
        }

        /// <summary>
        /// From the main thread, schedules a background run that applies pending updates and then
        /// initializes the payment process. Initialization returns early while the update flag is
        /// set, so it follows the update.
        /// </summary>
        protected void CheckForUpdatesAndIntialize()
        {
            AppState.ExecuteOnMainThreadAsync(() =>
            {
                // Each run gets its own token source, and DisposeTerminal cancels the one stored
                // here.
                _TeminalSetupCancellation = new CancellationTokenSource();

                Task.Run(async () =>
                {
                    // Updates are deferred while on a job or during a real alarm. Initialization
                    // still runs, so payments remain possible.
                    if (!AppState.Jobs.IsOnJob && !AppState.Vehicle.IsRealAlarmTriggered)
                    {
                        await TryExecutePendingUpdatesAsync();
                    }
                    
                    await InitializePaymentProcessAsync();
                }, _TeminalSetupCancellation.Token);
            });
        }

        /// <summary>
        /// Applies the stored manifest, with only one run at a time. The flag is tested and set
        /// under the lock.
        /// </summary>
        protected async Task TryExecutePendingUpdatesAsync()
        {
            var shouldRun = false;
            lock (_TerminalLock)
            {
                if (_TerminalUpdateInProgress)
                {
                    // A second concurrent call returns here and leaves the status text alone.
                    return;
                }

                shouldRun = true;
                _TerminalUpdateInProgress = true;
            }

            if (shouldRun)
            {
                // The status text is shown while checking. The finally block clears it whether the
                // update succeeded, failed or had nothing to do.
                AppState.Devices.SetPaymentErrorText(TaxiTabletUniversal.Core.State.DeviceManager.PaymentServiceErrorMessageType.TerminalUpdateInProgress, "Checking for terminal updates...");

                try
                {
                    if (_FileManager != null)
                    {
                        // With no file manager or no script, the method only sets and clears the
                        // status text and the flag.
                        if (_UpdateScript is { Length: > 0 })
                        {
                            //use single serializer. There seems to be no benefit in making a new serializer each time.
                            using var stream = new MemoryStream(_UpdateScript);
                            var serializer = new XmlSerializer(typeof(TAGManifest));

                            // If Deserialize returns null or another type, the error branch runs
                            // and logs the script bytes decoded as UTF-8.
                            if (serializer.Deserialize(stream) is TAGManifest tagManifest)
                            {
                                await ExecuteManifest(tagManifest);
                            }
                            else
                            {
                                AppState.Messages.EnqueueGenericMessage("Error Updating Payment Terminal", "Could not deserialize update manifest", true, false, -1);
                                Logger.LogError(LogType.Device.ToString(), "Error Updating Payment Terminal: Failed to deserializing Manifest.", new Dictionary<string, object>{{"Data", Encoding.UTF8.GetString(_UpdateScript)}});
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(LogType.Device.ToString(), "Error updating payment terminal", ex);
                }
                finally
                {
                    AppState.Devices.SetPaymentErrorText(TaxiTabletUniversal.Core.State.DeviceManager.PaymentServiceErrorMessageType.TerminalUpdateInProgress, "");

                    // Cleared under the lock so that InitializePaymentProcessAsync reads a
                    // consistent value.
                    lock (_TerminalLock)
                    {
                        _TerminalUpdateInProgress = false;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the payment process, records its serial number, resets the screen and logs
        /// in to the card authorization service when the vehicle is logged on. It returns without
        /// resetting while an update runs or when there is no payment process.
        /// </summary>
        protected async Task InitializePaymentProcessAsync()
        {
            try
            {
                string manufacturingSerialNumber;

                lock (_TerminalLock)
                {
                    if (_TerminalUpdateInProgress || _PaymentProcess == null)
                    {
                        return;
                    }

                    // Initialize and the serial read happen inside the lock, so a reconnect cannot
                    // swap _PaymentProcess between them.
                    _PaymentProcess.Initialize();
                    manufacturingSerialNumber = _PaymentProcess.ManufacturingSerialNumber;

                    // The stored serial number changes only when the value read is non-blank and
                    // differs from it.
                    if (!string.IsNullOrWhiteSpace(manufacturingSerialNumber) && manufacturingSerialNumber != AppState.Storage.PaymentSerialNumber)
                    {
                        AppState.Storage.PaymentSerialNumber = manufacturingSerialNumber;
                    }
                }

                ResetPaymentFlow();

                // With a blank serial number the terminal has not identified itself, so login is
                // skipped.
                if (AppState.Vehicle.IsLoggedOn && !string.IsNullOrWhiteSpace(manufacturingSerialNumber))
                {
                    var authorizationResult = await AppState.MidaFenSettings.CardAuthorizationService.LoginAsync();

                    if (!authorizationResult.IsAuthorized)
                    {
                        var title = !string.IsNullOrWhiteSpace(authorizationResult.DeclinedReason)
                            ? authorizationResult.DeclinedReason
                            : "Unspecified error";

                        AppState.Messages.EnqueueGenericMessage("Payment System Login Failed", title, true, false, -1);

                        if (authorizationResult.IsError)
                        {
                            // Only error results go out over UDP; plain declines only show the
                            // message.
                            AppState.CommsUdp.SendPaymentTerminalErrorNotification("Payment Login Error: " + authorizationResult.DeclinedReason);
                        }
                    }

                    // On success an empty string clears any earlier logon error. On failure the
                    // text reads like "Payment Login Error: reason (Sybeno S/N: number)".
                    var paymentServiceLogonError = authorizationResult.IsAuthorized
                        ? ""
                        : $"Payment Login Error: {authorizationResult.DeclinedReason} (Sybeno S/N: {manufacturingSerialNumber})";

                    AppState.Devices.SetPaymentErrorText(TaxiTabletUniversal.Core.State.DeviceManager.PaymentServiceErrorMessageType.PaymentServiceLogonError, paymentServiceLogonError);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(LogType.Device.ToString(), nameof(InitializePaymentProcessAsync), ex);
            }
        }

        protected void _Terminal_OnConnectChange(bool isConnected)
        {
            // IsVerified follows the terminal's reported connection state.
            IsVerified = isConnected;
        }

        /// <summary>
        /// Maps each payment stage to three outputs: IsAcceptingPayments, the status text sent to
        /// the card reader display, and the prompt kept in _SpeechText.
        /// </summary>
        protected void PaymentProcess_OnStageChange(iPP320PaymentProcess.StageEnum stageEnum)
        {
            bool isAcceptingPayment;
            string speechText, statusText;

            switch (stageEnum)
            {
                case iPP320PaymentProcess.StageEnum.EnteringTip:
                {
                    isAcceptingPayment = false;

                    // The spoken buttons run high, mid and low tip, matching the status line
                    // below. The spoken fare uses TotalPaymentDueExTip, while the displayed total
                    // uses TotalPaymentDue.
                    speechText = string.Concat("The total fare is: ",
                                                       SpeechCurrencyString(_PaymentData.TotalPaymentDueExTip), 
                                                       ". Please select a tip amount. First button From Top Left, ",
                                                       SpeechCurrencyString(_PaymentData.TipHigh),
                                                       "; Second button From Top Left, ",
                                                       SpeechCurrencyString(_PaymentData.TipMid), 
                                                       "; Third button From Top Left, ",
                                                       SpeechCurrencyString(_PaymentData.TipLow), 
                                                       "; Fourth button From Top Left: other tip options.");
                    statusText = string.Concat("Total Amount: ", 
                                                       _PaymentData.TotalPaymentDue.ToString("C", AppState.CurrentCulture), 
                                                       Environment.NewLine,
                                                       "SELECT TIP OPTION", 
                                                       Environment.NewLine,
                                                       _PaymentData.TipHigh.ToString("C", AppState.CurrentCulture), 
                                                       "  ", 
                                                       _PaymentData.TipMid.ToString("C", AppState.CurrentCulture), 
                                                       "  ",
                                                       _PaymentData.TipLow.ToString("C", AppState.CurrentCulture), 
                                                       "  ", 
                                                       "OTHER");
                    break;
                }
                case iPP320PaymentProcess.StageEnum.EnteringManualTip:
                {
                    isAcceptingPayment = false;
                    speechText = "Please use the numeric keypad to enter a tip.";
                    statusText = "Enter Tip Amount";
                    break;
                }
                case iPP320PaymentProcess.StageEnum.ConfirmingTotal:
                {
                    isAcceptingPayment = false;

                    var speechStringBuilder = new StringBuilder();
                    // With a $2 tip and a $22 total this speaks "You have selected 2 dollars as a
                    // tip. The total is now: 22 dollars", followed by the confirm instructions.
                    if (_PaymentData.RequestedTip > 0)
                    {
                        speechStringBuilder.Append("You have selected ")
                            .Append(SpeechCurrencyString(_PaymentData.RequestedTip))
                            .Append(" as a tip. The total is now: ");
                    }
                    else
                    {
                        speechStringBuilder.Append("The total fare is: ");
                    }

                    speechStringBuilder.Append(SpeechCurrencyString(_PaymentData.TotalPaymentDue))
                        .Append(". Please confirm your payment. Press top Right Button for OK, or Top Left button for cancel.");

                    speechText = speechStringBuilder.ToString();
                    statusText = string.Concat("CONFIRM", Environment.NewLine, 
                                                       "Total Amount: ", 
                                                       _PaymentData.TotalPaymentDue.ToString("C", AppState.CurrentCulture), 
                                                       Environment.NewLine, 
                                                       "CANCEL  OK");
                    break;
                }
                case iPP320PaymentProcess.StageEnum.EnteringPaymentType:
                {
                    isAcceptingPayment = false;
                    speechText = "Please choose your payment type. Top Left Button For Debit, or Top Right Button For Credit.";
                    statusText = string.Concat("Total Amount: ", 
                                                       _PaymentData.TotalPaymentDue.ToString("C", AppState.CurrentCulture), 
                                                       Environment.NewLine, 
                                                       "SELECT PAYMENT TYPE", 
                                                       Environment.NewLine, 
                                                       "DEBIT  CREDIT");
                    break;
                }
                case iPP320PaymentProcess.StageEnum.ReadingCard:
                {
                    // Only the reading and swipe stages raise payment-started and set accepting to
                    // true.
                    AppState.Jobs.RaiseUserPaymentProcessStarted();
                    isAcceptingPayment = true;
                    speechText = "Please insert, tap, or swipe your card.";
                    statusText = "Insert, Tap, or Swipe Card";
                    break;
                }
                case iPP320PaymentProcess.StageEnum.MSRCardSwipe:
                {
                    AppState.Jobs.RaiseUserPaymentProcessStarted();
                    isAcceptingPayment = true;
                    speechText = "Please swipe your card.";
                    statusText = "Swipe Card";
                    break;
                }
                case iPP320PaymentProcess.StageEnum.EnteringPIN:
                {
                    isAcceptingPayment = false;
                    speechText = "Please enter your pin number.";
                    statusText = "Enter PIN";
                    break;
                }
                case iPP320PaymentProcess.StageEnum.Processing:
                {
                    isAcceptingPayment = false;
                    speechText = "Payment is processing. Please wait.";
                    statusText = "Authorizing...";
                    break;
                }
                case iPP320PaymentProcess.StageEnum.Approved:
                {
                    isAcceptingPayment = false;
                    speechText = "Transaction approved.";
                    statusText = "";
                    break;
                }
                case iPP320PaymentProcess.StageEnum.Declined:
                {
                    isAcceptingPayment = false;
                    speechText = "Transaction declined.";
                    statusText = "";
                    break;
                }
                case iPP320PaymentProcess.StageEnum.Offline:
                {
                    isAcceptingPayment = false;
                    // The chained assignment sets both texts to empty, so nothing is spoken or
                    // shown.
                    speechText =
                    statusText = "";
                    break;
                }
                default:
                {
                    isAcceptingPayment = false;
                    speechText =
                    statusText = "";
                    break;
                }
            }

            // Set before the status event is raised, so handlers of that event see the new value.
            IsAcceptingPayments = isAcceptingPayment;

            AppState.Devices.RaiseCardReaderStatusChanged( statusText);
            _SpeechText = speechText;

            // Speaks automatically only when payment audio assistance is on. Otherwise the prompt
            // is just kept for replay.
            if (AppState.Jobs.PlayPaymentAudioAssistance && !string.IsNullOrWhiteSpace(_SpeechText))
            {
                AppState.Devices.SpeakText(_SpeechText);
            }
        }

        protected void ShowPaymentScreen()
        {
            // Each attempt starts with fresh card data of Unspecified type, so a previous card's
            // details are not carried into the new payment.
            _CardData = new SybenoCardData {  CardType = CardTypes.Unspecified};
            _PaymentProcess?.StartPaymentAsync(_PaymentData, _CardData);
        }

        protected void ShowPreAuthScreen()
        {
            // Pre-auth starts from empty payment data, replacing any amounts kept from an earlier
            // payment.
            _PaymentData = new PaymentData();
            _CardData = new SybenoCardData();

            _PaymentProcess?.ShowPreAuthAsync(_PaymentData, _CardData);
        }

        /// <summary>
        /// Picks the next screen in priority order. The terminal goes offline during an update or
        /// when logged off. During a payment it shows the payment screen only if the payment view
        /// is open. Otherwise it shows the digital-connection instructions or pre-auth for a job
        /// with balance checks, and falls back to offline.
        /// </summary>
        protected void ResetPaymentFlow()
        {
            if (_TerminalUpdateInProgress || !AppState.Vehicle.IsLoggedOn)
            {
                _PaymentProcess?.Offline();
            }
            else if (AppState.Jobs.IsOnPayment)
            {
                // During a payment with the payment view closed, the terminal stays offline
                // instead of showing amounts.
                if (AppState.PageNav.IsOnPaymentView)
                {
                    ShowPaymentScreen();
                }
                else
                {
                    _PaymentProcess?.Offline();
                }
            }
            else if (_ShowDigitallyConnected && !AppState.Jobs.IsDigitallyConnected)
            {
                _PaymentProcess?.ShowDigitallyConnectedInstructionsAsync();
            }
            else if (AppState.Jobs.IsOnJob && AppState.MidaFenSettings.IsBalanceCheckSupported)
            {
                ShowPreAuthScreen();
            }
            else
            {
                _PaymentProcess?.Offline();
            }
        }

        /// <summary>
        /// A change in digital connection can change the branch ResetPaymentFlow takes, so the
        /// screen is re-chosen.
        /// </summary>
        private void PaymentProcess_OnDigitallyConnected() => ResetPaymentFlow();

        protected void PaymentProcess_OnGreenKeyPressed(iPP320PaymentProcess.StageEnum obj)
        {
        }

        protected void PaymentProcess_OnYellowKeyPressed(iPP320PaymentProcess.StageEnum obj)
        {
            // Enables audio assistance only when passenger announcements are allowed, then repeats
            // the current stage prompt after the confirmation.
            if (AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled)
            {
                AppState.Jobs.IsAudioAssistanceEnabled = true;
                AppState.Devices.SpeakText($"Audio Assistance enabled. {_SpeechText}");
            }
        }

        protected void PaymentProcess_OnPaymentTypeSelected(SybenoCardData cardData)
        {
            _CardData = cardData;
        }

        protected void PaymentProcess_OnUpdate(SybenoCardData cardData)
        {
        }

        protected void PaymentProcess_OnTipUpdate(PaymentData paymentData)
        {
            // The data is replaced before the audio check. The ConfirmingTotal stage therefore
            // shows and speaks the new tip even when audio is off.
            _PaymentData = paymentData;

            if (!AppState.Jobs.PlayPaymentAudioAssistance)
            {
                return;
            }

            _SpeechText = $"You have selected {SpeechCurrencyString(paymentData.RequestedTip)} as a tip.";
            AppState.Devices.SpeakText(_SpeechText);
        }

        /// <summary>
        /// Async void event handler. Accepted card data is kept for FinalizeEmvAsync and
        /// SetDeclinedResult, converted to payment details and attached to the current job as
        /// pending.
        /// </summary>
        protected async void PaymentProcess_OnCardDataReceived(PaymentContext paymentContext)
        {
            // When it's on G1 Audio Assist Mode, but the driver has pressed the YELLOW button to enable Audio Assistance
            // And then pressed the GREEN button to cancel the payment process, the state is still PaymentProcess.StageEnum.ReadingCard
            // IsAcceptingPayments is True.

            if (IsAcceptingPayments)
            {
                _CompletedPaymentContext = paymentContext;
                _CardData = paymentContext.CardData;

                var paymentDetails = new CreditCardPaymentDetails(paymentContext.CardData);

                if (paymentDetails.IsRideCard)
                {
                    // Ride cards carry no card fee. The fee is zeroed on the context's payment
                    // data before it is copied into the details.
                    paymentContext.PaymentData.CardFee = 0;
                }
                
                paymentDetails.SetPaymentData(paymentContext.PaymentData);

                await AppState.Jobs.SetPendingCreditCardOnCurrentJobAsync(paymentDetails, true);
            }
            else
            {
                // Card data that arrives outside a reading stage is reported as a cancelled
                // transaction.
                _SpeechText = "Transaction cancelled.";
                AppState.Devices.SpeakText(_SpeechText);
                AppState.Devices.RaiseCardReaderStatusChanged( "Transaction cancelled");
            }
        }

        protected async void PaymentProcess_OnCancel(CancelEnum cancelReason)
        {
            if (AppState.Jobs.PlayPaymentAudioAssistance)
            {
                // The prompt is cleared so that a later replay does not repeat the cancelled
                // stage.
                _SpeechText = "";
                AppState.Devices.SpeakText("Transaction cancelled.");
            }

            AppState.Jobs.RaiseUserPaymentProcessCancelled();

            // The 2-second pause keeps the cancellation visible before ResetPaymentFlow picks the
            // next screen.
            await Task.Delay(2000);
            ResetPaymentFlow();
        }

        protected void Terminal_OnException(Exception obj)
        {
        }

        protected void Terminal_OnMessage(BaseMessage obj)
        {
        }

        protected void Terminal_OnLog(string obj)
        {
        }

        /// <summary>
        /// Turns an amount into spoken words with string replacements; this works when the "C"
        /// format uses "$" and ".". For 12.05 the steps run "$12.05" → "$12 dollars and 05 cents" →
        /// "$12 dollars and 5 cents" → "12 dollars and 5 cents". For 1.00 the result is "1 dollar",
        /// and for 0.01 it is "1 cent".
        /// </summary>
        private string SpeechCurrencyString(decimal value)
        {
            return (value.ToString("C", AppState.CurrentCulture)
                                 .Replace(".", " dollars and ") + " cents")
                                 .Replace(" and 00 cents", "")
                                 .Replace("01 cents", "1 cent")
                                 .Replace(" 0", " ")
                                 .Trim()
                                 .Replace("$1 dollars", "$1 dollar")
                                 .Replace("$0 dollars and ", "")
                                 .Replace("$", "");
        }

        /// <summary>
        /// Runs the manifest step by step. Each Updated result recurses with step + 1 until the
        /// file manager reports Unchanged or Error.
        /// </summary>
        private async Task ExecuteManifest(TAGManifest tagManifest, int step = 1)
        {
            #region nested logic (step, repeat ExecuteManifest)

            var (updateResult, message) = await _FileManager.ProcessManifestAsync(tagManifest);

            switch (updateResult)
            {
                case SybenoFileManager.UpdateResult.Updated:
                {
                    Logger.LogInformation(LogType.Device.ToString(), $"Payment terminal update step {step} was successful.");

                    // Waits 5 seconds between steps before checking for the next one.
                    await Task.Delay(5000);
                    await ExecuteManifest(tagManifest, step + 1);
                    break;
                }
                case SybenoFileManager.UpdateResult.Unchanged:
                {
                    // Unchanged at step 1 means nothing needed updating, so no message is shown.
                    // At a later step it marks the end of a successful update.
                    if (step > 1)
                    {
                        Logger.LogWarning(LogType.Device.ToString(), $"No terminal update step {step} is present. Update complete.");
                        AppState.Messages.EnqueueGenericMessage("Payment terminal update was successful.");
                    }

                    break;
                }
                case SybenoFileManager.UpdateResult.Error:
                {
                    Logger.LogError(LogType.Device.ToString(), $"Error in step {step} of updating payment terminal: {message}");

                    // The step number is added to the title only after the first step.
                    var title = "Error Updating Payment Terminal" + (step > 1 ? $"(Step {step})" : "");
                    AppState.Messages.EnqueueGenericMessage(title, "Error Message: " + message, true, false, -1);
                    break;
                }
            }
            #endregion
        }
        #endregion
    }
}
