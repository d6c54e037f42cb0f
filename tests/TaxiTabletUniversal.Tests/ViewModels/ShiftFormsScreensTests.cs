using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class ShiftFormsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Pre_shift_odometer_reading_entered_is_kept_and_completes_the_report()
    {
        var (finished, usage) = (false, FormsWizardViewModel.FormUsage);
        FormsWizardViewModel.FormUsage = FormUsageType.PreShift;
        AppState.Vehicle.ShiftStartOdometerReadingsRequired = true;
        try
        {
            var after = app.Shown.Count;
            await Mvx.IoCProvider!.Resolve<IMvxNavigationService>().Navigate(typeof(FormsWizardViewModel), new FormWizardParameter(() => finished = true));
            var wizard = Screen<FormsWizardViewModel>(after);
            Assert.Equal(AppState.Language.Please_enter_the_current_odometer_reading, wizard.QuestionText);

            wizard.ValueText = "12345";
            await ((MvxAsyncCommand)wizard.NextCommand).ExecuteAsync();

            Assert.Equal(12345, AppState.Vehicle.OdometerReadingBeginningOfShift);
            Assert.True(finished && AppState.Vehicle.IsPreShiftReportCompleted);
        }
        finally
        {
            FormsWizardViewModel.FormUsage = usage;
            AppState.Vehicle.ShiftStartOdometerReadingsRequired = false;
            AppState.Vehicle.OdometerReadingBeginningOfShift = -1;
            AppState.Vehicle.IsPreShiftReportCompleted = false;
        }
    }
}
