/*
 * Runs the card-read step of a payment on the terminal. It shows the swipe form and copies
 * magnetic-stripe tracks straight onto the card data. For chip or contactless chip reads it sets
 * up a chain of one-time handlers that carry the EMV exchange through to a result. Hook registers
 * the card-read handler, and a good EMV read then registers handlers for the track 2 equivalent
 * (33.02), payment type (04), authorization request (33.03), confirmation (33.05), card status
 * (09) and initiation (33.00) replies before queuing the requests that start the exchange. Every
 * handler reads and writes the shared PaymentContext, so the card type picked earlier, the total
 * due and the card data all meet here. Results leave through RaiseComplete, RaiseCancel and the
 * events, and Interac cards add a MAC calculation (80.x) round before completing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Sybeno.RBA.SDK.Message;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Sybeno;
using TaxiTabletUniversal.Shared;
using EMVAuthRequest = Sybeno.RBA.SDK.Message.x33_EMV.x03_POSAuthorizationRequest;
using CardReadResponse = Sybeno.RBA.SDK.Message.x23_CardRead.Response;



namespace Sybeno.RBA.SDK.Workflow
{
    public class CardSwipeScreen : Screen
    {
        /// <summary>
        /// Start of the Interac application identifier; IsInterac tests whether tag T4F or T84
        /// begins with it.
        /// </summary>
        public const string InteracAIDPrefix = "A0000002771010";

        /// <summary>
        /// Raised for a BadRead or Decline exit with the source the terminal reported; the screen
        /// neither completes nor cancels in that case, so any next step is up to the listener.
        /// </summary>
        public event Action<CardReadResponse.CardSourceEnum> OnBadRead;
        /// <summary>
        /// Carries the D1010 text from a confirmation message, or a fixed text when the Interac MAC
        /// calculation fails; neither path completes or cancels the screen.
        /// </summary>
        public event Action<string> OnErrorCode;
        /// <summary>
        /// Raised each time a card status message reports SMCRemoved; that handler is not one-time,
        /// so it fires for repeated messages.
        /// </summary>
        public event Action OnCardRemoved;

        /// <summary>
        /// Raised when a 33.05 confirmation without a D1010 error tag arrives; EMVDetails fields
        /// whose tags were absent keep their defaults.
        /// </summary>
        public event Action<EMVDetails> OnEMVComplete;
        private readonly PaymentContext _PaymentContext;
        /// <summary>
        /// Latest card-read response, replaced on every call to ProcessResponse whatever its exit
        /// type.
        /// </summary>
        public Sybeno.RBA.SDK.Message.x23_CardRead.Response Response;

        /// <summary>
        /// Both shortcuts read through _PaymentContext on every access, so they always reflect the
        /// PaymentData and CardData the context currently holds.
        /// </summary>
        private PaymentData _PaymentData => _PaymentContext.PaymentData;
        private SybenoCardData _CardData => _PaymentContext.CardData;

        public CardSwipeScreen(Terminal terminal, StringResource strings, PaymentContext paymentContext) : base(terminal, strings)
        {
            _PaymentContext = paymentContext;
        }

        /// <summary>
        /// Builds the 23.x card-read request for the swipe form, its name resolved through the
        /// string resources.
        /// </summary>
        protected override BaseMessage GetRequest()
        {
            return new x23_CardRead.Request()
            {
                FormName = _Strings.Form("SWIPE23.K3Z")
            };
        }

        /// <summary>
        /// Registers ProcessResponse as a one-time handler for the card-read reply; the
        /// registration goes into _disposables under _disposeLock, the same lock ProcessEMV uses
        /// for its handlers.
        /// </summary>
        protected override void Hook()
        {
            lock (_disposeLock)
            {
                _disposables.Add(_Terminal.AddHandler<x23_CardRead.Response>(ProcessResponse, true));
            }
        }

        /// <summary>
        /// Stores the response, then routes a good read by card source: chip and contactless chip
        /// go to ProcessEMV, while both stripe sources copy tracks 1 to 3 and complete at once,
        /// differing only in SwipeMode (MSR or TAP). Failed reads go to the cancel or bad-read
        /// paths below, and any exit type or card source not listed does nothing.
        /// </summary>
        private void ProcessResponse(x23_CardRead.Response response)
        {

            Response = response;

            if (response.ExitType == x23_CardRead.Response.ExitTypeEnum.GoodRead)
            {
                switch (response.CardSource)
                {
                    case x23_CardRead.Response.CardSourceEnum.EMV:
                        ProcessEMV(response);
                        break;
                    case x23_CardRead.Response.CardSourceEnum.EMVContactless:
                        ProcessEMV(response);
                        break;
                    case x23_CardRead.Response.CardSourceEnum.MSR:
                        _CardData.SwipeMode = SybenoCardData.SwipeModeTypes.MSR;
                        _CardData.Track1 = response.Track1;
                        _CardData.Track2 = response.Track2;
                        _CardData.Track3 = response.Track3;
                        RaiseComplete();
                        break;
                    case x23_CardRead.Response.CardSourceEnum.MSRContactless:
                        _CardData.SwipeMode = SybenoCardData.SwipeModeTypes.TAP;
                        _CardData.Track1 = response.Track1;
                        _CardData.Track2 = response.Track2;
                        _CardData.Track3 = response.Track3;
                        RaiseComplete();
                        break;
                }
            }
            else
            {
                // user cancel
                if (response.ExitType == x23_CardRead.Response.ExitTypeEnum.ButtonPressed && response.Button == "1")
                {
                    RaiseCancel(CancelEnum.UserCancel);
                }
                else if (response.ExitType == x23_CardRead.Response.ExitTypeEnum.Cancelled)
                {
                    RaiseCancel(CancelEnum.UserCancel);
                }
                // bad read
                else if (response.ExitType == x23_CardRead.Response.ExitTypeEnum.BadRead || response.ExitType == x23_CardRead.Response.ExitTypeEnum.Decline)
                {
                    // A decline is reported through the same event as a bad read; nothing is
                    // cancelled here.
                    OnBadRead?.Invoke(response.CardSource);
                }
            }
        }

        /// <summary>
        /// Sets up the EMV exchange for a chip or contactless chip read. All handlers are
        /// registered under the lock before any request is queued, so each reply has a listener
        /// when it arrives. Each handler captures the card-read response so it can still see the
        /// card source. Every handler except the card-status one is one-time.
        /// </summary>
        private void ProcessEMV(x23_CardRead.Response response)
        {
            // EMV Track 2 equivalent data handler (0x33.02)
            lock (_disposeLock)
            {
                // The 33.02 handler decides between credit and Interac from the chip tags, checks
                // that against the type chosen earlier, and then asks the terminal for the
                // matching payment type.
                _disposables.Add(_Terminal.AddHandler<Sybeno.RBA.SDK.Message.x33_EMV.x02_Track2EquivalentDataResponse>(
                    async track2EquivalentResponse =>
                    {

                        // Get a reference to the CardSource (if valid )
                        var cardSource = response.CardSource;

                        // We don't user the "CardType" CardView (set by operator), 
                        // instead we use the CardView from the track2 data
                        // that the Sybeno device tells us it really is
                        CardTypes cardType;
                        // The card type comes from the chip's own tags. The operator's choice is
                        // replaced only while it is Unspecified or MSRDebit.
                        cardType = IsInterac(track2EquivalentResponse.TagData) ? CardTypes.Interac : CardTypes.Credit;

                        var cardFee = _PaymentData.CardFee;

                        // Example: the passenger picked MSRDebit and an Interac chip is read, so
                        // CardType becomes Interac and the check below passes. Had Credit been
                        // picked instead, it stays Credit, does not match, and the transaction is
                        // cancelled.
                        if (_CardData.CardType == CardTypes.Unspecified || _CardData.CardType == CardTypes.MSRDebit)
                        {
                            _CardData.CardType = cardType;
                        }

                        if (_CardData.CardType == cardType)
                        {
                            x04_SetPaymentType.PaymentTypeEnum selectedCardType;
                            if (cardType == CardTypes.Interac)
                            {
                                selectedCardType = x04_SetPaymentType.PaymentTypeEnum.Debit;
                              
                                // Add a short delay before sending the next command to ensure the Sybeno device
                                // has had sufficient time to complete MACing and GPO processing before receiving the next command.
                                // Some devices had this issue (e.g. KT7180-T932) and this appears to be sufficient to resolve the issue.
                                await Task.Delay(TimeSpan.FromMilliseconds(300));
                            }
                            else
                            {
                                selectedCardType = x04_SetPaymentType.PaymentTypeEnum.Credit;
                            }

                            // The 04 request carries the full amount due; its reply triggers the
                            // Amount request in the next handler.
                            _Terminal.Queue(new x04_SetPaymentType.Request()
                            {
                                Amount = _PaymentData.TotalPaymentDue,
                                PaymentType = selectedCardType
                            });
                        }
                        else
                        {
                            // On a mismatch no 04 request is sent; the notice names both the
                            // selected type and the type that was read, and the screen cancels
                            // with SelectedCardTypeError.
                            AppState.Messages.DisplayImmediateNotification("Transaction Cancelled",
                                $"The passenger selected \"{_CardData.CardType}\", but a {cardType} Card was used.\nPlease try again.");
                            RaiseCancel(CancelEnum.SelectedCardTypeError);
                        }
                    },
                    true
                ));

                // Payment Type Response Handler
                _disposables.Add(_Terminal.AddHandler<Sybeno.RBA.SDK.Message.x04_SetPaymentType.Response>(
                    x04Response =>
                    {
                        // Answers the 04 reply by sending the balance due a second time, now that
                        // the payment type is set.
                        _Terminal.Queue(new x13_Amount.Request()
                        {
                            BalanceDue = _PaymentData.TotalPaymentDue
                        });
                    },
                    true
                ));

                // EMV Transaction authorization request handler (0x33.03)
                _disposables.Add(_Terminal.AddHandler<EMVAuthRequest>(
                    authRequest =>
                    {

                        // The whole tag list as text is kept as EMVData; track 2 comes from tag
                        // T57 and is an empty string when that tag is absent.
                        var fallBackData = authRequest.TagData.ToString();
                        string track2Data;
                        if (authRequest.TagData.TryGetValue("T57", out var result))
                        {
                            track2Data = result.RawData;
                        }
                        else
                        {
                            track2Data = "";
                        }

                        // The terminal's amount in tag 9F02 must parse as a positive integer equal
                        // to the total due in cents. Example: if the total converts to 1250 cents,
                        // tag data "000000001250" parses to 1250 and passes. A missing tag, text
                        // that fails to parse (which leaves 0), or any other number cancels the
                        // read.
                        var expectedAmountCents = TaxiTabletUniversal.Money.DecimalToCents(_PaymentData.TotalPaymentDue, AppState.CurrentCulture);
                        var actualAmountCents = 0;
                        if (!authRequest.TagData.TryGetValue("T9F02", out var paymentData) ||
                            !(int.TryParse(paymentData.RawData, out actualAmountCents) && actualAmountCents > 0 && actualAmountCents == expectedAmountCents))
                        {
                            // paymentData is null only when the tag lookup failed, which selects
                            // the missing-tag message; otherwise the message reports the parsed
                            // amount, which is 0 if parsing failed.
                            var message = paymentData == null
                                ? "x33_EMV.x03_POSAuthorizationRequest: Tag 9F02 is missing. Aborting payment."
                                : $"x33_EMV.x03_POSAuthorizationRequest: Invalid EMV Payment Amount (Tag 9F02): {actualAmountCents} cents.  Expected amount is {expectedAmountCents} cents. Aborting payment.";

                            Logger.LogError(LogType.Error.ToString(), message);
                            // An amount mismatch is logged and reported as BadRead, and the
                            // handler returns before touching the card data.
                            RaiseCancel(CancelEnum.BadRead);
                            return;
                        }

                        // Only EMV and EMVContactless reads reach ProcessEMV, so any read that is
                        // not EMV here is contactless.
                        _CardData.SwipeMode = response.CardSource == x23_CardRead.Response.CardSourceEnum.EMV
                            ? SybenoCardData.SwipeModeTypes.EMV
                            : SybenoCardData.SwipeModeTypes.EMVContactless;

                        _CardData.EMVData = fallBackData;
                        _CardData.Track2 = track2Data;
                        // The PAN is everything before the first 'D' in the track 2 data: for
                        // "1234D5678" that is "1234", and an empty track 2 gives an empty PAN.
                        _CardData.PAN = track2Data.Split('D')[0];

                        // Interac cards complete only after a successful MAC step in
                        // HandleInteracTransaction; other cards complete right here.
                        if (IsInterac(authRequest.TagData))
                        {
                            HandleInteracTransaction(authRequest);
                        }
                        else
                        {
                            // Communicate the STAN to the app for our TransactionID
                            AppState.Storage.IncrementStanNumber();

                            RaiseComplete();
                        }
                    },
                    true
                ));

                // EMV Transaction authorization confirmation handler (0x33.05)
                _disposables.Add(_Terminal.AddHandler<Sybeno.RBA.SDK.Message.x33_EMV.x05_AuthorizationConfirmation>(
                    confirmationResponse =>
                    {
                        // A D1010 tag marks an error: its ASCII text, or a fallback when that text
                        // is null, goes to OnErrorCode and no EMVDetails are produced.
                        if (confirmationResponse.TagData.TryGetValue("D1010", out var errorData))
                        {
                            OnErrorCode?.Invoke(errorData.AsciiData ?? "Undefiend error");
                            return;
                        }

                        var emvDetails = new EMVDetails();

                        if (confirmationResponse.TagData.TryGetValue("D1003", out var confirmationCodeTag) && confirmationCodeTag != null)
                        {
                            // The confirmation code is the position of the tag's ASCII text within
                            // "?ADCDEF", cast to the enum: "A" gives 1, "C" gives 3, and text that
                            // is not found gives -1.
                            emvDetails.ConfirmationCode = (EMVConfirmationCode)"?ADCDEF".IndexOf(confirmationCodeTag.AsciiData);
                        }

                        // Each of the following tags is optional, and its raw data is copied only
                        // when the tag is present.
                        if (confirmationResponse.TagData.TryGetValue("T95", out var data))
                        {
                            emvDetails.TVR = data.RawData;
                        }

                        if (confirmationResponse.TagData.TryGetValue("T9F10", out data))
                        {
                            emvDetails.IAD = data.RawData;
                        }

                        if (confirmationResponse.TagData.TryGetValue("T4F", out data))
                        {
                            emvDetails.AID = data.RawData;
                        }

                        if (confirmationResponse.TagData.TryGetValue("T9B", out data))
                        {
                            emvDetails.TSI = data.RawData;
                        }

                        if (confirmationResponse.TagData.TryGetValue("T8A", out data))
                        {
                            emvDetails.ARC = data.RawData;
                        }

                        if (confirmationResponse.TagData.TryGetValue("T9F34", out data))
                        {
                            // Only the first byte (two hex characters) of tag 9F34 is used, with
                            // its top two bits masked off by 0x3F. Example: raw data starting "42"
                            // gives 0x42, masked to 0x02, which sets VerifiedByPIN. 0x01 and 0x04
                            // do the same, 0x03 and 0x05 also set SignatureRequired, 0x1E sets
                            // only SignatureRequired, and 0x00, 0x1F or any unlisted value set
                            // neither.
                            var value = Convert.ToByte(data.RawData[..2], 16);
                            switch (value & 0x3F)
                            {
                                case 0x00:
                                    break;
                                case 0x1F:
                                    break;
                                case 0x01:
                                    emvDetails.VerifiedByPIN = true;
                                    break;
                                case 0x02:
                                    emvDetails.VerifiedByPIN = true;
                                    break;
                                case 0x03:
                                    emvDetails.VerifiedByPIN = true;
                                    emvDetails.SignatureRequired = true;
                                    break;
                                case 0x04:
                                    emvDetails.VerifiedByPIN = true;
                                    break;
                                case 0x05:
                                    emvDetails.VerifiedByPIN = true;
                                    emvDetails.SignatureRequired = true;
                                    break;
                                case 0x1E:
                                    emvDetails.SignatureRequired = true;
                                    break;
                            }
                        }

                        if (confirmationResponse.TagData.TryGetValue("T50", out data))
                        {
                            emvDetails.ApplicationLevel = data.RawData;
                        }

                        if (confirmationResponse.TagData.TryGetValue("T9F12", out data))
                        {
                            emvDetails.ApplicationName = data.RawData;
                        }

                        if (confirmationResponse.TagData.TryGetValue("T9F41", out data))
                        {
                            emvDetails.TransactionSequenceCounter = data.RawData;
                        }

                        OnEMVComplete?.Invoke(emvDetails);

                    },
                    true
                ));

                // Card remove handler (0x09)
                _disposables.Add(_Terminal.AddHandler<Sybeno.RBA.SDK.Message.x09_CardStatus.Response>(
                    cardStatusResponse =>
                    {
                        // Only SMCRemoved is reported; other card statuses are ignored, and the
                        // handler keeps listening after each message.
                        if (cardStatusResponse.CardStatus == x09_CardStatus.Response.CardStatusEnum.SMCRemoved)
                        {
                            OnCardRemoved?.Invoke();
                        }
                    },
                    onceOnly: false
                ));

                // EMV Transaction Initialization Handler (0x33.00) -- no-op handler so we don't log messages
                _disposables.Add(_Terminal.AddHandler<Sybeno.RBA.SDK.Message.x33_EMV.x00_TransactionInitiationResponse>(
                    (x00_response) =>
                    {
                        // noop
                    },
                    onceOnly: true
                ));

            }

            // Send the Request Balance Due (which also nudges the process forward)
            _Terminal.Queue(new x13_Amount.Request()
            {
                BalanceDue = _PaymentData.TotalPaymentDue
            });

            // If the card is NOT a Contactless Card (to avoid an additional prompt to the passenger to scan the card again)
            if (response.CardSource != x23_CardRead.Response.CardSourceEnum.EMVContactless)
            {
                // Queued after the amount request, so a contact chip read gets both requests while
                // a contactless read gets only the amount.
                _Terminal.Queue(new x33_EMV.x00_TransactionInitiationRequest());
            }

        }

        /// <summary>
        /// Returns true when label T50 equals "INTERAC" ignoring case, or when tag T4F or T84
        /// begins with InteracAIDPrefix; the checks run left to right and stop at the first match.
        /// It is called on the 33.02 tags to choose the card type and on the 33.03 tags to choose
        /// the completion path.
        /// </summary>
        bool IsInterac(x33_EMV.TagList tagList)
        {
            // https://www.pcisecuritystandards.org/documents/EMV_Chip_Card_Implementation_Guide_v1.1_Nov2014.pdf
            // page 55

            // return true only if the tag list contains the app identifier, application label, or
            // app label of A0000002771010
            if (tagList.TryGetValue("T50", out var appLabels) && string.Equals(appLabels.RawData, "INTERAC", StringComparison.OrdinalIgnoreCase)
                || tagList.TryGetValue("T4F", out var appIdentifiers) && appIdentifiers.RawData.StartsWith(InteracAIDPrefix)
                || tagList.TryGetValue("T84", out var appFileNames) && appFileNames.RawData.StartsWith(InteracAIDPrefix))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Finishes an Interac authorization: sets the debit account type, asks the terminal for a
        /// MAC over the PAN, amount, STAN and RRN, and completes only when the 80.x reply reports
        /// OK.
        /// </summary>
        void HandleInteracTransaction(EMVAuthRequest authRequest)
        {
            // The comparison is on the exact raw string, so only "0" maps to Checking; any other
            // value that is present, including "00", maps to Savings.
            if (authRequest.TagData.TryGetValue("D1000", out var responseCodeInternal))
            {
                // 0 = chequing , non-zero = savings
                _CardData.DebitAccountType = responseCodeInternal.RawData == "0" ? SybenoCardData.DebitAccountTypes.Checking : SybenoCardData.DebitAccountTypes.Savings;
            }
            else
            {
                // D1000 isn't defined in some EMV card applications so default to Savings(e.g. Bank of Canada issued card, KT7180-T923)
                _CardData.DebitAccountType = SybenoCardData.DebitAccountTypes.Savings;

                Logger.LogError(LogType.Error.ToString(), "D1000 tag not found for Interac transaction");
            }

            // listener for 80.x response
            _disposables.Add(_Terminal.AddHandler<Sybeno.RBA.SDK.Message.x80_MACCalculation.Response>(
                macResponse =>
                {
                    // This reply handler is registered before the 80.x request is queued below. On
                    // success the MAC value is stored on the card data before completing. On
                    // failure the screen neither completes nor cancels: the error is shown, a key
                    // refresh is started, and OnErrorCode is raised.
                    if (macResponse.MACCalculationResult == Sybeno.RBA.SDK.Message.x80_MACCalculation.Response.MACCalculationResultEnum.OK)
                    {
                        _CardData.MAC_CalculatedMACValue = macResponse.CalculatedMACValue;
                        RaiseComplete();
                    }
                    else
                    {
                        Logger.LogError(LogType.Error.ToString(), $"Interac: 80.x MAC Calculation Payment Step: {macResponse.MACCalculationResult}");
                        AppState.Messages.DisplayImmediateNotification("Interac Card Error", "MAC Calculation Failed\nAttempting to refresh Interac Keys. Please try again in a moment.");
                        AppState.CityFleetSettings.CardAuthorizationService.RefreshInteracKeysAsync(true);
                        OnErrorCode?.Invoke("MAC Calculation Failed");
                    }
                },
                true
                ));

            // MAC calculation values
            AppState.Storage.GenerateRRN(out var stanNumber, out var rrn);
            // The STAN and RRN from GenerateRRN are stored on the card data along with the check
            // digit and are also passed to the MAC encoder, so the stored values match the ones
            // the MAC covers.
            _CardData.MAC_CheckDigit = _Terminal.InteracCheckDigit;
            _CardData.MAC_StanNumber = stanNumber;
            _CardData.MAC_RRN = rrn;

            // The MAC input combines the TransArmor setting, PAN, Interac sale processing code,
            // total due, STAN and RRN; the request then sends it with the terminal's encrypted MAC
            // session key and check value.
            var macData =
                InteracMACParameters.Encode80xMACData(RBATerminalBase.IsTransArmorEnabled, _CardData.PAN, _CardData.InteracSaleProcessingCode, _PaymentData.TotalPaymentDue, stanNumber, rrn);

            // send 80.x
            _Terminal.Queue(new Sybeno.RBA.SDK.Message.x80_MACCalculation.Request()
            {
                EncryptedMACSessionKey = _Terminal.InteracTMAC,
                KeyCheckValue = _Terminal.InteracCheckDigit,
                MACData = macData
            });
        }
    }
}
