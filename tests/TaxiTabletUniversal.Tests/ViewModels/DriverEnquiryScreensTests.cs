/*
 * Logs on to a fleet whose settings name an enquiry service on the local HTTP server and a
 * subscription key. It then sends an enquiry from the home screen with the first category. It
 * checks the one request the server received and the confirmation message shown.
 */
using System.Net.Sockets;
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
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 46, $"<Settings><DriverEnquiryServiceUri>{web.Url}enquiry</DriverEnquiryServiceUri><DriverEnquiryServiceSubscriptionKey>k1</DriverEnquiryServiceSubscriptionKey></Settings>");
            var home = await ShowAsync<HomeViewModel>();
            var shown = ScreensShown;
            home.DriverEnquiryCommand.Execute(null);
            var enquiry = Screen<DriverEnquiryViewModel>(shown);
            // The first category must be the one the body later reports, "Cradle Issue".
            enquiry.SelectCategoryCommand.Execute(enquiry.Categories[0]);
            enquiry.NextCommand.Execute(null);
            await ((MvxAsyncCommand)enquiry.SubmitCommand).ExecuteAsync();

            var (_, headers, text) = Assert.Single(web.Received, r => r.Path == "/enquiry");
            var body = JObject.Parse(text);
            // The key from the settings must be sent as the Ocp-Apim-Subscription-Key header.
            Assert.Equal("k1", headers["Ocp-Apim-Subscription-Key"]);
            // The JSON body must carry the driver number as a string, with the chosen category as
            // the last element of categorisation.
            Assert.Equal(("42", "Cradle Issue"), ((string?)body["driver"]?["driverNumber"], (string?)body["categorisation"]?.Last));
            Assert.Contains("submitted", AppState.Messages.VisibleMessage?.MessageText);
            // The confirmation is dismissed so no message stays visible for later tests.
            DismissMessages();
        }
        finally
        {
            await LeaveFleetAsync(web, 46, server);
        }
    }
}
