using MvvmCross;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class MessageScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Message_from_the_base_acknowledged_on_the_message_screen_is_kept_as_read()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();

        // A MESSAGE_PACKET as the base writes it: id, no field flags, shown at once, folder, text, no responses.
        var payload = new MemoryStream();
        payload.Write([0, 0, 0x30, 0x39, 0, 0]);
        var compression = new StandardTextCompressionProvider(AppState.ConfigModules.CompressionCodes);
        compression.Compress(0, "Inbox", payload);
        compression.Compress(0, "Road closed", payload);
        payload.WriteByte(0);
        await SendAsync(server, MessageType.MESSAGE_PACKET, payload.ToArray());
        await UntilAsync(() => message.MessageText == "Road closed");

        message.AcknowledgeMessageCommand.Execute(null);
        Assert.Null(AppState.Messages.VisibleMessage);
        Assert.True(Assert.Single(AppState.Messages.MessageHistory, m => m.MessageID == 12345).IsRead);
        await LogOffAsync(server);
    }

    [Fact]
    public async Task Mark_all_read_on_the_message_history_leaves_nothing_unread_though_the_driver_sent_a_message()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var history = await ShowAsync<MessageHistoryViewModel>();

        history.MessageCommand.Execute(new VIMNode { NodeID = 7, MessageText = "Running late", ResponseType = VIMDataType.FixedMessage });
        Mvx.IoCProvider!.Resolve<MessageViewModel>().MessageResponseCommand.Execute("1");
        Assert.NotNull(await ReceiveAsync(server, MessageType.VEHICLE_INITIATED_MESSAGE));
        history.MarkAllAsReadCommand.Execute(null);

        Assert.Contains(AppState.Messages.MessageHistory, m => m.IsFromVehicle);
        Assert.False(history.HasUnreadMessages);
        await LogOffAsync(server);
    }

    [Fact]
    public async Task Area_number_message_typed_on_its_keypad_is_sent_to_the_base()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        try
        {
            AppState.ConfigModules.AreaManager.Parse(PlotScreensTests.AreaVectorFile());
            AppState.ConfigModules.AreaManager.ConstructAreaVectorData(AppState.Location.RefLatLon, AppState.Location.MultLatLon);
            var history = await ShowAsync<MessageHistoryViewModel>();

            history.MessageCommand.Execute(new VIMNode { NodeID = 8, MessageText = "Waiting in area", ResponseType = VIMDataType.AreaNumber });
            var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
            // Area 1 (an area, not a rank) on the keypad, then Send.
            message.KeypadItems!.Single(k => k.ButtonText == "1").ClickCommand.Execute(null);
            message.MessageResponseCommand.Execute("1");

            Assert.NotNull(await ReceiveAsync(server, MessageType.VEHICLE_INITIATED_MESSAGE));
        }
        finally
        {
            AppState.ConfigModules.AreaManager.Parse(PlotScreensTests.AreaVectorFile(empty: true));
            await LogOffAsync(server);
        }
    }
}
