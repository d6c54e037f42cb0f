using MvvmCross.Commands;
using Newtonsoft.Json.Linq;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class DriverEnquiryScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Driver_enquiry_sent_from_home_reaches_the_enquiry_service_of_the_settings()
    {
        using var web = WebServer(out var url);
        LoadCitySettings($"<Settings><DriverEnquiryServiceUri>{url}enquiry</DriverEnquiryServiceUri><DriverEnquiryServiceSubscriptionKey>k1</DriverEnquiryServiceSubscriptionKey></Settings>");
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        try
        {
            var home = await ShowAsync<HomeViewModel>();
            var shown = ScreensShown;
            home.DriverEnquiryCommand.Execute(null);
            var enquiry = Screen<DriverEnquiryViewModel>(shown);
            enquiry.SelectCategoryCommand.Execute(enquiry.Categories[0]);
            enquiry.NextCommand.Execute(null);
            var sending = ((MvxAsyncCommand)enquiry.SubmitCommand).ExecuteAsync();

            var context = await web.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
            using var reader = new StreamReader(context.Request.InputStream);
            var body = JObject.Parse(await reader.ReadToEndAsync());
            context.Response.Close();
            await sending;
            Assert.Equal(("/enquiry", "k1"), (context.Request.Url!.AbsolutePath, context.Request.Headers["Ocp-Apim-Subscription-Key"]));
            Assert.Equal(("42", "Cradle Issue"), ((string?)body["driver"]?["driverNumber"], (string?)body["categorisation"]?.Last));
            Assert.Contains("submitted", AppState.Messages.VisibleMessage?.MessageText);
            DismissMessages();
        }
        finally
        {
            LoadCitySettings("<Settings/>");
        }
        await LogOffAsync(server);
    }
}
