/*
 * Runs the device verification screen. The driver types a code on an integer keypad that is bound
 * to VerificationCode. VerifyCommand sends that code to the web API, then either shows a result
 * message or closes the page. ResendVerificationCodeCommand offers email and/or SMS, depending on
 * which contact details are present, and hands the choice to TryResendVerificationCodeAsync. That
 * method records the new channel in the email/SMS-sent flags on AppState.Vehicle and refreshes
 * every binding, so the computed InstructionText and SentTo are rebuilt from those shared flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using MvvmCross.Commands;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Plugins;
using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core.ViewModels
{
	public class DeviceVerificationViewModel : BasePageViewModel
	{
        private string _ErrorMessage = "";
        private string _VerificationCode = "";

        public DeviceVerificationViewModel()
        {            
            // The keypad reads and writes through the VerificationCode property rather than the
            // field, so every key press is trimmed and raises the change notifications for the
            // code and the verify button.
            KeypadItems = KeypadObject.CreateIntegerKeypad(() => VerificationCode, value => VerificationCode = value);
        }
        
        #region Public Properties

        /// <summary>
        /// Text to display instructing the driver what to do.
        /// </summary>
        public string InstructionText
        {
            get
            {
                // The message is built by plain concatenation: the registration notice, then where
                // the code was sent (only when an email or SMS flag is set), then the confirmation
                // prompt. No separators are added, so spacing comes from the language strings.
                var sb = new StringBuilder(AppState.Language.Your_device_is_not_yet_registered_in_the_system);
				if (AppState.Vehicle.DeviceRegistrationEmailSent || AppState.Vehicle.DeviceRegistrationSMSSent)
				{
					sb.Append(string.Format(AppState.Language.Verification_code_has_been_sent_to_your_X, SentTo));
                }

				sb.Append(AppState.Language.Please_confirm_verification_code_to_complete_device_registration);

                return sb.ToString();
            }
        }

        /// <summary>
        /// Text for verification code label.
        /// </summary>
        public string VerificationCodeLabel => AppState.Language.Verification_Code;

        public string ResendVerificationCodeText => AppState.Language.Resend_Verification_Code;

        public string VerifyText => AppState.Language.Verify;

        public string VerificationCode
        {
            get => _VerificationCode;
            set
            {
                // Trim throws on null, so callers must pass a string; Prepare and
                // ResendVerificationCode both pass "".
                _VerificationCode = value.Trim();
                RaisePropertyChanged(() => VerificationCode);
                // IsVerifyButtonEnabled is derived from this value and has no setter, so its
                // change has to be raised here.
                RaisePropertyChanged(() => IsVerifyButtonEnabled);
            }
        }

        /// <summary>
        /// Because the setter trims, input of only spaces arrives as "" and keeps the button
        /// disabled.
        /// </summary>
        public bool IsVerifyButtonEnabled => !string.IsNullOrWhiteSpace(VerificationCode);
        
		public string ErrorMessage
        {
            get => _ErrorMessage;
            private set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public IList<KeypadObject> KeypadItems { get; private set; }

        public string SentTo
		{
			get
			{
				var sentTo = "";
                
				// Email wins when both flags are set. For example, both true with a masked email
				// gives "Email: " followed by the masked value. An empty masked value leaves just
				// the label, and with neither flag set the result is "".
				if (AppState.Vehicle.DeviceRegistrationEmailSent || AppState.Vehicle.DeviceRegistrationSMSSent)
				{
					if (AppState.Vehicle.DeviceRegistrationEmailSent)
					{
						sentTo = AppState.Language.Email;
						if (!string.IsNullOrEmpty(AppState.Vehicle.DeviceRegistrationDriverInfo.MaskedEmail))
						{
							sentTo += ": " + AppState.Vehicle.DeviceRegistrationDriverInfo.MaskedEmail;
						}
					}
					else if (AppState.Vehicle.DeviceRegistrationSMSSent)
					{
						sentTo = AppState.Language.Phone;
						if (!string.IsNullOrEmpty(AppState.Vehicle.DeviceRegistrationDriverInfo.MaskedPhoneNumber))
						{
							sentTo += ": " + AppState.Vehicle.DeviceRegistrationDriverInfo.MaskedPhoneNumber;
						}
					}
				}
				return sentTo;
			}
		}
        #endregion

        #region Overrides

        public override void Prepare()
        {
            base.Prepare();
            // Both are cleared each time the page is prepared, so a revisited page never shows a
            // stale code or message.
            ErrorMessage = "";
            VerificationCode = "";
        }


        #endregion
        #region Private Methods

        private async Task TryResendVerificationCodeAsync(VerificationMethod verificationMethod)
        {
            // ErrorMessage doubles as a status line while the request runs; each outcome below
            // clears it or replaces it.
            ErrorMessage = AppState.Language.Resending_verification_request_please_wait;                        

            var resendVerificationCodeRequest = new ResendVerificationCodeRequestData
            {
                VerificationMethod = verificationMethod,
                DriverNumber = AppState.Vehicle.DeviceRegistrationDriverInfo.DriverNumber.ToString(),
                CityID = AppState.Vehicle.CityId
            };

            // When success is false, only err is read. When it is true,
            // dataResponse.ResendVerificationCodeResult decides the outcome.
            var (success, dataResponse, err) = await AppState.CommsWeb.ResendVerificationCodeAsync(resendVerificationCodeRequest);

            if (success)
            {
                switch (dataResponse.ResendVerificationCodeResult)
                {
                    case ResendVerificationCodeResult.Success:
                    case ResendVerificationCodeResult.Failure:
                        ErrorMessage = "";
                        var isEmail = dataResponse.ResendVerificationCodeResult == ResendVerificationCodeResult.Success;
                        // The two flags are always set as opposites, so SentTo and InstructionText
                        // name exactly one channel after a resend.
                        AppState.Vehicle.DeviceRegistrationEmailSent = isEmail;
                        AppState.Vehicle.DeviceRegistrationSMSSent = !isEmail;
                        // SentTo is read after the flags are updated, so the queued message names
                        // the new channel.
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Resend_Verification_Code, string.Format(AppState.Language.Verification_code_has_been_resent_please_check_your_X, SentTo));
                        // InstructionText and SentTo are computed and raise no notifications of
                        // their own, so every binding is refreshed here.
                        RaiseAllPropertiesChanged();
                        break;
                    case ResendVerificationCodeResult.NoContactDetails:
                        ErrorMessage = AppState.Language.No_phone_or_email_error;
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Resend_Verification_Code, AppState.Language.No_phone_or_email_error);
                        break;
                    case ResendVerificationCodeResult.Error:
                        ErrorMessage = AppState.Language.Device_registration_error;
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Resend_Verification_Code, AppState.Language.Device_registration_error);
                        break;
                    case ResendVerificationCodeResult.AlreadyVerified:
                        AppState.PageNav.CloseCurrentViewAsync(GetType());
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Device_already_verified_message);
                        break;
                    default:
                        // An unrecognised result is shown with its numeric value. For example, an
                        // enum value of 7 is formatted into the message as 7.
                        ErrorMessage = string.Format(AppState.Language.Unknown_verification_error, (int)dataResponse.ResendVerificationCodeResult);
                        break;
                }
            }
            else
            {
                // The comms layer's error text is shown both inline and as a queued message.
                ErrorMessage = err;
				AppState.Messages.EnqueueGenericMessage(AppState.Language.Resend_Verification_Code, err);
			}
        }

		#endregion


		#region Commands

		/// <summary>
		/// A new command object is created each time this property is read.
		/// </summary>
		public ICommand ResendVerificationCodeCommand => new MvxCommand(() =>
		{
		    var haveEmailToSend = AppState.Vehicle.DeviceRegistrationDriverInfo.IsEmailPresent;
		    var haveMobileApp = AppState.Vehicle.DeviceRegistrationDriverInfo.IsPhonePresent;
		    
		    // With neither contact detail present, only a message is queued and no choice dialog
		    // is shown.
		    if (!haveEmailToSend && !haveMobileApp)
		    {
		        AppState.Messages.EnqueueGenericMessage(AppState.Language.Resend_Verification_Code, AppState.Language.No_phone_or_email_error);

		        return;
		    }

			// Cancel always comes first and does nothing. The email and SMS buttons are added only
			// for details that are present, so the dialog has two or three buttons.
			var responses = new List<MessageResponse>
			{
                new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () =>
				{ }),
			};
			if (haveEmailToSend)
			{
			    responses.Add(new MessageResponse(AppState.Language.Resend_Verification_Code + "\n" + AppState.Language.via_Email, Color_Confirm, () => ResendVerificationCode(VerificationMethod.Email)));
			}

			if (haveMobileApp)
			{
			    responses.Add(new MessageResponse(AppState.Language.Resend_Verification_Code + "\n" + AppState.Language.via_SMS, Color_Confirm, () => ResendVerificationCode(VerificationMethod.Sms)));
			}

			AppState.Messages.DisplayImmediateNotification(AppState.Language.Resend_Verification_Code, AppState.Language.Resend_verification_code_confirmation, responses);
		});

		public ICommand VerifyCommand => new MvxAsyncCommand(async () =>
		{
			try
			{
				// Shown as a status until the switch below replaces it with a result or an error;
				// on success the page closes instead.
				ErrorMessage = AppState.Language.Sending_verification_request_please_wait;
                
				var confirmDeviceReque = new ConfirmDeviceRequestData
				{
					VerificationCode = this.VerificationCode
				};

				var confirm = await AppState.CommsWeb.ConfirmDeviceAsync(confirmDeviceReque);

				var success = confirm.success;
				var confirmData = confirm.dataResponse;
				var err = confirm.err;

				if (success)
				{
					switch (confirmData.ConfirmDeviceResult)
					{
						case ConfirmDeviceResult.Invalid:
							ErrorMessage = AppState.Language.Invalid_Verification_Code;
                            break;
						case ConfirmDeviceResult.Expired:
							ErrorMessage = AppState.Language.Expired_verification_code_error;
                            break;
						case ConfirmDeviceResult.Error:
							ErrorMessage = AppState.Language.Device_registration_error;
                            break;
						case ConfirmDeviceResult.Verified:
						// A code that is already verified is treated the same as a fresh success:
						// the page closes and the success message is queued.
						case ConfirmDeviceResult.AlreadyVerified:
							AppState.PageNav.CloseCurrentViewAsync(GetType());
							AppState.Messages.EnqueueGenericMessage(AppState.Language.Successful_verification_message);
                            break;
						case ConfirmDeviceResult.TooManyAttempts:
							ErrorMessage = AppState.Language.Maximum_verification_attempts_error;
                            break;
						default:
							ErrorMessage = string.Format(AppState.Language.Unknown_verification_error, (int)confirmData.ConfirmDeviceResult);
                            break;
					}
				}
				else
				{
					ErrorMessage = err;
                }
			}
			catch
			{
			}
		});

		public ICommand CancelCommand => new MvxCommand(() =>
		{
			// Closes the page without sending anything; the vehicle's registration flags are left
			// unchanged.
			AppState.PageNav.CloseCurrentViewAsync(GetType());
		});

		#endregion

		private void ResendVerificationCode(VerificationMethod verificationMethod)
		{
			// The field is cleared before the resend so the old code cannot be submitted against
			// the new one.
			VerificationCode = ""; // Reset the field since we are resending a new verfication code.
			// Runs without being awaited, so the dialog callback returns at once. The outcome
			// appears only through ErrorMessage, the queued messages and the flag updates.
			TryResendVerificationCodeAsync(verificationMethod).DoNotAwait();
		}
	}
}
