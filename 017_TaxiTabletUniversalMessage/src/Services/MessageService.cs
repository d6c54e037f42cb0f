/*
 * Wraps the shared default WeakReferenceMessenger so callers can subscribe, unsubscribe and
 * broadcast without touching it directly. A broadcast picks an event-args type from the category,
 * casts the enum message to that category's enum and sends it along with the data payload, or with
 * null when there is none. The async variants just run the synchronous broadcast on the thread
 * pool.
 */
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Threading.Tasks;
using TaxiTabletUniversal.Message.Enums;
using TaxiTabletUniversal.Message.Events;
using TaxiTabletUniversal.Message.Interfaces;

namespace TaxiTabletUniversal.Message.Services;

public sealed class MessageService : IMessageService
{
    public MessageService()
    {
    }
    #region Base Message

    public void SubscribeMessage<T>(object recipient, MessageHandler<object, T> handler) where T : class
    {
        // Registration is checked per message type T only, so a recipient already registered for T
        // keeps its first handler and this one is dropped.
        var isRegistered = WeakReferenceMessenger.Default.IsRegistered<T>(recipient);
        if (!isRegistered)
        {
            WeakReferenceMessenger.Default.Register(recipient, handler);
        }
    }
    public void UnsubscribeMessage<T>(object recipient, MessageHandler<object, T> handler) where T : class
    {
        var isRegistered = WeakReferenceMessenger.Default.IsRegistered<T>(recipient);
        if (isRegistered)
        {
            // Removes the recipient's T registration whichever handler is passed.
            WeakReferenceMessenger.Default.Unregister<T>(recipient);
        }
    }
    public void UnsubscribeAllMessages(object recipient) => WeakReferenceMessenger.Default.UnregisterAll(recipient);
    public void UnsubscribeAllMessages()
    {
        // Cleanup trims dead weak references, then Reset drops every registration for all
        // recipients.
        WeakReferenceMessenger.Default.Cleanup();
        WeakReferenceMessenger.Default.Reset();
    }

    #endregion

    #region Base Routine

    /// <summary>
    /// ConfigureAwait(false) resumes without the caller's context, and handlers run on a
    /// thread-pool thread.
    /// </summary>
    public async Task BroadcastMessageAsync(Category category, Enum message) => await Task.Run(() => BroadcastMessage(category, message)).ConfigureAwait(false);
    public void BroadcastMessage(Category category, Enum message)
    {
        // Category.Platform has SamsungKnox's value, so it reaches the SamsungKnox case, while
        // values outside these three are silently ignored by the default case.
        switch (category)
        {
            case Category.Penalty:
                _ = WeakReferenceMessenger.Default.Send(new PenaltyMessageEventArgs((Penalty)message, null));
                break;
            case Category.SamsungKnox:
                _ = WeakReferenceMessenger.Default.Send(new SamsungKnoxMessageEventArgs((SamsungKnox)message, null));
                break;
            case Category.System:
                _ = WeakReferenceMessenger.Default.Send(new SystemMessageEventArgs((Enums.System)message, null));
                break;
            default:
                break;
        }
    }

    public async Task BroadcastMessageAsync<T>(Category category, Enum message, T? data) => await Task.Run(() => BroadcastMessage(category, message, data)).ConfigureAwait(false);
    public void BroadcastMessage<T>(Category category, Enum message, T? data)
    {
        switch (category)
        {
            case Category.Penalty:
                _ = WeakReferenceMessenger.Default.Send(new PenaltyMessageEventArgs((Penalty)message, data));
                break;
            case Category.SamsungKnox:
                _ = WeakReferenceMessenger.Default.Send(new SamsungKnoxMessageEventArgs((SamsungKnox)message, data));
                break;
            case Category.System:
                _ = WeakReferenceMessenger.Default.Send(new SystemMessageEventArgs((Enums.System)message, data));
                break;
            default:
                break;
        }
    }

    #endregion

}
