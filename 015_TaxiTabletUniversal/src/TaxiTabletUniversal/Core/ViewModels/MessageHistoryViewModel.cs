/*
 * Backs the message history screen, where a driver reads dispatch messages filtered by folder,
 * sends vehicle-initiated messages picked from a category tree, and raises trip-issue queries to
 * the operator. Most display values are computed on each read from AppState, so the class keeps
 * little state of its own. It mainly raises change notifications when AppState events fire or when
 * a command alters something. Prepare subscribes to message, outstanding-query and VoIP events,
 * and ViewDestroy removes the same handlers. Each command that sends something first shows a
 * confirmation notification, and the send happens in that notification's confirm callback.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using static TaxiTabletUniversal.Core.State.JobState;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class MessageHistoryViewModel : BasePageViewModel
    {
        /// <summary>
        /// Starts as an empty read-only collection rather than null, so a binding to
        /// MessageChildren has a list to show before any category is chosen.
        /// </summary>
        private ReadOnlyCollection<VIMNode> _MessageChildren = new(Array.Empty<VIMNode>());

        private bool _IsNewMessageMenuVisisble;

        private bool _IsNewQueryMenuVisisble;

        /// <summary>
        /// The filter starts at the localized "All" folder; ViewAppeared resets it to the same
        /// value each time the view is shown.
        /// </summary>
        private string _selectedFolder = AppState.Language.Folder_All;

        private bool _IsCategorySelected;
        private bool _IsMessageListVisible;

        private string _MessageAvailabilityText;
        /// <summary>
        /// Assigned only through the MessageCategories setter, which replaces null with an empty
        /// collection, so the getter returns a non-null value once the constructor has run.
        /// </summary>
        private ObservableCollection<VIMNode> _MessageCategories;


        public List<MessageData> MessageHistory
        {
            get
            {
                return AppState.Messages.MessageHistory;
            }
        }

        public List<MessageData> MessageHistoryFilterByFolder
        {
            get
            {
                // Returns the whole history when the filter is blank or equals the "All" label,
                // using a culture-sensitive CompareTo. Any other value builds a new list of
                // messages whose MessageFolder matches it exactly. For example, with folders
                // "Jobs", "Jobs" and "Admin", selecting "Jobs" yields the two "Jobs" messages.
                if (string.IsNullOrWhiteSpace(SelectedFolder) || SelectedFolder.CompareTo(AllText) == 0)
                {
                    return MessageHistory;
                }

                return MessageHistory.Where(s => s.MessageFolder == SelectedFolder).ToList();
            }
        }

        public ImmutableList<string> AvailableFolders
        {
            get
            {
                // The "All" label always comes first, followed by each distinct non-blank folder
                // name in the history. Folders "A", "", "B" and "A" give "All", "A", "B".
                var items = new List<string>();
                items.Add(AllText);
                items.AddRange(MessageHistory.Where(s => !string.IsNullOrWhiteSpace(s.MessageFolder)).Select(s=>s.MessageFolder).Distinct());
                return items.ToImmutableList();
            }

        }

        public string SelectedFolder
        {
            get
            {
                return _selectedFolder;
            }

            set
            {
                // No equality check is made, so assigning the same folder still raises both
                // notifications and makes the filtered list re-read.
                _selectedFolder = value;
                RaisePropertyChanged(() => SelectedFolder);
                // The filtered list depends on SelectedFolder, so its binding has to be told to
                // re-read as well.
                RaisePropertyChanged(() => MessageHistoryFilterByFolder);
            }
        }

        public string FolderText
        {
            get
            {
                return AppState.Language.Folder;
            }
        }

        public string AllText
        {
            get
            {
                return AppState.Language.Folder_All;
            }
        }

        public bool IsNewQueryMenuVisisble
        {
            get
            {
                // The stored flag is masked by the outstanding-query state, so the menu reads as
                // hidden while the operator is awaited, even if the flag is still true.
                return _IsNewQueryMenuVisisble && !AppState.Vehicle.HasOutstandingQuery;
            }
            set
            {
                _IsNewQueryMenuVisisble = value;
                RaisePropertyChanged(() => IsNewQueryMenuVisisble);
                // NewQueryText depends on this visibility, so its button label is refreshed
                // together with it.
                RaisePropertyChanged(() => NewQueryText);
            }
        }

        public bool IsNewMessageMenuVisisble
        {
            get
            {
                return _IsNewMessageMenuVisisble;
            }
            set
            {
                _IsNewMessageMenuVisisble = value;
                RaisePropertyChanged(() => IsNewMessageMenuVisisble);
                // The button label switches between Close and New_Message with the menu state, so
                // it is raised alongside it.
                RaisePropertyChanged(() => NewMessageText);
            }
        }

        public string NewQueryText
        {
            get
            {
                // While a query is outstanding the button shows the waiting text whatever the menu
                // state is. Otherwise it shows Close when the query menu is open and Trip_Issues
                // when it is shut.
                if (!AppState.Vehicle.HasOutstandingQuery)
                {
                    return IsNewQueryMenuVisisble ? AppState.Language.Close : AppState.Language.Trip_Issues;
                }
                else
                {
                    return AppState.Language.Waiting_on_Operator_short;
                }
            }
        }

        public string NewMessageText
        {
            get
            {
                return IsNewMessageMenuVisisble ? AppState.Language.Close : AppState.Language.New_Message;
            }
        }

        public string NewMsgText
        {
            get
            {
                return IsNewMessageMenuVisisble ? AppState.Language.Close : AppState.Language.New_Msg;
            }
        }

        public string MarkAllAsReadText
        {
            get
            {
                return AppState.Language.Mark_All_as_Read;
            }
        }
    
        public List<QueryReason> Queries
        {
            get
            {
                return AppState.ConfigModules.QuerySettings.QueryReasons;
            }
        }

        public bool QueriesEnabled
        {
            get
            {
                // Queries are allowed when the base has no VoIP or no VoIP client can be obtained.
                // With a client present, they are allowed only while it reports IsFree, and
                // VoipClient_VoipUpdate re-raises this value.
                if (!AppState.Vehicle.BaseSupportsVoip || !AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
                {
                    return true;
                }
                else
                {
                    return voipClient.IsFree;
                }
            }
        }

        public bool IsQueriesMoreThan3
        {
            get
            {
                // A null Queries list makes the lifted comparison false. With 4 reasons this is
                // true and with 3 it is false, and IsQueries3OrFewer is always its negation.
                return Queries?.Count > 3;
                
            }
        }

        public bool IsQueries3OrFewer
        {
            get
            {
                return !IsQueriesMoreThan3;
            }
        }

        public bool HasUnreadMessages
        {
            get
            {
                // True as soon as any message in the history is flagged IsUnread.
                return AppState.Messages.MessageHistory.Where(s => s.IsUnread).Count() > 0;
            }
        }

        public ObservableCollection<VIMNode> MessageCategories
        {
            get { return _MessageCategories; }
            set
            {
                // A null assignment is replaced by an empty collection, so the lookup below always
                // runs on a non-null collection.
                _MessageCategories = value == null ? new() : value;


                // If the incoming tree already has a selected category, its children are shown
                // again. Otherwise the list is hidden, and MessageChildren keeps its previous
                // value.
                VIMNode? selectedVimNode = _MessageCategories.Where(x => x.IsSelected == true).FirstOrDefault();

                if (selectedVimNode != null)
                {
                    IsMessageListVisible = true;
                    MessageChildren = selectedVimNode.ChildNodes;
                }
                else
                {
                    IsMessageListVisible = false;
                }

                RaisePropertyChanged(() => MessageCategories);
            }
        }

        public ReadOnlyCollection<VIMNode> MessageChildren
        {
            get { return _MessageChildren; }
            set
            {
                _MessageChildren = value;
                RaisePropertyChanged(() => MessageChildren);
            }
        }

        public string MessageAvailabilityText
        {
            get { return _MessageAvailabilityText; }
            set
            {
                _MessageAvailabilityText = value;
                RaisePropertyChanged(() => MessageAvailabilityText);
            }
        }

        public bool IsMessageListVisible
        {
            get { return _IsMessageListVisible; }
            set
            {
                _IsMessageListVisible = value;
                RaisePropertyChanged(() => IsMessageListVisible);
            }
        }
        public bool IsCategorySelected
        {
            get { return _IsCategorySelected; }
            set
            {
                _IsCategorySelected = value;
                RaisePropertyChanged(() => IsCategorySelected);
            }
        }

        public MessageHistoryViewModel()
        {
            // Copies the configured vehicle-initiated message nodes into a new observable
            // collection. Because this goes through the setter, the selection check there runs at
            // construction too.
            MessageCategories = new(AppState.ConfigModules.VehicleInitiatedMessages);
        }

        public override void Prepare()
        {
            base.Prepare();
            // These handlers keep derived values fresh while the page is alive, and ViewDestroy
            // must remove the same ones to stop AppState from holding this instance.
            AppState.Messages.MessagesModified += MessageState_MessagesModified;
            AppState.Vehicle.OutstandingQueryChanged += VehicleState_OutstandingQueryChanged;

            // The VoIP subscription depends on a client being available at this moment.
            // ViewDestroy queries for the client again before unsubscribing.
            if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
            {
                voipClient.VoipUpdate += VoipClient_VoipUpdate;
            }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // Setting the property, rather than the field, raises notifications so the filtered
            // list re-reads as "All".
            SelectedFolder = AppState.Language.Folder_All;

            if (AppState.Vehicle.BaseSupportsVoip && !AppState.Permissions.Microphone.IsGranted)
            {
                // Runs only when the base supports VoIP and the microphone is not granted. The
                // returned task is discarded, so the page does not wait for the user's answer.
                _ = AppState.Permissions.Microphone.TryRequestPermissionAsync("Microphone Permissions Required", "Please grant microphone permissions to speak with dispatch");
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            AppState.Messages.MessagesModified -= MessageState_MessagesModified;
            AppState.Vehicle.OutstandingQueryChanged -= VehicleState_OutstandingQueryChanged;

            // The message and query handlers are removed before base.ViewDestroy runs, and the
            // VoIP handler is removed after it.
            base.ViewDestroy(viewFinishing);

            if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
            {
                voipClient.VoipUpdate -= VoipClient_VoipUpdate;
            }
        }

        protected override void JobState_CurrentJobChanged(object sender, JobChangeData jobChangeData)
        {
            base.JobState_CurrentJobChanged(sender, jobChangeData);
        }

        protected override void ConfigurationSettings_ConfigSetAdded(object sender, VehicleModuleType vehicleModuleType)
        {
            base.ConfigurationSettings_ConfigSetAdded(sender, vehicleModuleType);

            // Either message module type rebuilds the category tree from the new configuration and
            // then refreshes every binding.
            if (vehicleModuleType == VehicleModuleType.VehicleInitiatedMessages ||
                vehicleModuleType == VehicleModuleType.AdvancedVehicleInitiatedMessages)
            {
                MessageCategories = new(AppState.ConfigModules.VehicleInitiatedMessages);
                RaiseAllPropertiesChanged();
            }
            else if (vehicleModuleType == VehicleModuleType.VoiceRequestReason)
            {
                // A voice request reason change alters no local state, but all bindings are
                // refreshed so values read from configuration, such as Queries and the flags built
                // on it, are read again.
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// The changed message is not used. Every history-derived property is raised, so the lists,
        /// folder choices and unread indicator all re-read from AppState.
        /// </summary>
        private void MessageState_MessagesModified(object sender, MessageData messageData)
        {
            RaisePropertyChanged(() => MessageHistory);
            RaisePropertyChanged(() => MessageHistoryFilterByFolder);
            RaisePropertyChanged(() => AvailableFolders);
            RaisePropertyChanged(() => HasUnreadMessages);
        }

        private void VehicleState_OutstandingQueryChanged(object sender, bool e)
        {
            // When a query becomes outstanding, the open query menu is closed. When one clears,
            // only the label is refreshed, and the menu stays shut until the driver reopens it.
            if (AppState.Vehicle.HasOutstandingQuery)
            {
                IsNewQueryMenuVisisble = false;
            }

            // Raised in both cases, because the label's text depends directly on
            // HasOutstandingQuery and not only on menu visibility.
            RaisePropertyChanged(() => NewQueryText);
        }

        private void VoipClient_VoipUpdate(object sender, CurrentCallState e)
        {
            RaisePropertyChanged(() => QueriesEnabled);
        }

        public ICommand NewQueryCommand
        {
            get
            {
                // A new command object is built each time the getter is read.
                return new MvxCommand(() =>
                {
                    // While a query is outstanding the button does not open the menu. It asks
                    // whether to stop waiting, and only Yes sends the cancel-query request.
                    if (AppState.Vehicle.HasOutstandingQuery)
                    {
                        MessageResponse[] OutstandingYesNoQueryResponses = new MessageResponse[]
                        {
                            new MessageResponse(AppState.Language.No, Color_DefaultButton, () => { }),
                            new MessageResponse(AppState.Language.Yes, Color_Confirm, () => { AppState.CommsUdp.SendCancelQuery(); })
                        };

                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Would_you_like_to_stop_waiting_for_the_operator, "", (System.Collections.Generic.IList<MessageResponse>)OutstandingYesNoQueryResponses);
                    }
                    else
                    {
                        // This branch runs only with no outstanding query, so the getter equals
                        // the stored flag and the toggle flips it directly. Opening the query menu
                        // closes the message menu, so the two menus are never open together.
                        IsNewQueryMenuVisisble = !IsNewQueryMenuVisisble;
                        if (IsNewQueryMenuVisisble)
                        {
                            IsNewMessageMenuVisisble = false;
                        }
                    }
                });
            }
        }

        public ICommand NewMessageCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Clearing every category's selection and the child list means the message
                    // menu always reopens at the category level.
                    foreach (VIMNode MessageCategory in MessageCategories)
                    {
                        MessageCategory.IsSelected = false;
                    }
                    MessageChildren = new(Array.Empty<VIMNode>());

                    // As with queries, opening the message menu closes the query menu.
                    IsNewMessageMenuVisisble = !IsNewMessageMenuVisisble;
                    if (IsNewMessageMenuVisisble)
                    {
                        IsNewQueryMenuVisisble = false;
                    }
                });
            }
        }

        public ICommand CloseQueryMenuCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsNewQueryMenuVisisble = false;
                });
            }
        }

        public ICommand CloseMessageMenuCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsNewMessageMenuVisisble = false;
                });
            }
        }

        public ICommand QueryCommand
        {
            get
            {
                // Tapping a query reason only shows a confirmation. Nothing is sent unless the
                // confirm button's callback runs.
                return new MvxCommand<QueryReason>(queryReason =>
                {
                    MessageResponse[] responseOptions = new MessageResponse[]
                    {
                        new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                        new MessageResponse(AppState.Vehicle.BaseSupportsVoip ? AppState.Language.Call_Operator : AppState.Language.Send_Message, Color_Confirm, () =>
                        {
                            // The reason's configured number identifies the query to the server.
                            int queryIndex = queryReason.VoiceRequestReasonNumber;

                            int jobIndex = 0;
                            int secStationary = 0;

                            // Job index and stationary time are filled in only when there is a
                            // current job. Without one, SendQuery gets the reason number with 0
                            // and 0.
                            if (AppState.Jobs.TryGetCurrentJob(out JobData job))
                            {
                                jobIndex = job.JobIndex;
                                // Stationary time is cast to int before it is sent.
                                secStationary = (int)AppState.Location.StationaryTime_Seconds;
                            }

                            AppState.CommsUdp.SendQuery(queryIndex, jobIndex, secStationary);
                            // Once the query is sent, a VoIP-capable vehicle also has its VoIP
                            // dialog hidden through the client, if one is available.
                            if (AppState.Vehicle.BaseSupportsVoip &&
                                AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
                            {
                                voipClient.HideVoipDialog(false, true, false, null);
                            }

                            // Closing the menu through the property also refreshes NewQueryText,
                            // and the history is raised so the sent query can appear in the list.
                            IsNewQueryMenuVisisble = false;
                            RaisePropertyChanged(() => MessageHistory);
                            RaisePropertyChanged(() => MessageHistoryFilterByFolder);
                        })
                    };

                    // The dialog's title depends on VoIP support, and its body is the reason's
                    // MessageText.
                    AppState.Messages.DisplayImmediateNotification(AppState.Vehicle.BaseSupportsVoip ? AppState.Language.Call_Operator : AppState.Language.Send_Message + "?", queryReason.MessageText, (System.Collections.Generic.IList<MessageResponse>)responseOptions);
                });
            }
        }

        public ICommand MessageCommand
        {
            get
            {
                return new MvxCommand<VIMNode>(vimNode =>
                {
                    // Selection is exclusive: every category is cleared and then only the tapped
                    // node is marked.
                    foreach (VIMNode MessageCategory in MessageCategories)
                    {
                        MessageCategory.IsSelected = false;
                    }
                    vimNode.IsSelected = true;

                    // While a real alarm is triggered, no message can be sent from this menu. The
                    // list is hidden, and the no-messages text appears only when there are no
                    // query reasons either; otherwise the text is left empty.
                    if (AppState.Vehicle.IsRealAlarmTriggered)
                    {
                        IsMessageListVisible = false;
                        if (Queries is null || Queries.Count <= 0)
                        {
                            MessageAvailabilityText = AppState.Language.No_messages_available_at_this_time;
                        }
                        else
                        {
                            MessageAvailabilityText = "";
                        }

                        return;
                    }
                    else
                    {
                        // A category node only opens its children and sends nothing. An empty
                        // category shows its own name followed by the no-messages text, for
                        // example "Breaks: " plus that text.
                        if (vimNode.IsCategory)
                        {
                            IsMessageListVisible = true;
                            MessageChildren = vimNode.ChildNodes;

                            MessageAvailabilityText = (MessageChildren == null || MessageChildren.Count == 0) ? vimNode.MessageText + ": " + AppState.Language.No_messages_available_at_this_time : "";

                            vimNode.IsSelected = true;

                            IsCategorySelected = true;
                            return;
                        }

                        // Leaf nodes are handled by their response type. Each branch builds a
                        // confirmation dialog whose confirm action sends the message, closes the
                        // message menu and refreshes the history.
                        switch (vimNode.ResponseType)
                        {
                            case VIMDataType.RankNumber:
                                // Offers rank areas within the node's Proximity_m, nearest first,
                                // and at most five of them. With ranks at 40 m, 120 m and 800 m
                                // and a 500 m proximity, the buttons are the 40 m rank and then
                                // the 120 m rank. The query is deferred and runs when AddRange
                                // enumerates it, so distances are measured when the dialog is
                                // built.
                                var rankResponses = AppState.ConfigModules.AreaManager.FrontToBackAreaVectors.Where(x => x.IsRank)
                                .Select(x => new { distance_m = AppState.Location.GetDistanceMeters(x.Centre), value = x })
                                .Where(x => x.distance_m <= vimNode.Proximity_m)
                                .OrderBy(x => x.distance_m)
                                .Take(5)
                                .Select(x => new MessageResponse(x.value.AreaRankNumberText, Color_Confirm, () =>
                                {
                                    // The tapped rank's number, as text, is the value sent with
                                    // the message.
                                    string value = x.value.Number.ToString();
                                    AppState.CommsUdp.SendVehicleInitiatedMessage(vimNode, value);
                                    IsNewMessageMenuVisisble = false;
                                    RaisePropertyChanged(() => MessageHistory);
                                    RaisePropertyChanged(() => MessageHistoryFilterByFolder);
                                }));

                                // Create the list of responses, starting with cancel
                                var rankResponseList = new List<MessageResponse>()
                                {
                                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { })
                                };
                                // Add the built up list of nearby ranks
                                rankResponseList.AddRange(rankResponses);


                                string query = AppState.Language.Send_Message + "?";
                                // If no rank lies within range, the dialog still opens, with
                                // Cancel as its only button.
                                AppState.Messages.DisplayImmediateNotification(query, vimNode.MessageText, (IList<MessageResponse>)rankResponseList);
                                break;

                            case VIMDataType.AreaNumber:
                                // Want the area send button to be kept up to date with the area number entered but need to reference it
                                // from inside the created IntegerKeypad. Since that has a getter and setter, use a local variable to
                                // track the area number to facilitate the SendResponse creation, then update SendResponse when the
                                // Area in the Keypad is changed.
                                int messageValue = 0;
                                var sendResponse = new MessageResponse(AppState.Language.Rank + ": " + "__", Color_Confirm,
                                () =>
                                {
                                    // The entered value is checked again when Send is pressed, so
                                    // only a number that maps to a configured area vector flagged
                                    // IsArea is sent.
                                    if (AppState.ConfigModules.TryGetAreaVector(messageValue, out AreaVector vector) && vector.IsArea)
                                    {
                                        AppState.CommsUdp.SendVehicleInitiatedMessage(vimNode, messageValue.ToString());
                                        IsNewMessageMenuVisisble = false;
                                        RaisePropertyChanged(() => MessageHistory);
                                        RaisePropertyChanged(() => MessageHistoryFilterByFolder);
                                    }
                                }
                                )
                                { IsEnabled = false };

                                var responses = new MessageResponse[]
                                {
                                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                    sendResponse
                                };

                                // The keypad reads and writes the captured messageValue, so the
                                // send callback above sees the latest entry.
                                var keypadChars = KeypadObject.CreateIntegerKeypad(() => messageValue, value =>
                                    {
                                        messageValue = value;
                                        // The button is enabled only for an area vector flagged
                                        // IsArea. Entering 12 when area 12 exists enables it and
                                        // sets the label to the Area text followed by ": 12". At 0
                                        // the label falls back to "__".
                                        sendResponse.IsEnabled = AppState.ConfigModules.TryGetAreaVector(messageValue, out AreaVector vector) && vector.IsArea;
                                        sendResponse.ResponseText = AppState.Language.Area + ": " + (messageValue > 0 ? messageValue.ToString() : "__");
                                    }
                                );

                                string message = AppState.Language.Send_Message + "?";
                                AppState.Messages.DisplayImmediateNotification(message, vimNode.MessageText, (IList<MessageResponse>)responses, keypadChars);
                                break;

                            case VIMDataType.FixedMessage:
                            case VIMDataType.SelectionList:
                            default:
                                // Fixed messages, selection lists and any other response type are
                                // sent as the node alone, with no extra value, after a simple send
                                // confirmation.
                                MessageResponse[] optionResponses = new MessageResponse[]
                                {
                                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                    new MessageResponse(AppState.Language.Send_Message, Color_Confirm, () =>
                                    {
                                        AppState.CommsUdp.SendVehicleInitiatedMessage(vimNode);
                                        IsNewMessageMenuVisisble = false;
                                        RaisePropertyChanged(() => MessageHistory);
                                        RaisePropertyChanged(() => MessageHistoryFilterByFolder);
                                    })
                                };

                                AppState.Messages.DisplayImmediateNotification(AppState.Language.Send_Message + "?", vimNode.MessageText, (IList<MessageResponse>)optionResponses);
                                break;
                        }
                    }
                });
            }
        }

        public ICommand MessageClickedCommand
        {
            get
            {
                return new MvxCommand<MessageData>(messageData =>
                {
                    // A message is marked read and the acknowledged list is saved only when it was
                    // unread, so reopening a read message does not save again.
                    if (!messageData.IsRead)
                    {
                        messageData.IsRead = true;
                        AppState.Messages.SaveAcknowledegedMessages();
                    }
                    // The message is flagged IsReplay before it is handed back to the notification
                    // display.
                    messageData.IsReplay = true;
                    
                    AppState.Messages.DisplayImmediateNotification(messageData);

                    // The unread indicator is raised with the lists, because opening a message may
                    // have just cleared the last unread one.
                    RaisePropertyChanged(() => MessageHistory);
                    RaisePropertyChanged(() => MessageHistoryFilterByFolder);
                    RaisePropertyChanged(() => HasUnreadMessages);
                });
            }
        }

        public ICommand MarkAllAsReadCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Marking is delegated to the message state. The lists and the unread flag are
                    // then raised so bindings pick up the changed read states.
                    AppState.Messages.MarkAllAsRead();
                    RaisePropertyChanged(() => MessageHistory);
                    RaisePropertyChanged(() => MessageHistoryFilterByFolder);
                    RaisePropertyChanged(() => HasUnreadMessages);
                });
            }
        }
    }
}
