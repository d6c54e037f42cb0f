/*
 * Requests a cover job. With GPS marked valid and the vehicle made GPS-work available, the cover
 * screen's request and confirm commands must send a frame carrying the chosen job index. A
 * GPS_COVER_NOTAV from the base must then show the message that another taxi took the job.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class CoverScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Cover_job_chosen_and_confirmed_is_requested_from_dispatch()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        // GPS validity is set before going available and cleared in finally, so later tests start
        // without a valid fix.
        AppState.Location.IsGpsValid = true;
        try
        {
            Assert.True(AppState.Vehicle.TryGoGPSWorkAvailable());
            var cover = await ShowAsync<CoverViewModel>();

            // The request command only shows a confirmation, and nothing is sent until the confirm
            // command runs.
            cover.CoverJobRequestCommand.Execute(new KeyValuePair<int, CoverJobResponse>(0, new CoverJobResponse { JobIndex = 33 }));
            Assert.True(cover.IsCoverJobConfirmationVisible);
            cover.CoverJobRequestConfirmCommand.Execute(null);

            var request = new GPSManCoverRequest();
            // The vehicle's cover request travels under the GPS_MANCOVER_RESPONSE message type and
            // is parsed as a GPSManCoverRequest.
            request.Parse((await ReceiveAsync(server, MessageType.GPS_MANCOVER_RESPONSE))!.Payload);
            Assert.Equal(33, request.JobIndex);

            // Another taxi wins it: the app no longer waits for the job and tells the driver.
            await SendAsync(server, MessageType.GPS_COVER_NOTAV, new CoverNotAvResponse { JobIndex = 33, WinningVehicleID = 221 }.ToByte());
            await UntilAsync(() => AppState.Messages.VisibleMessage?.MessageText == AppState.Language.This_cover_job_was_accepted_by_another_taxi);
            // The shown message is dismissed so it does not stay visible for later tests.
            DismissMessages();
        }
        finally
        {
            AppState.Location.IsGpsValid = false;
        }
        await LogOffAsync(server);
    }
}
