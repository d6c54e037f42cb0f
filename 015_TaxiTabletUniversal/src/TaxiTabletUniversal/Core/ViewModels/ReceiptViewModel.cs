/*
 * Runs a receipt screen for one finalized payment of a job. Prepare finds the job and payment from
 * the navigation parameter and copies the payment's saved phone and email recipients into editable
 * sets. If none are saved, it may offer to text the job's location phone numbers. Keypad input,
 * list taps and confirmation prompts then add or remove recipients and refresh every bound
 * property. CloseCommand hands the edited sets to the job store and closes the page, the print
 * commands send the same job and payment to the printer, and ViewCreated closes the page at once
 * if Prepare matched no payment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class ReceiptViewModel : BasePageViewModel<PaymentDetailsParameter>
    {
        /// <summary>
        /// Start with placeholder objects so bound properties have something to read before Prepare
        /// runs, or if it finds no payment.
        /// </summary>
        private JobData _JobData = new JobData();
        private PaymentDetails _PaymentDetails = new CashPaymentDetails(0m, 0m);
        /// <summary>
        /// Set only when Prepare matches a payment; ViewCreated reads it to decide whether to close
        /// the page.
        /// </summary>
        private bool _IsPaymentFound;

        public HashSet<string> DigitalReceiptPhoneNumbers { get; private set; } = new HashSet<string>();
        public HashSet<string> DigitalReceiptEmails { get; private set; } = new HashSet<string>();
        public string InputText { get; set; } = "";
        public string InputTextWithWatermark => string.IsNullOrEmpty(InputText) ? PhoneOrEmailLabel : InputText;
        /// <summary>
        /// Valid if the digits pulled from the text pass the phone check, or if Email.IsValid
        /// accepts the whole text.
        /// </summary>
        public bool IsInputTextValid => IsValidPhoneNumber(InputText, out string _) || Email.IsValid(InputText);
        public string AddInputText => IsValidPhoneNumber(InputText, out string _) ? "Add\nPhone #" : Email.IsValid(InputText) ? "Add Email" : "Add";
        public IList<KeypadObject> KeypadItems { get; }

        public bool IsPrinterConnected => AppState.Devices.IsPrinterConnected;
        /// <summary>
        /// Chosen recipients come first, marked selected, with phones before emails; job location
        /// numbers not yet chosen follow as unselected suggestions.
        /// </summary>
        public List<DigitalReceiptTarget> DigitalReceiptTargets =>
            DigitalReceiptPhoneNumbers.Select(x => new DigitalReceiptTarget(x, true))
                .Concat(DigitalReceiptEmails.Select(x => new DigitalReceiptTarget(x, true)))
                .Concat(OtherJobPhoneNumbers.Select(x => new DigitalReceiptTarget(x, false)))
                .ToList();
        /// <summary>
        /// Blank location numbers and those already in DigitalReceiptPhoneNumbers are skipped; the
        /// rest are trimmed and de-duplicated, so " 5551234567" and "5551234567" give one entry.
        /// </summary>
        public List<string> OtherJobPhoneNumbers =>
            _JobData.JobPacket.JobLocations.Where(x => !string.IsNullOrWhiteSpace(x.PhoneNumber) && !DigitalReceiptPhoneNumbers.Contains(x.PhoneNumber))
                .Select(x => x.PhoneNumber.Trim())
                .Distinct()
                .ToList();
        public byte[] QRImageBytes => _PaymentDetails.DigitalReceiptQRCode;
        public string DriverReceiptText => AppState.Language.Driver_Receipt;
        public string CustomerReceiptText => AppState.Language.Customer_Receipt;
        public string PhoneOrEmailLabel => "Enter Phone # or Email";
        public string ClrText => AppState.Language.CLR;
        public string CloseButtonText => NewReceipientsAdded ? "Send Receipts" : CloseText;
        public Color CloseButtonColor => NewReceipientsAdded ? Color_Confirm : Color_DefaultButton;

        /// <summary>
        /// True only when a set is non-empty and its order differs from the payment's stored list,
        /// e.g. stored [a] and set {a, b}; an emptied set never counts, so removing everyone leaves
        /// the plain close text.
        /// </summary>
        private bool NewReceipientsAdded => (DigitalReceiptPhoneNumbers.Any() && !DigitalReceiptPhoneNumbers.SequenceEqual(_PaymentDetails.DigitalReceiptPhoneNumbers))
            || (DigitalReceiptEmails.Any() && !DigitalReceiptEmails.SequenceEqual(_PaymentDetails.DigitalReceiptEmails));

        public ReceiptViewModel()
        {
            // The keypad reads and writes InputText through these delegates, and each write
            // refreshes all properties so the watermark, validity and Add label follow the typed
            // text.
            KeypadItems = KeypadObject.CreatePhoneAndEmailKeypad(() => InputText, (value) => { InputText = value; RaiseAllPropertiesChanged(); });
        }

        public override void Prepare()
        {
            base.Prepare();
        }

        public override void Prepare(PaymentDetailsParameter parameter)
        {
            // Looks up by job index first and falls back to job number; the second call overwrites
            // jobData only when the first fails.
            if (AppState.Jobs.TryGetJob(parameter.JobIndex, true, out JobData jobData)
                || AppState.Jobs.TryGetJob(parameter.JobNumber, true, out jobData))
            {
                // The payment must be among the job's finalized payments by Id; otherwise no state
                // changes and _IsPaymentFound stays false.
                var paymentDetails = jobData.FinalizedPayments.FirstOrDefault(x => x.Id == parameter.PaymentId);
                if (paymentDetails != null)
                {
                    _JobData = jobData;
                    _PaymentDetails = paymentDetails;

                    // Copies, so edits touch only these sets until CloseCommand passes them on.
                    DigitalReceiptPhoneNumbers = new HashSet<string>(paymentDetails.DigitalReceiptPhoneNumbers);
                    DigitalReceiptEmails = new HashSet<string>(paymentDetails.DigitalReceiptEmails);
                    
                    _IsPaymentFound = true;

                    // A target is selected only when it comes from one of the two sets, so the
                    // prompt appears only when the payment had no saved recipients.
                    if (!DigitalReceiptTargets.Any(x => x.IsSelected))
                    {

                        if (OtherJobPhoneNumbers.Any())
                        {
                            var numbersStr = "Would you like receipt texted to Phone # " + string.Join(",", OtherJobPhoneNumbers) + "?";
                            var confirmResponses = new[]
                               {
                                    new MessagePacket.MessageResponse(
                                        AppState.Language.No,
                                        Color_DefaultButton,
                                        () => { }),
                                    new MessagePacket.MessageResponse(
                                        AppState.Language.Yes,
                                        Color_Confirm,
                                        () =>
                                        {
                                            // Each number goes through validation, so a number
                                            // shorter than the language's minimum length is
                                            // skipped rather than added.
                                            foreach (var num in OtherJobPhoneNumbers)
                                            {
                                                TryAddDistributionTarget(num);
                                            }

                                            RaiseAllPropertiesChanged();
                                        }),
                                }; ;
                            AppState.Messages.DisplayImmediateNotification("", numbersStr, confirmResponses);
                        }
                    }
                }
            }
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            if (!_IsPaymentFound)
            {
                // Prepare found no matching payment, so there is nothing to show.
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        private bool IsValidPhoneNumber(string input, out string digitsOnly)
        {
            // For example, "(555) 123-4567" gives "5551234567"; an empty result, or one with more
            // than 20 digits, fails the ulong parse and is rejected.
            digitsOnly = new string(input.Where(char.IsDigit).ToArray());

            return ulong.TryParse(digitsOnly, out _) && !(digitsOnly.Length < AppState.Language.PhoneNumberMinimumLength);
        }

        private bool TryAddDistributionTarget(string input)
        {
            if (IsValidPhoneNumber(input, out _))
            {
                // The text is stored as typed, not as digits only. The phone check runs first, so
                // text with enough digits is treated as a phone number even if it could also pass
                // as an email.
                DigitalReceiptPhoneNumbers.Add(input);
                return true;
            }
            else if (Email.IsValid(input))
            {
                DigitalReceiptEmails.Add(input);
                return true;
            }

            return false;
        }

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new command object.
        /// </summary>
        public System.Windows.Input.ICommand ClearCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            InputText = "";
            RaiseAllPropertiesChanged();
        });

        public System.Windows.Input.ICommand BackspaceCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            try
            {
                if (InputText.Length > 0)
                {
                    // The range drops the last character.
                    InputText = InputText[0..^1];
                }
            }
            catch { }

            RaiseAllPropertiesChanged();
        });

        public System.Windows.Input.ICommand ConfirmInputCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            // Invalid text stays in the box and no refresh happens.
            if (TryAddDistributionTarget(InputText))
            {
                InputText = "";
                RaiseAllPropertiesChanged();
            }
        });

        public System.Windows.Input.ICommand CloseCommand => new MvvmCross.Commands.MvxAsyncCommand(async () =>
        {
            // The store receives the edited sets before the page closes; the page closes whether
            // or not the payment is still awaiting recipient confirmation.
            await AppState.Jobs.UpdateDigitalReceiptRecipientsAsync(_JobData, _PaymentDetails, DigitalReceiptPhoneNumbers, DigitalReceiptEmails);

            if (_PaymentDetails.IsAwaitingDigitalReceiptRecipientConfirmation)
            {
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
            else
            {
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        });

        public System.Windows.Input.ICommand DigitalReciptListViewCommand => new MvvmCross.Commands.MvxCommand<DigitalReceiptTarget>((target) =>
        {
            // An unselected entry is a suggested job number; tapping it adds it as a recipient.
            if (!target.IsSelected)
            {
                TryAddDistributionTarget(target.Value);
            }
            else
            {
                // Both branches build the same text.
                var numStr = IsValidPhoneNumber(target.Value, out _) ? "Remove or edit " + target.Value + "?" : "Remove or edit " + target.Value + "?";
                var confirmResponses = new[]
                   {
                    new MessagePacket.MessageResponse(
                        AppState.Language.No,
                        Color_DefaultButton,
                        () => { }),
                    new MessagePacket.MessageResponse(
                        AppState.Language.Yes,
                        Color_AlertMajor,
                        () =>
                        {
                            // The value is removed from whichever set holds it and put back into
                            // the input box so it can be edited and added again.
                            DigitalReceiptPhoneNumbers.Remove(target.Value);
                            DigitalReceiptEmails.Remove(target.Value);
                            InputText = target.Value;

                            RaiseAllPropertiesChanged();
                        }),
                }; ;
                AppState.Messages.DisplayImmediateNotification("", numStr, confirmResponses);
            }

            // Also refreshes right after a prompt is shown, before the user answers.
            RaiseAllPropertiesChanged();
        });

        public System.Windows.Input.ICommand PrintDriverReceiptCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            // The driver and customer print commands differ only in the flag passed here.
            AppState.Devices.PrintReceipt(_JobData, _PaymentDetails, true);
        });

        public System.Windows.Input.ICommand PrintCustomerReceiptCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            AppState.Devices.PrintReceipt(_JobData, _PaymentDetails, false);
        });
        #endregion
    }
}
