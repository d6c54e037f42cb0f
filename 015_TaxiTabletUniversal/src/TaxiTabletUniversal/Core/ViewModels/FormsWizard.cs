/*
 * Runs a step-by-step form wizard for shift start, shift end and vehicle defects. SetupForms
 * builds a page list from the static FormUsage and the vehicle settings, and the Next, Previous
 * and yes/no commands move an index through that list. Bound properties such as ValueText and
 * QuestionText read the page at that index, and both on-screen keypads edit ValueText through
 * getter and setter delegates. Pages queue uploads through AddUpload, and these are sent when the
 * list is rebuilt or the view is destroyed. All navigation commands share one semaphore, and
 * passing the last page closes the view and calls the caller's finish action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ObdaZo.Messages;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.ExternalApi.FlatFileApi;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class FormsWizardViewModel : BasePageViewModel<FormWizardParameter>
    {


        /// <summary>
        /// Rebuilt by SetupForms. Its order matters, because the yes/no commands skip pages by
        /// index arithmetic.
        /// </summary>
        readonly List<FormPage> _FormPages = new List<FormPage>();

        /// <summary>
        /// Stays -1 until Prepare runs. A yes/no jump can push it past the end, which
        /// HasCurrentPage detects.
        /// </summary>
        int _CurrentPageIndex = -1;

        /// <summary>
        /// Keyed by upload name, so AddUpload with an existing name replaces the earlier entry.
        /// </summary>
        Dictionary<string, UploadData> Uploads = new Dictionary<string, UploadData>();

        /// <summary>
        /// True only for an index from 0 to Count-1. With three pages, indexes 0, 1 and 2 pass and
        /// 3 fails.
        /// </summary>
        private bool HasCurrentPage { get { return (_CurrentPageIndex >= 0 && !(_CurrentPageIndex > _FormPages.Count - 1)); } }
        /// <summary>
        /// With three pages this is true at index 0 and 1 and false at 2, the last page.
        /// </summary>
        private bool HasNextPage { get { return (_CurrentPageIndex >= 0 && !(_CurrentPageIndex + 1 > _FormPages.Count - 1)); } }
        /// <summary>
        /// True for any index of 1 or more. It has no upper bound, so it is also true past the end.
        /// </summary>
        public bool HasPreviousPage { get { return (_CurrentPageIndex >= 0 && !(_CurrentPageIndex - 1 < 0)); } }

        private FormPage CurrentPage
        {
            get
            {
                // ElementAtOrDefault gives null out of range, which is why the callers test
                // HasCurrentPage first.
                return _FormPages.ElementAtOrDefault(_CurrentPageIndex);
            }
        }

        public bool IsTextFormPage
        {
            get
            {
                return HasCurrentPage && CurrentPage.IsTextFormPage;
            }
        }
        public bool IsNumericFormPage
        {
            get
            {
                return HasCurrentPage && CurrentPage.IsNumericFormPage;
            }
        }
        public bool IsMultipleChoiceFormPage
        {
            get
            {
                return HasCurrentPage && CurrentPage.IsMultipleChoiceFormPage;
            }
        }
        public bool IsInformationFormPage
        {
            get
            {
                return HasCurrentPage && CurrentPage.IsInformationFormPage;
            }
        }

        public bool IsVisible { get; set; }

        /// <summary>
        /// Backs both keypads and SpaceCommand. The change notice is raised even with no current
        /// page, so the view always refreshes.
        /// </summary>
        public string ValueText
        {
            get
            {
                return HasCurrentPage ? CurrentPage.Value : "";
            }
            set
            {
                if (HasCurrentPage)
                {
                    CurrentPage.Value = value;
                }
                RaisePropertyChanged(() => ValueText);
            }
        }

        public string QuestionText
        {
            get
            {
                return HasCurrentPage ? CurrentPage.QuestionText : "";
            }
        }

        public string AnswerYesText
        {
            get
            {
                // Empty unless the current page is a multiple-choice page.
                return HasCurrentPage ? (CurrentPage is MultipleChoiceFormPage ? ((MultipleChoiceFormPage)CurrentPage).AnswerYesText : "") : "";
            }
        }

        public string AnswerNoText
        {
            get
            {
                return HasCurrentPage ? (CurrentPage is MultipleChoiceFormPage ? ((MultipleChoiceFormPage)CurrentPage).AnswerNoText : "") : "";
            }
        }

        public string SpaceText
        {
            get { return AppState.Language.Space; }
        }

        public IList<KeypadObject> QuertyKeypadItems { get; private set; }
        public IList<KeypadObject> NumericKeypadItems { get; private set; }

        /// <summary>
        /// Raised by the Continue button of Validate's retry dialog. Prepare subscribes and
        /// ViewDestroy unsubscribes, so the handler runs once per raise.
        /// </summary>
        public event EventHandler<SaveResult> RestartEngine;

        /// <summary>
        /// Static, so every instance shares it. SetupForms and DefectReport.Save both read it, so
        /// it must be set before Prepare.
        /// </summary>
        public static FormUsageType FormUsage;

        public string PreviousText { get { return AppState.Language.Previous; } }

        /// <summary>
        /// Taken from the Prepare parameter and invoked when navigation runs past the last page.
        /// </summary>
        private Action OnFinishedAction;

        public FormsWizardViewModel()
            : base()
        {            
            // Routing keys through ValueText makes each key press update the current page and
            // raise the change notice.
            Func<string> aTextGetter = () => { return ValueText; };
            Action<string> aTextSetter = (value) => { ValueText = value; };
            QuertyKeypadItems = CreateFreeformAlphaNumericKeypad(aTextGetter, aTextSetter, true);
            NumericKeypadItems = CreateNumericKeypad(aTextGetter, aTextSetter);

        }


        

        /// <summary>
        /// Builds the keys in this order: 1 to 9, 0, backspace, three letter rows, then clear. A
        /// character key appends only while the text is shorter than maxLength, so with 1024 a
        /// 1023-character value takes one more character and then stops. SpaceCommand appends
        /// directly and is not limited by this.
        /// </summary>
        private List<KeypadObject> CreateFreeformAlphaNumericKeypad(Func<string> getter, Action<string> setter, bool lowercase = false, int maxLength = 1024)
        {
            var retVal = new List<KeypadObject>();

            Action<string> action = (character) =>
            {
                var text = getter();
                if (text == null || text.Length < maxLength)
                {
                    setter(text + character);
                }
            };

            string[] q1to10 = { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "@" };
            string[] q11to20 = { "A", "S", "D", "F", "G", "H", "J", "K", "L", ";", "↵" };
            string[] Z1toZ10 = { "-", "Z", "X", "C", "V", "B", "N", "M", ",", "." };

            for (int i = 1; i <= 9; i++)
            {
                // Copying into a fresh local gives each lambda its own digit. Capturing i instead
                // would make every key type 10, its value after the loop.
                var digit = i.ToString();
                retVal.Add(new KeypadObject(digit.ToString(), () => { action(digit); }));
            }
            retVal.Add(new KeypadObject("0", () => { action("0"); }));
            // Backspace drops the last character and does nothing on null or empty text.
            retVal.Add(new KeypadObject("⇦", () => { var text = getter(); if (!string.IsNullOrEmpty(text)) { text = text.Substring(0, text.Length - 1); setter(text); } }, BaseViewModel.Color_DefaultButton));

            if (lowercase)
            {
                q1to10 = q1to10.Select(x => x.ToLower()).ToArray();
                q11to20 = q11to20.Select(x => x.ToLower()).ToArray();
                Z1toZ10 = Z1toZ10.Select(x => x.ToLower()).ToArray();

            }

            foreach (var letter in q1to10)
            {
                retVal.Add(new KeypadObject(letter, () => { action(letter); }));
            }
            foreach (var letter in q11to20)
            {
                // The ↵ key types a newline rather than its own label.
                if (String.Compare(letter, "↵", System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    retVal.Add(new KeypadObject(letter, () => { action("\n"); }));
                }
                else
                {
                    retVal.Add(new KeypadObject(letter, () => { action(letter); }));
                }
            }
            foreach (var letter in Z1toZ10)
            {
                retVal.Add(new KeypadObject(letter, () => { action(letter); }));
            }

            retVal.Add(new KeypadObject(AppState.Language.CLR, () => { setter(""); }, BaseViewModel.Color_DefaultButton));

            return retVal;

        }
        /// <summary>
        /// Uses the same append limit and backspace rules, with keys ordered 1 to 9, then clear, 0
        /// and backspace.
        /// </summary>
        private List<KeypadObject> CreateNumericKeypad(Func<string> getter, Action<string> setter, int maxLength = 1024)
        {


            var retVal = new List<KeypadObject>();

            Action<string> action = (character) =>
            {
                var text = getter();

                if (text == null || text.Length < maxLength)
                {
                    setter(text + character);
                }
            };

            string[] digits =
                 {   "1","2","3",
                     "4","5","6",
                     "7","8","9"};

            retVal.AddRange(digits.Select(x => new KeypadObject(x, () => { action(x); })));
            retVal.Add(new KeypadObject(AppState.Language.CLR, () => { setter(""); }, BaseViewModel.Color_DefaultButton));
            retVal.Add(new KeypadObject("0", () => { action("0"); }));
            retVal.Add(new KeypadObject("⇦", () => { var text = getter(); if (!string.IsNullOrEmpty(text)) { text = text.Substring(0, text.Length - 1); setter(text); } }, BaseViewModel.Color_DefaultButton));

            return retVal;
        }

        /// <summary>
        /// Clears the value, builds the pages (which resets the index) and stores the finish
        /// action. With no pages it closes at once; otherwise the first page's pre-render runs, so
        /// for example a softmeter report is filled before it is shown.
        /// </summary>
        public override void Prepare(FormWizardParameter FormWizardParameter)
        {
            ValueText = "";
            SetupForms();
            _CurrentPageIndex = 0;
            OnFinishedAction = FormWizardParameter.OnFinishedAction;
            if (!HasCurrentPage)
            {
                Logger.LogWarning("FormsWizardViewModel", "No current page");
                ConcludeReportAsync();
            }
            else
            {
                CurrentPage.PreRenderAction?.Invoke();
            }

            RestartEngine += FormsWizardViewModel_RestartEngine;

            // Turns off the navigation back button while the wizard is open; the assigned value is
            // discarded.
            bool _ = AppState.PageNav.IsBackButtonEnabled = false;

        }

        public void AddUpload(string uploadName, UploadData upload)
        {
            Uploads[uploadName] = upload;
        }

        /// <summary>
        /// Saves the current page only if it names an upload method. If the save fails and the page
        /// asks for a retry, a dialog is shown: Back leaves the driver on the page, and Continue
        /// raises RestartEngine. The failed result is returned at once either way, and NextCommand
        /// decides from it alone.
        /// </summary>
        SaveResult Validate()
        {

            SaveResult retValue;
            if (HasCurrentPage && !String.IsNullOrWhiteSpace(CurrentPage.UploadMethod))
            {
                retValue = CurrentPage.Save();
                if (retValue.HasError && CurrentPage.Retry) // show dialog
                {

                    var aButtonList = new[]
                    {
                        new MessageResponse(AppState.Language.Back, BaseViewModel.Color_DefaultButton, () => { /*do nothing*/ }),
                        new MessageResponse(AppState.Language.Continue, BaseViewModel.Color_Confirm, () => { SendRestartEvent(retValue);}),
                    };

                    AppState.Messages.DisplayImmediateNotification("", retValue.ErrorCode, aButtonList);
                }

            }
            else
            {
                // This result carries an error and forbids continuing, so NextCommand stays put
                // unless the page list is empty.
                retValue = new SaveResult(false, "No CurrentPage UploadMethod");
            }
            return retValue;
        }
        private void SendRestartEvent(SaveResult saveResult)
        {
            RestartEngine?.Invoke(this, saveResult);

        }

        /// <summary>
        /// The Continue path saves again with Override set to true and moves forward whatever that
        /// save returns.
        /// </summary>
        private void FormsWizardViewModel_RestartEngine(object sender, SaveResult saveResult)
        {
            if (HasCurrentPage)
            {
                CurrentPage.Save(true); // Override save integrity checks
            }

            GotoNextPage();
        }

        /// <summary>
        /// Sends queued uploads before teardown. The ValueText assignment then clears the current
        /// page's Value before the index is reset to 0.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Try to flush the Uploads.

            FlushUploads();

            base.ViewDestroy(viewFinishing);
            ValueText = "";
            _CurrentPageIndex = 0;

            RestartEngine -= FormsWizardViewModel_RestartEngine;
        }

        /// <summary>
        /// Hands each queued upload to the file upload service, then empties the queue so none is
        /// sent twice.
        /// </summary>
        private void FlushUploads()
        {

            foreach (var aUploadData in Uploads.Values)
            {
                AppState.MidaFenSettings.FileUploadService.Upload(aUploadData);
            }
            Uploads.Clear();

        }


        /// <summary>
        /// Check if there are any forms to show for the current logon.
        /// </summary>
        /// <param name="formUsage"></param>
        /// <returns></returns>
        public static bool HasAnyFormsToShow(FormUsageType formUsage)
        {
            switch (formUsage)
            {
                case FormUsageType.PreShift:

                    return AppState.Vehicle.IsDefectReportEnabled ||
                            AppState.Vehicle.ShiftStartOdometerReadingsRequired ||
                            (AppState.Vehicle.ShiftStartDisplaySoftmeterTotals && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled);
                case FormUsageType.EndOfShift:
                    return AppState.Vehicle.ShiftEndOdometerReadingsRequired && AppState.Vehicle.OdometerReadingEndOfShift == -1;
                case FormUsageType.PostShift:
                    return (AppState.Vehicle.ShiftEndOdometerReadingsRequired && AppState.Vehicle.OdometerReadingEndOfShift == -1) ||
                              (AppState.Vehicle.ShiftEndDisplaySoftmeterTotals && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled);

                case FormUsageType.VehicleDefect:
                    return AppState.Vehicle.IsDefectReportEnabled;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Sends uploads left from the previous list first, then builds pages for FormUsage. For
        /// PreShift the order is the yes/no question, the defect report, the odometer page and then
        /// softmeter totals. Only the first page is marked shown here.
        /// </summary>
        public void SetupForms()
        {
            FlushUploads();

            _FormPages.Clear();
            _CurrentPageIndex = 0;

            switch (FormUsage)
            {
                case FormUsageType.PreShift:
                    if (AppState.Vehicle.IsDefectReportEnabled)
                    {
                        // ContinueOnYes is false, so a Yes answer jumps past the defect report and
                        // a No answer opens it.
                        var question = new MultipleChoiceFormPage(this) { QuestionText = AppState.Language.Is_the_car_in_working_order, ContinueOnYes = false };
                        _FormPages.Add(question);
                        var defectReportForm = new DefectReport(this) { QuestionText = AppState.Language.What_is_wrong_with_the_Car };
                        _FormPages.Add(defectReportForm);
                    }
                    if (AppState.Vehicle.ShiftStartOdometerReadingsRequired)
                    {
                        var odometerReadingForm = new OdometerFormPage(this, OdometerFormPage.OdometerAction.StartOfShift) { QuestionText = AppState.Language.Please_enter_the_current_odometer_reading };
                        _FormPages.Add(odometerReadingForm);
                    }
                    if (AppState.Vehicle.ShiftStartDisplaySoftmeterTotals && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled)
                    {
                        var softmeterTotalsForm = new InformationFormPage(this) { QuestionText = AppState.Language.Softmeter_Report };
                        // The report text is fetched when the page is about to show, not when the
                        // list is built.
                        softmeterTotalsForm.PreRenderAction = () =>
                        {
                            softmeterTotalsForm.Value = AppState.SoftMeter.SoftMeterShiftReport();
                        };
                        _FormPages.Add(softmeterTotalsForm);
                    }



                    break;
                case FormUsageType.EndOfShift:
                    if (AppState.Vehicle.ShiftEndOdometerReadingsRequired && AppState.Vehicle.OdometerReadingEndOfShift == -1)
                    {
                        var odometerReadingForm = new OdometerFormPage(this, OdometerFormPage.OdometerAction.EndOfShift) { QuestionText = AppState.Language.Please_enter_the_current_odometer_reading };
                        _FormPages.Add(odometerReadingForm);
                    }

                    break;
                case FormUsageType.PostShift:
                    if (AppState.Vehicle.ShiftEndOdometerReadingsRequired && AppState.Vehicle.OdometerReadingEndOfShift == -1)
                    {
                        var odometerReadingForm = new OdometerFormPage(this, OdometerFormPage.OdometerAction.EndOfShift) { QuestionText = AppState.Language.Please_enter_the_current_odometer_reading };
                        _FormPages.Add(odometerReadingForm);
                    }
                    if (AppState.Vehicle.ShiftEndDisplaySoftmeterTotals && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled)
                    {
                        var softmeterTotalsForm = new InformationFormPage(this);
                        softmeterTotalsForm.QuestionText = AppState.Language.Softmeter_Report;
                        softmeterTotalsForm.PreRenderAction = () =>
                        {
                            softmeterTotalsForm.Value = AppState.SoftMeter.SoftMeterShiftReport();
                        };

                        _FormPages.Add(softmeterTotalsForm);
                    }

                    break;

                case FormUsageType.VehicleDefect:
                    if (AppState.Vehicle.IsDefectReportEnabled)
                    {
                        var defectReportForm = new DefectReport(this);
                        defectReportForm.QuestionText = AppState.Language.What_is_wrong_with_the_Car;
                        _FormPages.Add(defectReportForm);
                    }
                    break;


            }


            if (HasCurrentPage)
            {
                CurrentPage.HasBeenShown = true;
            }
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Moves one page forward, marks that page shown and runs its pre-render. Past the last
        /// page it closes the view only when closeIfNoNextPage is true, calls the finish action
        /// either way, and returns false. A true result tells the yes/no commands that a page is
        /// still showing.
        /// </summary>
        private bool GotoNextPage(bool closeIfNoNextPage = true)
        {
            bool retvar = false;
            if (HasNextPage)
            {
                retvar = true;
                _CurrentPageIndex++;
                if (HasCurrentPage)
                {
                    CurrentPage.HasBeenShown = true;
                    CurrentPage.PreRenderAction?.Invoke();
                }

                RaiseAllPropertiesChanged();

            }
            else
            {
                if (closeIfNoNextPage)
                {
                    ConcludeReportAsync();
                }
                OnFinishedAction?.Invoke();
            }

            return retvar;
        }

        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            if (direction == TouchScreenSwipeDirection.Left)
            {
                // A left swipe acts exactly like Next.
                NextCommand.Execute(null);
            }
        }

        /// <summary>
        /// Marks the pre-shift report completed for every usage, then closes this view.
        /// </summary>
        private async Task ConcludeReportAsync()
        {
            AppState.Vehicle.IsPreShiftReportCompleted = true;
            await AppState.PageNav.CloseCurrentViewAsync(GetType());
        }


        public ICommand SpaceCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ValueText += " ";
                }
                );

            }
        }

        /// <summary>
        /// Takes the shared lock for up to a second and ignores the tap if it cannot get it. It
        /// steps back at least one page and keeps going until it reaches a page marked shown, or
        /// index 0.
        /// </summary>
        public ICommand PreviousCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (_Lock.Wait(1000))
                    {
                        try
                        {
                            while (HasPreviousPage)
                            {
                                _CurrentPageIndex--;
                                if (CurrentPage.HasBeenShown)
                                {
                                    break;
                                }

                            }
                            RaiseAllPropertiesChanged();
                        }
                        finally
                        {
                            _Lock.Release();
                        }
                    }

                });


            }
        }


        /// <summary>
        /// Information pages skip Validate. Other pages advance when the save allows continuing,
        /// carries no error, or the list is empty.
        /// </summary>
        public ICommand NextCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    if (await _Lock.WaitAsync(1000))
                    {
                        try
                        {

                            if (HasCurrentPage && !CurrentPage.IsInformationFormPage)
                            {
                                SaveResult result = Validate();

                                if (result.AllowToContinue || !result.HasError || _FormPages.Count == 0)
                                {
                                    GotoNextPage();
                                }
                            }
                            else
                            {
                                GotoNextPage();
                            }

                        }
                        finally
                        {
                            _Lock.Release();
                        }
                    }
                });


            }
        }

        /// <summary>
        /// Assumes the current page is multiple choice; the cast throws InvalidCastException
        /// otherwise. With ContinueOnYes set, Yes moves to the next page; without it, Yes jumps two
        /// pages. For pages [question, defect, odometer], that takes index 0 to 2. The page reached
        /// by the jump is not marked shown, so PreviousCommand passes over it.
        /// </summary>
        public ICommand MCYesCommand
        {

            get
            {
                return new MvxCommand(() =>
                {
                    if (_Lock.Wait(1000))
                    {
                        try
                        {
                            // Set true when a page is still on screen; while false, the view is
                            // closed below.
                            bool shouldClose = false;
                            if (HasCurrentPage)
                            {
                                var mcPage = (MultipleChoiceFormPage)CurrentPage;
                                mcPage.Answer = MultipleChoiceFormPage.AnswerType.Yes;
                                if (mcPage.ContinueOnYes)
                                {
                                    if (GotoNextPage(false))
                                    {
                                        shouldClose = true;
                                    }
                                }
                                else
                                {
                                    _CurrentPageIndex += 2;
                                    if (HasCurrentPage)
                                    {
                                        shouldClose = true;
                                        CurrentPage.PreRenderAction?.Invoke();
                                        RaiseAllPropertiesChanged();
                                    }
                                    else
                                    {
                                        // When the jump lands past the end, the finish action runs
                                        // here and the view is closed below.
                                        OnFinishedAction?.Invoke();
                                    }
                                }
                            }
                            if (!shouldClose)
                            {
                                ConcludeReportAsync();
                            }

                        }
                        finally
                        {
                            _Lock.Release();
                        }
                    }

                });
            }
        }

        /// <summary>
        /// Mirrors MCYesCommand with the answers swapped. A jump past the end closes the view
        /// without invoking OnFinishedAction.
        /// </summary>
        public ICommand MCNoCommand
        {

            get
            {
                return new MvxCommand(() =>
                {
                    if (_Lock.Wait(1000))
                    {
                        try
                        {

                            bool shouldClose = false;
                            if (HasCurrentPage)
                            {
                                var mcPage = (MultipleChoiceFormPage)CurrentPage;
                                mcPage.Answer = MultipleChoiceFormPage.AnswerType.No;

                                if (!mcPage.ContinueOnYes)
                                {
                                    if (GotoNextPage(false))
                                    {
                                        shouldClose = true;
                                    }
                                }
                                else
                                {
                                    _CurrentPageIndex += 2;
                                    if (HasCurrentPage)
                                    {
                                        shouldClose = true;
                                        CurrentPage.PreRenderAction?.Invoke();
                                        RaiseAllPropertiesChanged();
                                    }
                                }
                            }
                            if (!shouldClose)
                            {
                                ConcludeReportAsync();
                            }
                        }
                        finally
                        {
                            _Lock.Release();
                        }
                    }

                });
            }
        }
        /// <summary>
        /// One permit is shared by every navigation command, so overlapping taps or swipes cannot
        /// move the index twice at once.
        /// </summary>
        protected readonly SemaphoreSlim _Lock = new SemaphoreSlim(1, 1);
    }

    public struct FormWizardParameter
    {

        public Action OnFinishedAction { get; set; }

        public FormWizardParameter(Action onFinishedAction)
        {
            OnFinishedAction = onFinishedAction;
        }
    }
    /// <summary>
    /// HasError depends only on ErrorCode being non-blank. So SaveResult(false, "") has no error,
    /// and NextCommand still advances.
    /// </summary>
    public class SaveResult
    {
        public bool AllowToContinue { get; set; }
        public string ErrorCode { get; set; }
        public bool HasError { get { return !string.IsNullOrWhiteSpace(ErrorCode); } }

        public SaveResult(bool allowToContinue, string errorCode = "")
        {
            AllowToContinue = allowToContinue;
            ErrorCode = errorCode;
        }
    }
}
