/*
 * Wraps one configured list item as a preset message that a driver can send for a job. The
 * displayed text comes from the item's data. Sending first asks for confirmation and then reports
 * a Message location event carrying the item's ID over UDP. This only happens when the job has a
 * current access location; otherwise a notice is shown and nothing is sent.
 */
using TaxiTabletUniversal.Core.ClientProtocol;
using static TaxiTabletUniversal.Core.ClientProtocol.Configuration.ListManager;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using System.Windows.Input;
using MvvmCross.Commands;
using Newtonsoft.Json;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Core;

public class LocationEventMessage
{
    private readonly ListItem MessageItem;
    private readonly JobData Job;

    public LocationEventMessage(JobData job, ListItem messageItem)
    {
        Job= job;
        MessageItem = messageItem;
    }

    public string MessageText => MessageItem.Data;

    /// <summary>
    /// Commands are excluded from JSON serialization, leaving only the message text as a serialized
    /// member.
    /// </summary>
    [JsonIgnore]
    public ICommand EmptyClick => new MvxCommand(() => { });

    [JsonIgnore]
    public ICommand MessageCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                // The location is resolved when the command runs, not when the command object is
                // created. The Cancel response does nothing, so only Send_Message triggers the UDP
                // report.
                if (Job.TryGetCurrentAccessLocation(out var jobLocation)) 
                    // SEND
                {
                    MessageResponse[] responses =
                    {
                        new(AppState.Language.Cancel,
                            BaseViewModel.Color_DefaultButton,
                            () => { }),
                        new(AppState.Language.Send_Message,
                            BaseViewModel.Color_Confirm,
                            () => { AppState.CommsUdp.SendLocationEvent(Job, jobLocation, LocationEventType.Message, MessageItem.ID); })
                        };

                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Send_Message + "?", MessageText, responses);

                }
                else
                {
                    AppState.Messages.DisplayImmediateNotification("No trip location available", "", -1, PriorityMessageType.None);
                }

            });
        }
    }
}
