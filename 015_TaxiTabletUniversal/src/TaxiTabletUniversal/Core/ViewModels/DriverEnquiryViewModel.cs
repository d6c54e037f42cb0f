/*
 * Runs a two-stage driver enquiry form: first choose a category, then type comments on an
 * alphanumeric keypad, then submit. DriverEnquiryCategoryInfo carries each category's name,
 * whether notes are mandatory, and a selection flag that also drives its background colour. Back
 * and Next step the Stage value, and RaiseAllPropertiesChanged recomputes the layout visibility
 * and the button states from Stage, the selected category and the comment text. Submit closes the
 * page first, then builds a DriverEnquiry with device details, driver details, categorisation and
 * notes. It sends this through AppState.CommsWeb and reports the outcome as a notification.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class DriverEnquiryCategoryInfo : MvxNotifyPropertyChanged
    {
        public string Name { get; set; } = "";

        public DriverEnquiryCategoryInfo() { }

        public DriverEnquiryCategoryInfo(string name, bool notesRequired=false)
        {
            Name = name;
            NotesRequired = notesRequired;
        }

        /// <summary>
        /// A category with an empty name counts as no choice, so Next stays disabled.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Name);

        /// <summary>
        /// When true, Submit stays disabled until some comment text has been typed.
        /// </summary>
        public bool NotesRequired { get; set; }

        bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
                // BackgroundColor is derived from IsSelected, so both are raised together.
                RaisePropertyChanged(() => BackgroundColor);
            }
        }
        public System.Drawing.Color BackgroundColor => (IsSelected)
                                                        ? BaseViewModel.Color_MidGreyBlue
                                                        : BaseViewModel.Color_StandardBackground;
    }


    public class DriverEnquiryViewModel : BasePageViewModel
    {
        public string SubmitText => "Submit";
        public string CategoryInstructionsText => "What is your enquiry about?";
        public string CommentsInstructionsText => "Please type your comments below";

        #region Entry
        string _ErrorDescription = "";
        public string ErrorDescription
        {
            get { return _ErrorDescription; }
            private set
            {
                _ErrorDescription = value;
                RaisePropertyChanged(() => ErrorDescription);
                // Submit depends on the text being non-empty, so it is re-evaluated on every
                // keystroke.
                RaisePropertyChanged(() => IsSubmitButtonEnabled);
            }
        }
        #endregion

        #region Options
        /// <summary>
        /// FirstStage and LastStage alias Category (0) and Comments (1). The values are contiguous,
        /// so Stage++ and Stage-- move exactly one stage.
        /// </summary>
        public enum EntryStage
        {
            FirstStage = Category,
            Category = 0,
            Comments = 1,
            LastStage = Comments
        }

        public EntryStage Stage { get; private set; }
        #endregion

        public IList<KeypadObject> KeypadItems { get; private set; }

        #region Derived stuff
        public bool IsBackButtonEnabled => Stage > EntryStage.FirstStage;
        /// <summary>
        /// In the Comments stage, Stage &lt; LastStage is false, so Next is disabled there.
        /// </summary>
        public bool IsNextButtonEnabled => Stage == EntryStage.Category
                                                ? SelectedCategory?.IsValid ?? false
                                                : Stage < EntryStage.LastStage;
        /// <summary>
        /// For example, "Other" with empty text leaves Submit disabled, while "Cradle Issue" allows
        /// submitting with no text.
        /// </summary>
        public bool IsSubmitButtonEnabled => Stage == EntryStage.Comments
                                                && SelectedCategory != null
                                                && (!SelectedCategory.NotesRequired || !string.IsNullOrEmpty(_ErrorDescription));

        public bool IsCategoryLayoutVisible => Stage == EntryStage.FirstStage;
        public bool IsCommentsLayoutVisible => Stage == EntryStage.Comments;
        #endregion

        /// <summary>
        /// Starts empty and is replaced in the constructor.
        /// </summary>
        DriverEnquiryCategoryInfo[] AvailableCategories
            = System.Array.Empty<DriverEnquiryCategoryInfo>();
        public IList<DriverEnquiryCategoryInfo> Categories => AvailableCategories;
        public DriverEnquiryCategoryInfo SelectedCategory
        {
            // The selection is kept in the item flags, the same way as on the dispatch selection
            // page.
            get { return Categories.FirstOrDefault(x => x.IsSelected); }
            set
            {
                foreach (var item in Categories)
                {
                    item.IsSelected = false;
                }

                if (value != null)
                    value.IsSelected = true;

                RaiseAllPropertiesChanged();
            }
        }

        public DriverEnquiryViewModel()
        {
            // Every keypad edit writes the full text back through ErrorDescription, up to 1024
            // characters.
            KeypadItems = KeypadObject.CreateAlphaNumericKeypad(() => ErrorDescription,
                                                                (string value) =>
                                                                {
                                                                    ErrorDescription = value;
                                                                },
                                                                lowercase: false,
                                                                useSpaceNotDot: true,
                                                                maxLength: 1024);

            Stage = EntryStage.FirstStage;

            // Only "Other" requires notes.
            AvailableCategories = new DriverEnquiryCategoryInfo[]
                    {
                        new DriverEnquiryCategoryInfo("Cradle Issue", false)
                        , new DriverEnquiryCategoryInfo("Job Stuck On Tablet", false)
                        , new DriverEnquiryCategoryInfo("Meter Connection Lost", false)
                        , new DriverEnquiryCategoryInfo("App Keeps Stopping", false)
                        , new DriverEnquiryCategoryInfo("Tablet Overheated", false)
                        , new DriverEnquiryCategoryInfo("Other", true)
                    };
        }
        public override void Prepare()
        {
            base.Prepare();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        #region Commands
        public ICommand SelectCategoryCommand
        {
            get
            {
                return new MvxCommand<DriverEnquiryCategoryInfo>(
                    (DriverEnquiryCategoryInfo selectedCategory) =>
                    {
                        SelectedCategory = selectedCategory;
                    });
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                return new MvxAsyncCommand(
                    async () =>
                    {
                        // The close is not awaited, so the page closes while the send is still
                        // running.
                        AppState.PageNav.CloseCurrentViewAsync(this.GetType());
                        try
                        {
                            var statusData
                                    = new MelbeMex.Transport.Service.Contract.Tablet.DriverEnquiry
                                        {
                                            device = new(){
                                                    appVersion = AppState.NativeSystem.AppVersion,
                                                    deviceModel = AppState.NativeSystem.DeviceModel,
                                                    deviceOSBuildNumber = AppState.NativeSystem.OSVersion
                                                                ,
                                                    deviceOSBuildVersion = AppState.NativeSystem.OSBuildNumber
                                                                ,
                                                    deviceType 
                                                        = TaxiTabletUniversal.Shared.GlobalState.IsPhone
                                                            ? "phone" : "tablet"
                                                        }
                                            , userType = "Driver"
                                            , driver = new(){
                                                    driverNumber = AppState.Vehicle.DriverNumber.ToString()
                                                    ,driverID = AppState.Vehicle.DriverID.ToString()
                                                    ,vehicleID = AppState.Vehicle.VehicleID.ToString()
                                                    ,systemID = AppState.Vehicle.SystemId
                                                            }
                                            , categorisation = ["Vehicle Tech", "LORRIRIA Tablet Issues"
                                                                , SelectedCategory?.Name ?? ""]
                                            , notes = _ErrorDescription
                                        };

                            var r = await AppState.CommsWeb
                                        .SendDriverEnquiryAsync(
                                            AppState.MidaFenSettings.DriverEnquiryServiceUri
                                            , AppState.MidaFenSettings.DriverEnquiryServiceSubscriptionKey
                                            , statusData
                                    );
                            // Only the success flag of the result is used.
                            bool successStatus = r.Item1;
                            if (successStatus)
                            {
                                AppState.Messages.DisplayImmediateNotification(
                                    "Driver Enquiry",
                                    "Your Enquiry was submitted succesfully. Thank you."
                                    );
                            }
                            else
                            {
                                AppState.Messages.DisplayImmediateNotification(
                                                "Driver Enquiry",
                                                "Your Enquiry submission failed. Please try again later or contact the Service Centre for further assistance."
                                        );
                            }

                        }
                        catch
                        {
                            // An exception shows the same failure message as an unsuccessful
                            // result.
                            AppState.Messages.DisplayImmediateNotification(
                                            "Driver Enquiry",
                                            "Your Enquiry submission failed. Please try again later or contact the Service Centre for further assistance."
                                    );
                        }
                    });
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return new MvxCommand(
                    () =>
                    {
                        // The command does no range check itself; IsBackButtonEnabled is false at
                        // FirstStage.
                        Stage--;
                        RaiseAllPropertiesChanged();

                    });
            }
        }

        public ICommand NextCommand
        {
            get
            {
                return new MvxCommand(
                    () =>
                    {
                        // There is no range check here either; IsNextButtonEnabled is false at
                        // LastStage.
                        Stage++;
                        RaiseAllPropertiesChanged();
                    });
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                return new MvxCommand(
                    () =>
                    {
                        // Closes the page without sending anything.
                        AppState.PageNav.CloseCurrentViewAsync(this.GetType());
                    });
            }
        }
        #endregion
    }
}
