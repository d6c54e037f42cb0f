using System.Net.Sockets;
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

    [Fact]
    public async Task Pre_shift_defect_report_entered_is_uploaded_and_the_wizard_moves_on()
    {
        using var web = new HttpServer();
        var (server, usage) = ((UdpClient?)null, FormsWizardViewModel.FormUsage);
        try
        {
            var after = ScreensShown;
            server = await LogOnToFleetAsync(web, 37, $"<Settings><UploadBaseURI>{web.Url}upload</UploadBaseURI></Settings>",
                c => (c.Control2FlagPresent, c.VehicleMaintenanceFlagsPresent, c.DefectReportEnabled) = (true, true, true));
            var wizard = Screen<FormsWizardViewModel>(after);
            Assert.Equal(AppState.Language.Is_the_car_in_working_order, wizard.QuestionText);
            wizard.MCNoCommand.Execute(null);
            Assert.Equal(AppState.Language.What_is_wrong_with_the_Car, wizard.QuestionText);

            wizard.ValueText = "Brake light out";
            await ((MvxAsyncCommand)wizard.NextCommand).ExecuteAsync();

            Assert.True(AppState.Vehicle.IsPreShiftReportCompleted);
            await UntilAsync(() => !web.Received.IsEmpty);
            var (path, _, body) = Assert.Single(web.Received);
            Assert.StartsWith("/upload/UploadVehicleMaintenanceReport/", path);
            Assert.Equal("Brake light out", body);
        }
        finally
        {
            FormsWizardViewModel.FormUsage = usage;
            await LeaveFleetAsync(web, 37, server);
        }
    }
}
