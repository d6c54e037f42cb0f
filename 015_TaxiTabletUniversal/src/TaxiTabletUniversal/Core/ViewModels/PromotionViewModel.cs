/*
 * Lets the driver add a promotion code to the current trip, with an optional user email. One
 * email-style keypad serves both inputs, and IsPromotionCodeSelected decides which one it reads
 * and writes. Verify rejects trips that already have a promotion and emails in a bad format. It
 * then asks the job to add the promotion and turns the returned error code into a message. On
 * success, or on cancel, every instance of this page is removed from the back stack.
 */
using System.Buffers.Text;
using System.Windows.Input;
using MvvmCross.Commands;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.ClientProtocol;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class PromotionViewModel : BasePageViewModel
    {
        public bool IsUserEmailSelected => !IsPromotionCodeSelected;

        public string PromotionCodeLabel => AppState.Language.Promotion_Code;

        public string UserEmailLabel => AppState.Language.User_Email;

        public string VerifyText => AppState.Language.Verify;

        private string _ErrorMessage = "";

        public string PromotionCode
        {
            get => _PromotionCode;
            // Input is trimmed, and the Add button's enabled state is raised with it because that
            // state depends on this value.
            set
            {
                _PromotionCode = value.Trim();
                RaisePropertyChanged(() => PromotionCode).DoNotAwait();
                RaisePropertyChanged(() => IsAddPromotionButtonEnabled).DoNotAwait();
            }
        }
        private string _PromotionCode = "";

        public string UserEmail
        {
            get => _UserEmail;
            set
            {
                _UserEmail = value.Trim();
                RaisePropertyChanged(() => UserEmail).DoNotAwait();
            }
        }
        private string _UserEmail = "";

        public bool IsAddPromotionButtonEnabled => !string.IsNullOrWhiteSpace(PromotionCode);

        public string ErrorMessage
        {
            get => _ErrorMessage;
            private set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage).DoNotAwait();
            }
        }

        /// <summary>
        /// A public field with no change notification, so the click commands raise all properties
        /// after they change it.
        /// </summary>
        public bool IsPromotionCodeSelected = true;

        public IList<KeypadObject> KeypadItems { get; private set; }

        public PromotionViewModel()
        {
            // The getter and setter send keypad input to whichever value is selected, with input
            // up to 1024 characters.
            KeypadItems = KeypadObject.CreateEmailKeypad(
                getter: () => IsPromotionCodeSelected == false ? UserEmail : PromotionCode,
                setter: value => 
                {
                    if (IsPromotionCodeSelected)
                        PromotionCode = value;
                    else
                        UserEmail = value;
                }, 
                maxLength: 1024);
        }

        public override void Prepare()
        {
            base.Prepare();
            // Both inputs are cleared on each Prepare, so an earlier entry does not carry over.
            PromotionCode = string.Empty;
            UserEmail = string.Empty;
        }

        // When the view controller is destroyed
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Does nothing when there is no current job. An empty email is allowed, but a non-empty
        /// one must pass validation first. The "validating" text stays in ErrorMessage while the
        /// request runs and is then replaced with a result message.
        /// </summary>
        public ICommand VerifyPromotionCommand => new MvxAsyncCommand(async () =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData job))
            {
                if (job.JobPacket.IsDiscountOrPromotionPresent)
                {
                    ErrorMessage = AppState.Language.Cannot_Add_Promotion_A_promotion_is_already_present_on_this_trip;
                    return;
                }

                if (!string.IsNullOrEmpty(UserEmail) && !ClientProtocol.Utility.ValidateEmailAddress(UserEmail))
                {
                    ErrorMessage = AppState.Language.User_Email_has_incorrect_format;
                    return;
                }

                ErrorMessage = AppState.Language.Validating_Promotion;
                LongRunningTaskText = AppState.Language.Validating_Promotion;
                var errorCode = await job.TryAddPromotionAsync(PromotionCode, UserEmail);
                LongRunningTaskText = string.Empty;

                switch (errorCode)
                {
                    case ErrorCode.NoError:
                        ErrorMessage = string.Empty;
                        // Success leaves the page by removing this view model type from the back
                        // stack.
                        AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
                        break;

                    case ErrorCode.PromotionRequiresUserEmail:
                        ErrorMessage = AppState.Language.Promotion_requires_user_email;
                        break;

                    case ErrorCode.InvalidDiscountOrPromotionCode:
                        ErrorMessage = AppState.Language.Promotion_code_is_invalid;
                        break;

                    // Every other error code gets the same generic message.
                    default:
                        ErrorMessage = AppState.Language.Unable_to_validate_promotion_code;
                        break;
                }
            }
        });

        /// <summary>
        /// Leaves without checking anything and discards what was entered.
        /// </summary>
        public ICommand CancelCommand => new MvxCommand(() =>
        {
            AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
        });

        public ICommand PromotionCodeClick => new MvxCommand(() =>
        {
            IsPromotionCodeSelected = true;
            RaiseAllPropertiesChanged();
        });

        public ICommand UserEmailClick => new MvxCommand(() =>
        {
            IsPromotionCodeSelected = false;
            RaiseAllPropertiesChanged();
        });
    }
}
