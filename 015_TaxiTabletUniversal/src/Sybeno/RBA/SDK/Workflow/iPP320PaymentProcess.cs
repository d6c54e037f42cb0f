using System;
using System.Threading.Tasks;
using Sybeno.RBA.SDK.Message;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.Sybeno;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// The card payment on an iPP320 terminal, screen after screen: tip (preset buttons, or the
    /// keypad for a manual tip), confirm the total, credit or debit when the driver's settings ask
    /// for it, read the card, and the PIN for a debit card. Each step is reported through
    /// OnStageChange; the read card goes out through OnCardDataReceived with its PaymentContext.
    /// A cancel on any screen ends the flow through OnCancel.
    /// </summary>
    public class iPP320PaymentProcess : RBATerminalBase
    {
        public enum StageEnum
        {
            Offline,
            EnteringTip,
            EnteringManualTip,
            ConfirmingTotal,
            EnteringPaymentType,
            ReadingCard,
            MSRCardSwipe,
            EnteringPIN,
            Processing,
            Approved,
            Declined,
            DigitallyConnected
        }

        private readonly StringResource _Strings;
        private readonly bool _ManuallyChooseCreditOrDebit;
        private readonly TipType _TipType;
        private PaymentContext _Context;
        private Action _OnEMVConfirmed;

        public event Action<CancelEnum> OnCancel;
        public event Action<PaymentContext> OnCardDataReceived;
        public event Action OnDigitallyConnected;
        public event Action<SybenoCardData> OnPaymentTypeSelected;
        public event Action<StageEnum> OnStageChange;
        public event Action<PaymentData> OnTipUpdate;
        public event Action<SybenoCardData> OnUpdate;
        public event Action<StageEnum> OnGreenKeyPressed;
        public event Action<StageEnum> OnYellowKeyPressed;

        public iPP320PaymentProcess(Terminal terminal, StringResource strings, bool manuallyChooseCreditOrDebit, TipType tipType) : base(terminal)
        {
            _Strings = strings;
            _ManuallyChooseCreditOrDebit = manuallyChooseCreditOrDebit;
            _TipType = tipType;
        }

        public StageEnum Stage { get; private set; } = StageEnum.Offline;

        public bool IsEMVEnabled { get; set; } = true;

        public bool IsContactlessEMVEnabled { get; set; } = true;

        public string TID { get; set; } = "";

        public string ManufacturingSerialNumber { get; private set; } = "";

        /// <summary>
        /// The Interac keys last given, as they are logged.
        /// </summary>
        public string InteracKeys { get; private set; } = "";

        private void SetStage(StageEnum stage)
        {
            Stage = stage;
            OnStageChange?.Invoke(stage);
        }

        /// <summary>
        /// Brings the terminal online and reads its unit data for the manufacturing serial number.
        /// </summary>
        public void Initialize()
        {
            _Terminal.Queue(new x01_Online.Request());
            var unitData = _Terminal.RequestAsync<x07_UnitData.Response>(new x07_UnitData.Request(), 10000);
            try
            {
                if (unitData.Wait(10000) && unitData.Result != null && unitData.Result.Values.Count > (int)x07_UnitData.Response.ValueIndex.ManufacturingSerialNumber)
                    ManufacturingSerialNumber = unitData.Result.Value(x07_UnitData.Response.ValueIndex.ManufacturingSerialNumber);
            }
            catch (AggregateException)
            {
                // No unit data in time: the serial stays as it was.
            }
        }

        public void Offline()
        {
            _CurrentScreen?.Dispose();
            _CurrentScreen = null;
            _Terminal.Queue(new x00_Offline.Request());
            SetStage(StageEnum.Offline);
        }

        private void Hook(Screen screen, StageEnum stage, Action onComplete)
        {
            screen.OnComplete += _ => onComplete();
            screen.OnCancel += (_, reason) =>
            {
                Offline();
                OnCancel?.Invoke(reason);
            };
            screen.OnGreenKeyPressed += _ => OnGreenKeyPressed?.Invoke(Stage);
            screen.OnYellowKeyPressed += _ => OnYellowKeyPressed?.Invoke(Stage);
            SetStage(stage);
            Show(screen, false);
        }

        public Task StartPaymentAsync(PaymentData paymentData, SybenoCardData cardData)
        {
            _Context = new PaymentContext(paymentData, cardData) { PaymentApprovedAction = Approve, PaymentDeclinedAction = DeclineAsync };
            if (_TipType == TipType.None || paymentData.IsTipEntryForbidden)
                ConfirmTotal();
            else if (_TipType == TipType.Manual || !paymentData.IsAnyPresetTipOptionAvailable)
                EnterManualTip();
            else
                ChooseTip();
            return Task.CompletedTask;
        }

        /// <summary>
        /// A card read alone, for a balance check before the trip.
        /// </summary>
        public Task ShowPreAuthAsync(PaymentData paymentData, SybenoCardData cardData)
        {
            _Context = new PaymentContext(paymentData, cardData) { PaymentApprovedAction = Approve, PaymentDeclinedAction = DeclineAsync };
            ReadCard();
            return Task.CompletedTask;
        }

        public Task ShowDigitallyConnectedInstructionsAsync()
        {
            var screen = new YesNoScreen(_Terminal, _Strings,
                _Strings.Get("DigitallyConnected.Title", "Connect your app"),
                _Strings.Get("DigitallyConnected.SubTitle", "Pay from your phone?"),
                _Strings.Get("No", "No"), _Strings.Get("Yes", "Yes"));
            screen.OnYes += _ => OnDigitallyConnected?.Invoke();
            screen.OnNo += _ => Offline();
            Hook(screen, StageEnum.DigitallyConnected, () => { });
            return Task.CompletedTask;
        }

        private void ChooseTip()
        {
            var screen = new ChooseTipScreen(_Terminal, _Strings, _Context);
            screen.OnChooseOther += _ => EnterManualTip();
            Hook(screen, StageEnum.EnteringTip, () =>
            {
                OnTipUpdate?.Invoke(_Context.PaymentData);
                ConfirmTotal();
            });
        }

        private void EnterManualTip()
        {
            Hook(new ManualTipScreen(_Terminal, _Strings, _Context), StageEnum.EnteringManualTip, () =>
            {
                OnTipUpdate?.Invoke(_Context.PaymentData);
                ConfirmTotal();
            });
        }

        private void ConfirmTotal()
        {
            Hook(new ConfirmTotalScreen(_Terminal, _Strings, _Context.PaymentData), StageEnum.ConfirmingTotal, () =>
            {
                if (_ManuallyChooseCreditOrDebit)
                    ChoosePaymentType();
                else
                    ReadCard();
            });
        }

        private void ChoosePaymentType()
        {
            Hook(new ChooseCreditOrDebitScreen(_Terminal, _Strings, _Context), StageEnum.EnteringPaymentType, () =>
            {
                OnPaymentTypeSelected?.Invoke(_Context.CardData);
                ReadCard();
            });
        }

        private void ReadCard()
        {
            var screen = new CardSwipeScreen(_Terminal, _Strings, _Context);
            screen.OnEMVComplete += details =>
            {
                _Context.CardData.EMVDetails = details;
                OnUpdate?.Invoke(_Context.CardData);
                _OnEMVConfirmed?.Invoke();
            };
            screen.OnBadRead += _ => SetStage(StageEnum.MSRCardSwipe);
            Hook(screen, StageEnum.ReadingCard, () =>
            {
                // A swiped debit card needs its PIN before the card data can go for approval.
                if (_Context.CardData.SwipeMode == SybenoCardData.SwipeModeTypes.MSR && _Context.CardData.CardType == CardTypes.MSRDebit)
                    EnterPIN();
                else
                    CardRead();
            });
        }

        /// <summary>
        /// Sends the host's approval to the terminal (33.04, ARC 00); the terminal's confirmation
        /// (33.05) calls back once its EMV details are on the card data.
        /// </summary>
        private void Approve(AuthorizationResult authorizationResult, Action onConfirmed)
        {
            _OnEMVConfirmed = onConfirmed;
            var response = new x33_EMV.x04_TerminalAuthorizationResponse { PacketNumber = 1 };
            response.TagData.Add(new x33_EMV.TagData(true, "8A", "00"));
            _Terminal.Queue(response);
        }

        /// <summary>
        /// Shows the decline on the payment status form for 5 seconds, then resets the terminal.
        /// </summary>
        private async Task DeclineAsync(string displayText, AuthorizationResult authorizationResult, Action reset)
        {
            Show(new FormEntryScreen(_Terminal, _Strings, _Strings.Form(Forms.PAYMENT_STATUS_FORM)), false);
            _Terminal.Queue(new x70_UpdateFormElement.Request { ElementId = "lbl1", Value = displayText });
            await Task.Delay(5000);
            reset();
        }

        private void EnterPIN()
        {
            Hook(new CustomPINScreen(_Terminal, _Strings, _Context), StageEnum.EnteringPIN, CardRead);
        }

        private void CardRead()
        {
            // The card goes out while the stage is still a card read: the device takes it only then.
            OnCardDataReceived?.Invoke(_Context);
            SetStage(StageEnum.Processing);
        }

        /// <summary>
        /// Keeps the MAC keys the host sent; the terminal uses them for the next Interac MAC.
        /// </summary>
        public Task SetInteracKeysAsync(InteracMACParameters macParameters, bool showMessageWhenSuccessful)
        {
            _Terminal.TryUpdateTmacAndCheckDigit(macParameters, out var tmac, out var checkDigit);
            InteracKeys = macParameters?.KeyLog ?? $"TMAC: {tmac}, CheckDigit: {checkDigit}";
            if (showMessageWhenSuccessful && !string.IsNullOrWhiteSpace(tmac))
                AppState.Messages.EnqueueGenericMessage("Interac", "Interac keys updated");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asks the terminal to check the host's MAC over the reversal and take the new keys.
        /// </summary>
        public Task<x81_MACVerification.Response> SendInterac_x81_ReversalAsync(InteracReversalParameters reversalParameters)
        {
            _Terminal.TryUpdateTmacAndCheckDigit(reversalParameters, out var tmac, out var checkDigit);
            var request = new x81_MACVerification.Request
            {
                EncryptedMACSessionKey = tmac ?? "",
                KeyCheckValue = checkDigit ?? "",
                MACValue = reversalParameters.ExpectedMACValue ?? "",
                MACData = InteracMACParameters.Encode81xMACData(IsTransArmorEnabled, reversalParameters.PAN, reversalParameters.ProcessingCode,
                    reversalParameters.TransactionAmount, reversalParameters.StanNumber, reversalParameters.RRN, reversalParameters.ResponseCode,
                    reversalParameters.TMAC, reversalParameters.TKME, reversalParameters.TKPE)
            };
            return _Terminal.RequestAsync<x81_MACVerification.Response>(request);
        }

        /// <summary>
        /// The tip typed on the keypad in cents, e.g. "250" is 2.50.
        /// </summary>
        private class ManualTipScreen : NumericEntryScreen
        {
            private readonly PaymentContext _PaymentContext;

            public ManualTipScreen(Terminal terminal, StringResource strings, PaymentContext paymentContext) : base(terminal, strings)
            {
                _PaymentContext = paymentContext;
            }

            protected override x21_NumericInput.Request NewRequest() => new x21_NumericInput.Request
            {
                MinimumInputLength = 0,
                MaximumInputLength = 6,
                Prompt = _Strings.Get("ManualTip.Prompt", "Enter tip"),
                FormatSpecifier = "2"
            };

            protected override void EnterPressed(x21_NumericInput.Response response)
            {
                _PaymentContext.PaymentData.RequestedTip = decimal.TryParse(response.InputData, out var cents) ? cents / 100m : 0m;
                RaiseComplete();
            }
        }
    }
}
