/*
 * Drives a screen for changing the driver's PIN, with three entry fields fed by one numeric
 * keypad. Three selection flags decide which field the keypad's getter and setter delegates read
 * and write, and the click commands switch between fields. The change command checks that the new
 * PIN and its confirmation match, then sends the vehicle ID, current PIN and new PIN to the web
 * service. On success it goes home and queues a success message; otherwise the server's or the
 * exception's message is shown as ErrorMessage.
 */
namespace TaxiTabletUniversal.Core.ViewModels
{
    using System;
    using MvvmCross.Commands;
    using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
    using System.Windows.Input;
    using System.Collections.Generic;

    /// <summary>
    /// Defines the <see cref="ChangeDriverPINViewModel" />
    /// </summary>
    public class ChangeDriverPINViewModel : BasePageViewModel
    {
        /// <summary>
        /// The selection flags raise no change notification themselves, so the click commands raise
        /// every property after changing them.
        /// </summary>
        public bool IsNewPINSelected { get; set; }

        /// <summary>
        /// The current-PIN field starts selected, so the first keypad input goes there.
        /// </summary>
        public bool IsCurrentPINSelected { get; set; } = true;

        public bool IsNewPINConfirmationSelected { get; set; }

        /// <summary>
        /// Gets the CurrentPINLabel
        /// </summary>
        public string CurrentPINLabel
        {
            get { return AppState.Language.Current_PIN; }
        }

        /// <summary>
        /// Gets the NewPINLabel
        /// </summary>
        public string NewPINLabel
        {
            get { return AppState.Language.New_PIN; }
        }

        /// <summary>
        /// Gets the ConfirmNewPINLabel
        /// </summary>
        public string ConfirmNewPINLabel
        {
            get { return AppState.Language.Confirm_New_PIN; }
        }

        /// <summary>
        /// Gets the UserEmailLabel
        /// </summary>
        public string UserEmailLabel
        {
            get { return AppState.Language.User_Email; }
        }

        /// <summary>
        /// Gets the VerifyText
        /// </summary>
        public string VerifyText
        {
            get { return AppState.Language.Verify; }
        }

        private string _CurrentPIN = "";

        /// <summary>
        /// Gets or sets the CurrentPIN
        /// </summary>
        public string CurrentPIN
        {
            get { return _CurrentPIN; }
            set
            {
                // Trimming means " 1234 " is stored as "1234". Every setter also re-raises
                // IsChangePINButtonEnabled, because that property depends on all three fields.
                _CurrentPIN = value.Trim();
                RaisePropertyChanged(() => CurrentPIN).DoNotAwait();
                RaisePropertyChanged(() => IsChangePINButtonEnabled).DoNotAwait();
            }
        }

        private string _NewPIN = "";

        /// <summary>
        /// Gets or sets the NewPIN
        /// </summary>
        public string NewPIN
        {
            get { return _NewPIN; }
            set
            {
                _NewPIN = value.Trim();
                RaisePropertyChanged(() => NewPIN).DoNotAwait();
                RaisePropertyChanged(() => IsChangePINButtonEnabled).DoNotAwait();
            }
        }

        private string _NewPINConfirmation = "";
        
        public string NewPINConfirmation
        {
            get { return _NewPINConfirmation; }
            set
            {
                _NewPINConfirmation = value.Trim();
                RaisePropertyChanged(() => NewPINConfirmation).DoNotAwait();
                RaisePropertyChanged(() => IsChangePINButtonEnabled).DoNotAwait();
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsChangePINButtonEnabled
        /// </summary>
        public bool IsChangePINButtonEnabled
        {
            get
            {
                // The button is enabled only when all three fields are non-blank; whether the two
                // new entries match is checked when the command runs, not here.
                return !string.IsNullOrWhiteSpace(CurrentPIN) &&
                    !string.IsNullOrWhiteSpace(NewPIN) &&
                    !string.IsNullOrWhiteSpace(NewPINConfirmation);
            }
        }

        private string _ErrorMessage = "";

        /// <summary>
        /// Gets or sets the ErrorMessage
        /// </summary>
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            private set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage).DoNotAwait();
            }
        }

        /// <summary>
        /// Gets the KeypadItems
        /// </summary>
        public IList<KeypadObject> KeypadItems { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeDriverPINViewModel"/> class.
        /// </summary>
        public ChangeDriverPINViewModel() : base()
        {
            // Both delegates check the flags in the same order: current PIN, then new PIN, then
            // the confirmation as the fallback. So if both of the first two flags are false, the
            // keypad edits the confirmation field.
            KeypadItems = KeypadObject.CreateIntegerKeypad(
                () =>
                {
                    if (IsCurrentPINSelected)
                        return CurrentPIN;
                    
                    if(IsNewPINSelected)
                        return NewPIN;
                    
                    return NewPINConfirmation;
                },
                (value) =>
                {
                    if(IsCurrentPINSelected)
                    {
                        CurrentPIN = value;
                        return;
                    }
                    
                    if(IsNewPINSelected)
                    {
                        NewPIN = value;
                        return;
                    }

                    NewPINConfirmation = value;
                });
        }

        /// <summary>
        /// The Prepare
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            // Clears all three fields on each prepare, but the selection flags keep the values
            // they already had.
            CurrentPIN = "";
            NewPIN = "";
            NewPINConfirmation = "";
        }

        /// <summary>
        /// The ViewDestroy
        /// </summary>
        /// <param name="viewFinishing">The viewFinishing<see cref="bool"/></param>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Gets the ChangePINCommand
        /// </summary>
        public ICommand ChangePINCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    try
                    {
                        // A mismatch stops before any request is sent. For example, a new PIN of
                        // "1234" with a confirmation of "1243" only shows the mismatch text.
                        if (NewPIN != NewPINConfirmation)
                        {
                            ErrorMessage = AppState.Language.New_PIN_Confirmation_does_not_match_New_PIN;
                            return;
                        }

                        // The same sending text is shown both as the inline message and as the
                        // long-running task text while the request is in flight.
                        ErrorMessage = AppState.Language.Sending_PIN_change_request;
                        LongRunningTaskText = AppState.Language.Sending_PIN_change_request;

                        // The confirmation is not part of the request; only the current and new
                        // PINs go to the server.
                        var request = new DriverChangePINRequest
                        {
                            VehicleID = AppState.Vehicle.VehicleID,
                            CurrentPIN = CurrentPIN,
                            NewPIN = NewPIN
                        };

                        var (wasSuccessful, message) = await AppState.CommsWeb.SendChangeDriverPINRequestAsync(request);

                        // Cleared here on the normal path; if the request throws, the catch below
                        // clears the busy text.
                        LongRunningTaskText = "";

                        // On success the stale status text is cleared first. Navigation home is
                        // started without being awaited, and then the success message is queued.
                        if (wasSuccessful)
                        {
                            ErrorMessage = "";
                            AppState.PageNav.GoHomeAsync();
                            AppState.Messages.EnqueueGenericMessage(AppState.Language.PIN_change_was_successful);
                            return;
                        }

                        // On an unsuccessful response, the message returned with it replaces the
                        // "sending" status text.
                        ErrorMessage = message;
                    }
                    catch (Exception ex)
                    {
                        LongRunningTaskText = "";
                        // Any exception from the request is shown to the user through its Message
                        // text.
                        ErrorMessage = ex.Message;
                    }
                });
            }
        }

        /// <summary>
        /// Gets the CancelCommand
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The close task is discarded, so the command returns without waiting for the
                    // view to close.
                    _ = AppState.PageNav.CloseCurrentViewAsync(this.GetType());
                });
            }
        }

        /// <summary>
        /// Gets the CurrentPINClick
        /// </summary>
        public ICommand CurrentPINClick
        {
            get
            {
                return new MvxCommand(() => {
                    IsCurrentPINSelected = true;
                    IsNewPINSelected = false;
                    IsNewPINConfirmationSelected = false;

                    // Raising all properties refreshes the selection flags, which have no
                    // notifying setters of their own.
                    this.RaiseAllPropertiesChanged();
                });
            }
        }
        public ICommand NewPINClick
        {
            get
            {
                return new MvxCommand(() => {
                    IsCurrentPINSelected = false;
                    IsNewPINSelected = true;
                    IsNewPINConfirmationSelected = false;

                    this.RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand NewPINConfirmationClick
        {
            get
            {
                return new MvxCommand(() => {
                    IsCurrentPINSelected = false;
                    IsNewPINSelected = false;
                    IsNewPINConfirmationSelected = true;

                    this.RaiseAllPropertiesChanged();
                });
            }
        }
    }
}
