/*
 * Declares a messaging contract in which recipients subscribe handlers for each message type and
 * senders broadcast a category plus an enum message, optionally with a data payload, either
 * synchronously or as a Task.
 */
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Threading.Tasks;
using TaxiTabletUniversal.Message.Enums;

namespace TaxiTabletUniversal.Message.Interfaces;

public interface IMessageService
{
    void SubscribeMessage<T>(object recipient, MessageHandler<object, T> handler) where T : class;
    void UnsubscribeMessage<T>(object recipient, MessageHandler<object, T> handler) where T : class;
    void UnsubscribeAllMessages(object recipient);
    /// <summary>
    /// Unsubscribes every recipient, not just one.
    /// </summary>
    void UnsubscribeAllMessages();

    Task BroadcastMessageAsync(Category category, Enum message);
    void BroadcastMessage(Category category, Enum message);
    Task BroadcastMessageAsync<T>(Category category, Enum message, T data);
    void BroadcastMessage<T>(Category category, Enum message, T data);
}
