using TaxiTabletUniversal.Message.Enums;
using TaxiTabletUniversal.Message.Events;
using TaxiTabletUniversal.Message.Services;

namespace TaxiTabletUniversal.Tests.Message;

public class MessageServiceTests
{
    [Fact]
    public void Broadcast_reaches_a_subscriber_of_its_category_and_not_another()
    {
        var service = new MessageService();
        object penaltyRecipient = new(), systemRecipient = new();
        PenaltyMessageEventArgs? penalty = null;
        SystemMessageEventArgs? system = null;
        service.SubscribeMessage<PenaltyMessageEventArgs>(penaltyRecipient, (_, e) => penalty = e);
        service.SubscribeMessage<SystemMessageEventArgs>(systemRecipient, (_, e) => system = e);

        service.BroadcastMessage(Category.Penalty, Penalty.MaliciousOffline, "offline too long");
        service.UnsubscribeAllMessages(penaltyRecipient);
        service.UnsubscribeAllMessages(systemRecipient);

        Assert.Equal(Penalty.MaliciousOffline, penalty?.Message);
        Assert.Equal("offline too long", penalty?.Data);
        Assert.Null(system);
    }
}
