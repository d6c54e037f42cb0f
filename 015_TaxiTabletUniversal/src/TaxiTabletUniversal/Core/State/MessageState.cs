/*
 * Holds the driver's messages in four queues and decides which single message is on screen.
 * Messages arrive from base packets in EnqueueBaseMessage, from locally created generic messages,
 * or as immediate notifications. Immediate notifications go to the priority queue and push a
 * non-immediate visible message into the bumped queue. Every enqueue or acknowledgement ends in
 * RaiseMessagesEnqueuedOrDequeued, which raises MessagesModified and then calls CheckMessageQueues
 * to choose the next VisibleMessage from the priority, bumped, standard and show-when-vacant
 * queues, in that order. Acknowledged and sent messages are kept per driver and saved through
 * AppState.Storage.
 */
namespace TaxiTabletUniversal.Core.State
{
    #region Using Directives

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text.RegularExpressions;

    using TaxiTabletUniversal.Core.Analytics.Enums;
    using TaxiTabletUniversal.Core.ClientProtocol.Payload;
    using TaxiTabletUniversal.Core.ViewModels;

    using MessageResponse = TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket.MessageResponse;

    #endregion

    /// <summary>
    /// Contains methods and properties to dequeue and retrieve visible message data.
    /// </summary>
    public sealed class MessageState
    {
        #region Private Fields

        /// <summary>
        /// Driver number whose history is loaded. It is 0 after a logoff, so the next logon with
        /// any non-zero number reloads history.
        /// </summary>
        private int _DriverNumber;

        /// <summary>
        /// Holds immediate notifications. CheckMessageQueues always tries this queue first, even on
        /// the views in _SuspendNonPriorityMessageViews.
        /// </summary>
        private readonly ConcurrentQueue<MessageData> _PriorityMessageQueue = new ConcurrentQueue<MessageData>();

        /// <summary>
        /// Holds non-immediate messages that an immediate notification pushed off screen. They
        /// return before any standard or vacant message.
        /// </summary>
        private readonly ConcurrentQueue<MessageData> _BumpedMessageQueue = new ConcurrentQueue<MessageData>();

        /// <summary>
        /// Holds base and generic messages that have no special routing. They are shown in arrival
        /// order.
        /// </summary>
        private readonly ConcurrentQueue<MessageData> _StandardMessageQueue = new ConcurrentQueue<MessageData>();

        /// <summary>
        /// These messages are dequeued only when there is no current job or the current job is not
        /// yet picked up.
        /// </summary>
        private readonly ConcurrentQueue<MessageData> _ShowVacantMessageQueue = new ConcurrentQueue<MessageData>();

        /// <summary>
        /// History keyed by MessageID. EnqueueBaseMessage also uses it to drop a base message whose
        /// ID is already here. The whole dictionary is replaced from storage on logon.
        /// </summary>
        private ConcurrentDictionary<int, MessageData> _AcknowledgedMessages = new ConcurrentDictionary<int, MessageData>();

        /// <summary>
        /// Messages sent by the driver. MessageHistory merges them with the acknowledged ones by
        /// date, and the whole list is saved after each addition.
        /// </summary>
        private List<MessageData> _SentMessages = new List<MessageData>();

        /// <summary>
        /// Starts at int.MinValue and is pre-incremented, so generic messages get negative IDs, the
        /// first being int.MinValue + 1. AcknowledgeMessage stores only positive IDs, so these
        /// never enter history.
        /// </summary>
        private int _GenericMessageID = int.MinValue;

        /// <summary>
        /// Guards the hand-off of VisibleMessage between the queues and the screen. The concurrent
        /// queues are also enqueued without it.
        /// </summary>
        private readonly object _MessageLock = new object();

        /// <summary>
        /// Maps title, a newline and text to the UTC time before which IsShowAllowed refuses that
        /// message. It is locked on its own, separately from _MessageLock.
        /// </summary>
        private readonly Dictionary<string, DateTime> _NotShownAgainUntil_Utc = new Dictionary<string, DateTime>();

        /// <summary>
        /// While the current page's view model type is in this set, CheckMessageQueues shows only
        /// priority messages and leaves the rest queued.
        /// </summary>
        private readonly HashSet<Type> _SuspendNonPriorityMessageViews = new HashSet<Type>()
        {
            typeof(PriceOnCompletionViewModel),
            typeof(PaymentViewModel),
            typeof(AccountViewModel),
            typeof(CreditCardViewModel),
            typeof(PaymentVerificationViewModel),
            typeof(PassengerVerificationViewModel)
        };

        #endregion

        #region Private Constructor

        /// <summary>
        /// Private, so Instance is the only object.
        /// </summary>
        private MessageState()
        {
            // Subscribing here means AppState.Vehicle must already exist when MessageState is
            // first used.
            AppState.Vehicle.LogonStatusChanged += VehicleState_LogonStatusChanged;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Message dequeue event.
        /// </summary>
        public event EventHandler<MessageData> MessagesModified;

        /// <summary>
        /// New message enqueue event.
        /// </summary>
        public event EventHandler<bool> NewMessageReceived;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the single instance of the message state.
        /// </summary>
        public static MessageState Instance { get; } = new MessageState();

        /// <summary>
        /// Message currently on screen
        /// </summary>
        public MessageData VisibleMessage { get; private set; }

        /// <summary>
        /// Is the message popup currently onscreen?
        /// </summary>
        public bool IsMessageVisible
        {
            // Queued messages do not count. Only the message chosen by CheckMessageQueues counts,
            // until AcknowledgeMessage or a bump clears it.
            get { return VisibleMessage != null; }
        }

        /// <summary>
        /// Gets the visible message, or best guess at the next message that will be shown.
        /// </summary>
        private MessageData VisibleOrUpcomingMessage
        {
            get
            {
                // Peeks without removing anything, in the order visible, priority, standard,
                // show-when-vacant. The bumped queue and the alarm, page and job checks of
                // CheckMessageQueues are not consulted here. Returns null when everything is
                // empty.
                var toReturn = VisibleMessage;
                if (toReturn != null) return toReturn;

                if (_PriorityMessageQueue.TryPeek(out toReturn)) return toReturn;
                if (_StandardMessageQueue.TryPeek(out toReturn)) return toReturn;
                if (_ShowVacantMessageQueue.TryPeek(out toReturn)) return toReturn;

                return null;
            }
        }

        /// <summary>
        /// Indicates whether or not the Message State has any pending or onscreen messages.
        /// </summary>
        public bool NoMessagesOnboard
        {
            get
            {
                // Taken so no hand-off made under _MessageLock can happen between the five checks.
                lock (_MessageLock)
                {
                    return !IsMessageVisible
                        && _PriorityMessageQueue.IsEmpty
                        && _BumpedMessageQueue.IsEmpty
                        && _StandardMessageQueue.IsEmpty
                        && _ShowVacantMessageQueue.IsEmpty;
                }
            }
        }

        /// <summary>
        /// Gets all Opened messages received and Sent messages from operator
        /// </summary>
        public List<MessageData> MessageHistory => _AcknowledgedMessages.Values.Concat(_SentMessages).OrderBy(x => x.MessageDateTime).ToList();



        #endregion

        #region Private Methods

        /// <summary>
        /// When Item1 is true and Item3 differs from _DriverNumber, that number's stored received
        /// and sent history is swapped in. When Item1 is false, the number, every queue and both
        /// histories are cleared. Item1 true with the same number changes nothing, and switching
        /// directly to another number leaves the queues as they are.
        /// </summary>
        private void VehicleState_LogonStatusChanged(object sender, (bool, VehicleState.BaseLogonStatuses, int) e)
        {
            if (e.Item1 && _DriverNumber != e.Item3)
            {
                _DriverNumber = e.Item3;
                // History is loaded by Item3 as a string, while saves in this class key on
                // AppState.Vehicle.DriverNumber.
                _AcknowledgedMessages = AppState.Storage.RetrieveMessageHistory(e.Item3.ToString());
                _SentMessages = AppState.Storage.RetrieveSentMessageHistory(e.Item3.ToString());
            }
            else if (!e.Item1)
            {
                // Resetting to 0 makes the next logon reload history, even for the same driver.
                _DriverNumber = 0;

                // Remove all queued messages
                _PriorityMessageQueue.Clear();
                _BumpedMessageQueue.Clear();
                _StandardMessageQueue.Clear();
                _ShowVacantMessageQueue.Clear();

                // Forget what we've already received
                _AcknowledgedMessages.Clear();
                _SentMessages.Clear();
            }
        }

        /// <summary>
        /// Dequeues the next possible message only when the user has not dissmissed the current message
        /// </summary>
        public void CheckMessageQueues()
        {
            // Set only when a message is taken from a queue here, so the sound, speech and event
            // below run once per newly shown message.
            MessageData messageData = null;

            lock (_MessageLock)
            {
                // Nothing new is shown during a real alarm or a pending job offer. Messages stay
                // queued until a later call, such as the next enqueue or acknowledgement.
                if (!AppState.Vehicle.IsRealAlarmTriggered && !AppState.Jobs.IsOnJobOffer())
                {
                    // A visible message blocks all queues until AcknowledgeMessage or a bump
                    // clears it.
                    if (VisibleMessage == null)
                    {
                        if (_PriorityMessageQueue.TryDequeue(out messageData))
                        {
                            VisibleMessage = messageData;
                        }
                        else
                        {
                            // Example: on the PaymentViewModel page a queued priority notification
                            // still shows, but bumped, standard and vacant messages wait until the
                            // page changes and this method runs again.
                            var paymentAndCnpNotificationCurrentlyInScrollingState = _SuspendNonPriorityMessageViews.Contains(AppState.PageNav.CurrentViewModelType);

                            if (!paymentAndCnpNotificationCurrentlyInScrollingState)
                            {
                                // Short-circuiting gives the order bumped, then standard, then
                                // show-when-vacant. The vacant queue is tried only when
                                // TryGetCurrentJob fails or the job is not picked up.
                                if (_BumpedMessageQueue.TryDequeue(out messageData)
                                    || _StandardMessageQueue.TryDequeue(out messageData)
                                    || ((!AppState.Jobs.TryGetCurrentJob(out var currentJob) || !currentJob.IsPickedUp) && _ShowVacantMessageQueue.TryDequeue(out messageData)))
                                {
                                    VisibleMessage = messageData;
                                }
                            }
                        }
                    }
                }
            }

            // These steps run after the lock is released, so device calls and event handlers do
            // not run while holding it.
            if (messageData != null)
            {
                // Marks the MessageData object itself, which may be the same object later stored
                // in history.
                messageData.IsRead = true;

                if (messageData.PlayMessageSound)
                {
                    AppState.Devices.PlayMessageSound();
                }

                if (messageData.ReadAloud)
                {
                    AnnounceMessage(messageData.MessageTitle, messageData.MessageText);
                }

                // VisibleOrUpcomingMessage returns the message just shown, because VisibleMessage
                // was set above.
                MessagesModified?.Invoke(this, VisibleOrUpcomingMessage);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create an immediate notification that bumps any existing notification.
        /// </summary>
        /// <param name="messageTitle">Title of the </param>
        /// <param name="messageText"></param>
        /// <param name="autoDismissSeconds"></param>
        /// <param name="priorityMessageType"></param>
        public void DisplayImmediateNotification(string messageTitle, string messageText, int autoDismissSeconds = -1,
            PriorityMessageType priorityMessageType = PriorityMessageType.None)
        {
            // Ignore duplicate notifications
            var existingMessage = VisibleMessage;
            // Only the visible message is compared, and the match needs equal title, text and
            // priority type. An identical notification already waiting in a queue does not stop
            // this one from being queued.
            if (existingMessage != null)
            {
                // Existing message is same as this immediate notification: accept new notification and do nothing else
                if (existingMessage.MessageTitle == messageTitle &&
                    existingMessage.MessageText == messageText &&
                    existingMessage.PriorityType == priorityMessageType)
                {
                    return;
                }
            }

            var message = new MessageData(messageTitle, messageText, true, autoDismissSeconds, null)
            {
                IsImmediateNotification = true,
                PriorityType = priorityMessageType,
            };

            // Enqueued before the lock. A visible message that is itself immediate is not bumped,
            // so it keeps the screen and the new one waits behind it.
            _PriorityMessageQueue.Enqueue(message);

            lock (_MessageLock)
            {
                // Noisy messages take priority, push existing message down the queue.
                if (VisibleMessage != null && !VisibleMessage.IsImmediateNotification)
                {
                    // The bumped object keeps its state and comes back ahead of standard messages.
                    _BumpedMessageQueue.Enqueue(VisibleMessage);
                    VisibleMessage = null;
                }
            }

            // False means NewMessageReceived is not raised. The priority head is shown now if the
            // screen was freed.
            RaiseMessagesEnqueuedOrDequeued(false);
        }

        /// <summary>
        /// Rebuilds the priority queue so the new message comes first: [A, B] plus N becomes [N, A,
        /// B]. A null message does nothing.
        /// </summary>
        private  void AddMessageAtTopOfPriorityQueue(MessageData newMessage)
        {
            if (newMessage != null)
            {
                lock (_MessageLock)
                {
                    // Create a temporary queue to hold the items
                    var tempQueue = new ConcurrentQueue<MessageData>();

                    // Move items from the original queue to the temporary queue
                    while (!_PriorityMessageQueue.IsEmpty)
                    {
                        // The loop stops if TryDequeue fails after IsEmpty reported items.
                        if (!_PriorityMessageQueue.TryDequeue(out var item))
                            break;
                        tempQueue.Enqueue(item);
                    }

                    // Enqueue the new item
                    _PriorityMessageQueue.Enqueue(newMessage);

                    // Enqueue the items back to the original queue
                    while (!tempQueue.IsEmpty)
                    {
                        if (!tempQueue.TryDequeue(out var item))
                            break;
                        _PriorityMessageQueue.Enqueue(item);
                    }
                }
            }
        }

        /// <summary>
        /// Create an immediate card-not-present payment notification that bumps any existing notification.
        /// </summary>
        /// <param name="paymentStatusTypes"></param>
        /// <param name="messageResponses"></param>
        /// <param name="autoDismissSeconds"></param>
        /// <param name="autoDismissAction"></param>
        /// <param name="priorityMessageType"></param>
        /// <param name="AddOnTop"></param>
        /// <param name="messageFolder"></param>
        /// <param name="acknowledgeAction"></param>
        public void DisplayCardNotPresentNotification(JobState.PaymentStatusTypes paymentStatusTypes,
                                                           IList<MessageResponse> messageResponses, int autoDismissSeconds = -1,
                                                           Action autoDismissAction = null,
                                                           PriorityMessageType priorityMessageType = PriorityMessageType.None,
                                                           bool AddOnTop = false, string messageFolder = "",
                                                           Action acknowledgeAction=null)
        {
            var messageText = new string[] { string.Empty, string.Empty, string.Empty, string.Empty};
            var AutoDismiss = true;
            // Any status not listed here uses the system error screen.
            switch (paymentStatusTypes)
            {
                case JobState.PaymentStatusTypes.CnpPaymentSuccessful:
                    messageText = AppState.CityFleetSettings.SuccessCnpScreen;
                    // Only the successful screen passes false as the second MessageData argument;
                    // the other screens pass true.
                    AutoDismiss = false;
                    break;
                case JobState.PaymentStatusTypes.CnpPaymentDeclined:
                    messageText = AppState.CityFleetSettings.PaymentDeclineCnpScreen;
                    break;
                case JobState.PaymentStatusTypes.CnpPaymentOtherIssues:
                    messageText = AppState.CityFleetSettings.OtherIssueCnpScreen;
                    break;
                case JobState.PaymentStatusTypes.CnpPaymentDuplicate:
                    messageText = AppState.CityFleetSettings.DuplicateCnpScreen;
                    break;
                default:
                    messageText = AppState.CityFleetSettings.SystemErrorCnpScreen;
                    break;
            }
            // ReadOnlyCollection throws ArgumentNullException for a null list, so callers must
            // pass a list, even an empty one. The list is wrapped, not copied.
            var message = new MessageData(messageText, AutoDismiss, true, autoDismissSeconds, autoDismissAction, messageFolder, acknowledgeAction)
            {
                IsImmediateNotification = true,
                MessageResponses = new ReadOnlyCollection<MessageResponse>(messageResponses),
                PriorityType = priorityMessageType,
            };
            // With AddOnTop the notification goes ahead of every queued priority message, so it is
            // the next one shown.
            if (AddOnTop)
            {
                AddMessageAtTopOfPriorityQueue(message);
            } else
            {
                _PriorityMessageQueue.Enqueue(message);
            }

            // With AddOnTop even a visible immediate notification is bumped. It then waits behind
            // the priority queue.
            lock (_MessageLock)
            {
                // Noisy messages take priority, push existing message down the queue.
                if (VisibleMessage != null && (!VisibleMessage.IsImmediateNotification || AddOnTop))
                {
                    _BumpedMessageQueue.Enqueue(VisibleMessage);
                    VisibleMessage = null;
                }
            }

            RaiseMessagesEnqueuedOrDequeued(false);
        }

        /// <summary>
        /// Create a Normal immediate notification that bumps any existing notification.
        /// </summary>
        /// <param name="messageTitle">Title of the </param>
        /// <param name="messageText"></param>
        /// <param name="messageResponses"></param>
        /// <param name="autoDismissSeconds"></param>
        /// <param name="autoDismissAction"></param>
        /// <param name="messageFolder"></param>
        /// <param name="priorityMessageType"></param>
        /// <param name="acknowledgeAction"></param>
        /// <param name="isMonospaced"></param>
        /// <param name="doNotShowAgainFor">Seconds in which the same title and text are not shown again; negative for no limit</param>
        /// <param name="checkArrived">Ignore the notification when the same one is already showing</param>
        public void DisplayImmediateNotification(string messageTitle, string messageText,
                                               IList<MessageResponse> msgResponses, int autoDismissSeconds = -1,
                                               Action autoDismissAction = null,
                                               PriorityMessageType priorityMessageType = PriorityMessageType.None,
                                               bool AddOnTop = false, string messageFolder = "",
                                               Action acknowledgeAction=null, bool isMonospaced = false,
                                               int doNotShowAgainFor = -1, bool checkArrived = false)
        {
            // The call is dropped in two cases: checkArrived is set and the same title and text
            // are on screen, with priority type ignored; or IsShowAllowed refuses within
            // doNotShowAgainFor. IsShowAllowed runs only when the first test fails, so a
            // checkArrived rejection does not start a repeat window.
            if ((checkArrived && VisibleMessage is { } visible && visible.MessageTitle == messageTitle && visible.MessageText == messageText)
                || !IsShowAllowed(messageTitle, messageText, doNotShowAgainFor))
            {
                return;
            }

            // msgResponses is wrapped in a ReadOnlyCollection, so a null list throws here.
            var message = new MessageData(messageTitle, messageText, true, autoDismissSeconds, autoDismissAction, messageFolder, acknowledgeAction, isMonospaced)
            {
                IsImmediateNotification = true,
                MessageResponses = new ReadOnlyCollection<MessageResponse>(msgResponses),
                PriorityType = priorityMessageType,
            };
            // AddOnTop places the message at the head and, below, also bumps a visible immediate
            // notification.
            if (AddOnTop)
            {
                AddMessageAtTopOfPriorityQueue(message);
            } else
            {
                _PriorityMessageQueue.Enqueue(message);
            }

            lock (_MessageLock)
            {
                // Noisy messages take priority, push existing message down the queue.
                if (VisibleMessage != null && (!VisibleMessage.IsImmediateNotification || AddOnTop))
                {
                    _BumpedMessageQueue.Enqueue(VisibleMessage);
                    VisibleMessage = null;
                }
            }

            RaiseMessagesEnqueuedOrDequeued(false);
        }

        /// <summary>
        /// Create an immediate notification that bumps any existing notification.
        /// </summary>
        public void DisplayImmediateNotification(string messageTitle, string messageText,
            IList<MessageResponse> messageResponses, List<KeypadObject> keypadItems,
            PriorityMessageType priorityMessageType = PriorityMessageType.None)
        {
           // Both lists are wrapped, not copied, so a null list throws and later changes by the
           // caller show through. This overload has no duplicate or repeat check.
           var message = new MessageData(messageTitle, messageText, true)
               {
                   IsImmediateNotification = true, 
                   MessageResponses = new ReadOnlyCollection<MessageResponse>(messageResponses),
                   KeypadItems = new ReadOnlyCollection<KeypadObject>(keypadItems),
                   PriorityType = priorityMessageType,
               };

            _PriorityMessageQueue.Enqueue(message);

            lock (_MessageLock)
            {
                // Noisy messages take priority, push existing message down the queue.
                if (VisibleMessage != null && !VisibleMessage.IsImmediateNotification)
                {
                    _BumpedMessageQueue.Enqueue(VisibleMessage);
                    VisibleMessage = null;
                }
            }

            RaiseMessagesEnqueuedOrDequeued(false);
        }

        /// <summary>
        /// Create an immediate notification that bumps any existing notification.
        /// </summary>
        public void DisplayImmediateNotification(MessageData newMessage)
        {
            // The caller's object is queued as given and its IsImmediateNotification is not set
            // here. If that flag is false, a later immediate notification can bump it.
            _PriorityMessageQueue.Enqueue(newMessage);

            lock (_MessageLock)
            {
                // Noisy messages take priority, push existing message down the queue.
                if (VisibleMessage != null && !VisibleMessage.IsImmediateNotification)
                {
                    _BumpedMessageQueue.Enqueue(VisibleMessage);
                    VisibleMessage = null;
                }
            }

            RaiseMessagesEnqueuedOrDequeued(false);
        }

        /// <summary>
        /// Marked all Messages as Read.
        /// </summary>
        public void MarkAllAsRead()
        {
            // Changes the stored objects in place, then saves the whole dictionary under
            // AppState.Vehicle.DriverNumber.
            foreach (var key in _AcknowledgedMessages.Keys)
            {
                _AcknowledgedMessages[key].IsRead = true;
            }

            AppState.Storage.SaveMessageHistory(AppState.Vehicle.DriverNumber.ToString(), _AcknowledgedMessages);
        }

        /// <summary>
        /// Add a Message to the queue.
        /// </summary>
        /// <param name="messagePayload"></param>
        public void EnqueueBaseMessage(byte[] messagePayload)
        {
            // Three control commands, selected by folder or text, are handled first and return
            // before any display logic.
            var message = new MessagePacket(AppState.ConfigModules.CompressionCodes);
            message.Parse(messagePayload);
            if (String.Compare(message.MessageFolder, "Updates", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Fields are split on '|' and field 0 is skipped. Example "x|v|t|z": v, t and z go
                // to UpdateAppIfNewerAsync as version, test flag and zipUrl. Exactly three fields
                // only compare versions and may queue a generic out-of-date message. Fewer than
                // three fields do nothing.
                var messages = message.MessageText.Split('|', StringSplitOptions.None);
                if (messages.Length >= 4)
                {
                    var newVersion = messages[1].Trim();
                    var IsiOSTest = messages[2].Trim();
                    var zipUrl = messages[3].Trim();

                    AppState.Vehicle.UpdateAppIfNewerAsync(newVersion,IsiOSTest,zipUrl);
                }
                else if (messages.Length == 3)
                {
                    var newVersion = messages[1].Trim();
                    if (AppState.NativeSystem.IsNewVersionGreater(AppState.NativeSystem.AppVersion, newVersion))
                    {
                        EnqueueGenericMessage("Your app version is out of date!" + $"Please update to version {newVersion}.");
                    };

                }
                return;
            }
            else if (String.Compare(message.MessageFolder, "remotelog", StringComparison.OrdinalIgnoreCase) == 0)
            {
                var messages = message.MessageText.Split('|', StringSplitOptions.None); ;
                // Example "x|gps,net|15" passes the tags gps and net with 15 to
                // Logger.AddTemporaryRemoteLogging. A missing third field, or one that does not
                // parse as a short, keeps 30. Empty tags are removed.
                if (messages.Length >= 2)
                {
                    var tags = messages[1];
                    short minutes = 30;
                    if (messages.Length >= 3 && short.TryParse(messages[2], out var minutesParsed))
                    {
                        minutes = minutesParsed;
                    }
                    Logger.AddTemporaryRemoteLogging(tags.Split(',', StringSplitOptions.RemoveEmptyEntries), minutes);
                }
                return;
            }
            else if (message.MessageText.ToLower().Contains("ftpdump|"))
            {
                // Matched anywhere in the text, case-insensitively, whatever the folder. Fields 1
                // to 3 go to WebClient.FtpDump, and shorter texts are ignored.
                var messages = message.MessageText.Split('|');
                if (messages.Length >= 4)
                {
                    var filepath = messages[1];
                    var ftpServer = messages[2];
                    var username = messages[3];
                    WebClient.FtpDump(filepath, ftpServer, username);
                }
                return;
            }
            // Any other message is dropped when the vehicle does not meet its display conditions.
            if (!AppState.Vehicle.MeetsConditions(message.DisplayConditions))
            {
                return;
            }

            // A message that is out of range for the current Mif, or whose ID is already in
            // history, is dropped, so a resent message is not shown again after acknowledgement.
            if (message.IsInRange(AppState.Location.Current.Mif) && !_AcknowledgedMessages.ContainsKey(message.MessageID))
            {
                var messageData = new MessageData(message) {IsRead = false};

                // Store messages skip the queues and NewMessageReceived. Only MessagesModified
                // fires, carrying this message rather than the visible one.
                if (message.Store)
                {
                    // Silent Alert, only saved in the message viewer
                    _AcknowledgedMessages[message.MessageID] = messageData;
                    AppState.Storage.SaveMessageHistory(AppState.Vehicle.DriverNumber.ToString(), _AcknowledgedMessages);

                    // Message history changed event
                    if (AppState.ConfigModules.VehicleSettings.AudioSettings.IsAudioNotificationOnMessageDirectlyToStorage)
                    {
                        AppState.Devices.PlayMessageSound();
                    }

                    MessagesModified?.Invoke(this, messageData);
                }
                else if (message.ShowWhenVacant)
                {
                    // Queue up in a single lane that all calls - regardless of age - pass through
                    if (!_ShowVacantMessageQueue.Any(x => x.MessageID.Equals(message.MessageID)))
                    {
                        // The duplicate check covers only this queue. The true argument raises
                        // NewMessageReceived, with whether the message has a priority type, before
                        // the queues are checked.
                        _ShowVacantMessageQueue.Enqueue(messageData);
                        RaiseMessagesEnqueuedOrDequeued(true, messageData.PriorityType != PriorityMessageType.None);
                    }
                }
                else
                {
                    // Regular messages
                    if (!_StandardMessageQueue.Any(x => x.MessageID.Equals(message.MessageID)))
                    {
                        // Same rule as the vacant queue: one entry per ID in this queue, followed
                        // by NewMessageReceived and a queue check.
                        _StandardMessageQueue.Enqueue(messageData);
                        RaiseMessagesEnqueuedOrDequeued(true, messageData.PriorityType != PriorityMessageType.None);
                    }
                }
            }
        }

        /// <summary>
        /// Creates manual display messages.  Will not display the messages automatically
        /// </summary>
        /// <param name="messageText">Message text to display</param>
        public void EnqueueGenericMessage(string messageText)
        {
            // The title is empty, so AnnounceMessage would speak the text. The defaults play a
            // sound, use the standard queue and never auto-hide.
            EnqueueGenericMessage("", messageText);
        }

        /// <summary>
        /// Creates a generic message and adds it to the vacant-only or the standard message queue.
        /// </summary>
        /// <param name="messageTitle">Message Box Title</param>
        /// <param name="messageText">Body Text</param>
        /// <param name="playMessageSound">If true, a sound will play with the Mesaage Display. If false, no sound will be played.</param>
        /// <param name="showOnlyWhenVacant"></param>
        /// <param name="autoHideSeconds">How long (in seconds) the message should display before it should be automatically dismissed.  -1 is for
        /// no autohide.</param>
        /// <param name="isUserConfirmationRequired">The message stays until the driver confirms it: it never hides by itself.</param>
        /// <param name="canUserDismiss">False shows no working button, so the driver cannot dismiss the message.</param>
        /// <param name="doNotShowAgainFor">Seconds in which the same title and text are not shown again; negative for no limit.</param>
        public void EnqueueGenericMessage(string messageTitle, string messageText,
            bool playMessageSound= true, bool showOnlyWhenVacant = false, int autoHideSeconds = -1,
            bool isUserConfirmationRequired = false, bool canUserDismiss = true, int doNotShowAgainFor = -1)
        {
            // A repeat within doNotShowAgainFor seconds is dropped before an ID is used.
            if (!IsShowAllowed(messageTitle, messageText, doNotShowAgainFor))
            {
                return;
            }

            bool isURGENTRead;
            lock (_MessageLock)
            {
                // Incremented under the lock, so concurrent callers get distinct IDs.
                ++_GenericMessageID;
                // isUserConfirmationRequired forces -1 whatever autoHideSeconds is; for example,
                // true with 10 still gives -1.
                var messageData = new MessageData(messageTitle, messageText, playMessageSound, isUserConfirmationRequired ? -1 : autoHideSeconds) {MessageID = _GenericMessageID};
                if (!canUserDismiss)
                {
                    // A single disabled acknowledge button replaces any responses, so the message
                    // offers no enabled button.
                    messageData.MessageResponses = [new MessageResponse(AppState.Language.Acknowledge, ViewModels.BaseViewModel.Color_DefaultButton) { IsEnabled = false }];
                }

                if (showOnlyWhenVacant)
                {
                    _ShowVacantMessageQueue.Enqueue(messageData);
                }
                else
                {
                    _StandardMessageQueue.Enqueue(messageData);
                }

                // Read inside the lock from the object just built; the event is raised after the
                // lock is released.
                isURGENTRead = messageData.PriorityType != PriorityMessageType.None;
            }

            // True marks the message as new, so NewMessageReceived fires before the queues are
            // checked.
            RaiseMessagesEnqueuedOrDequeued(true, isURGENTRead);
        }

        /// <summary>
        /// Dismisses the message and queues the next one if possible.
        /// It's possible, however, that this method may not display the next message - InfringementState triggers a different message dismissal path.
        /// Right now, messages of this type should call this method first and then call infringementState.ContinueErrorCycle in order to check if the dequeue state should be in a queued progression or if state progression should be paused.
        /// </summary>
        public void AcknowledgeMessage()
        {
            // Runs first, outside the lock, whether or not a message is visible.
            AppState.Jobs.SuspendMeterButtonAsync(false);
    
            var newAckMessage = false;

            lock (_MessageLock)
            {
                // Cleared on every call, even when nothing is visible.
                AppState.Jobs.PlayJobUpdateSound = false;
                if (VisibleMessage != null)
                {
                    // Only positive IDs are stored, so generic messages (negative IDs) and ID 0
                    // never enter history. An existing entry with the same ID is overwritten.
                    if (VisibleMessage.MessageID > 0)
                    {
                        newAckMessage = true;
                        _AcknowledgedMessages[VisibleMessage.MessageID] = VisibleMessage;
                    }

                    // Runs while the lock is held and before VisibleMessage is cleared.
                    VisibleMessage.AcknowledgeAction?.Invoke();
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.AckMessage, VisibleMessage.MessageText);
                }
                // Cleared unconditionally, so the call below can show the next message.
                VisibleMessage = null;
            }

            // False means NewMessageReceived is not raised. CheckMessageQueues picks the next
            // message now that the screen is free.
            RaiseMessagesEnqueuedOrDequeued(false);

            //if user read CNP notifications they will not be repeated
            if (newAckMessage)
            {
                // Saved after the next message is chosen, and only when a positive-ID message was
                // added.
                AppState.Storage.SaveMessageHistory(AppState.Vehicle.DriverNumber.ToString(), _AcknowledgedMessages);
            }

        }

        /// <summary>
        /// move data from onboard to off boards for cases which message data will be read later
        /// eg. CNP
        /// </summary>
        public void SaveAcknowledegedMessages()
        {
          // Saves the in-memory history under AppState.Vehicle.DriverNumber without changing it.
          AppState.Storage.SaveMessageHistory(AppState.Vehicle.DriverNumber.ToString(), _AcknowledgedMessages);
        }

        /// <summary>
        /// Add sent message to the in memry messages list
        /// </summary>
        public void SaveSentMessage(MessageData sentMessages)
        {
            // The whole list is saved each time under the current driver number.
            _SentMessages.Add(sentMessages);
            AppState.Storage.SaveSentMessageHistory(AppState.Vehicle.DriverNumber.ToString(), _SentMessages);
        }

        /// <summary>
        /// False while the same title and text were shown less than doNotShowAgainFor seconds ago;
        /// otherwise true, and the time is noted. A negative value never holds a message back.
        /// </summary>
        private bool IsShowAllowed(string messageTitle, string messageText, int doNotShowAgainFor)
        {
            // Example with 60: a call at time t returns true and records t+60. A call at t+30
            // returns false and leaves the record unchanged. A call at t+61 returns true and
            // records t+121.
            if (doNotShowAgainFor < 0)
            {
                return true;
            }

            // Both title and text form the key, so the same text under another title is tracked
            // separately.
            var key = messageTitle + "\n" + messageText;
            var now = DateTime.UtcNow;
            lock (_NotShownAgainUntil_Utc)
            {
                if (_NotShownAgainUntil_Utc.TryGetValue(key, out var until) && now < until)
                {
                    return false;
                }

                // Written only when the message is allowed, so refused calls never extend the
                // window. With 0 the current time is recorded, and the next call passes once the
                // clock has moved past it.
                _NotShownAgainUntil_Utc[key] = now.AddSeconds(doNotShowAgainFor);
                return true;
            }
        }

        /// <summary>
        /// Compare's the visible message's title against the given title.
        /// </summary>
        /// <param name="title">The title string to compare against.</param>
        /// <returns>True if the Visible Message Title equals the given title, else False</returns>
        public bool HasActiveMessageTitle(string title)
        {
            // Returns false for a null title, and when nothing is visible, because Equals(null) is
            // false for a string. The comparison is ordinal and case-sensitive.
            return title != null && title.Equals(VisibleMessage?.MessageTitle);
        }

        /// <summary>
        /// Every queue change ends here. Listeners first receive the visible or upcoming message;
        /// if CheckMessageQueues then shows one, MessagesModified fires a second time.
        /// </summary>
        private void RaiseMessagesEnqueuedOrDequeued(bool newMessageFromBase, bool isPriorityMessage = false)
        {
            if (newMessageFromBase)
            {
                // The bool tells handlers whether the new message has a priority type.
                NewMessageReceived?.Invoke(this, isPriorityMessage);
            }

            MessagesModified?.Invoke(this, VisibleOrUpcomingMessage);
            CheckMessageQueues();
        }

        #endregion

    
        /// <summary>
        /// The title is spoken if it has any non-whitespace content. Otherwise the text is spoken,
        /// and when both are blank nothing is spoken.
        /// </summary>
        private void AnnounceMessage(string title, string text)
        {
            if (!string.IsNullOrWhiteSpace(title))
            {
                AppState.Devices.SpeakText(title);
            }
            else if (!string.IsNullOrWhiteSpace(text))
            {
                // Lazily matches from just after a newline up to "(Ref". Example: "Header\nPick up
                // at gate (Ref 12)" speaks "Pick up at gate ". Text with no newline before "(Ref"
                // is spoken whole.
                var newTextMatchpattern = @"(?s)(?<=\n).*?(?=\(Ref)";
                var newTextMatch = Regex.Match(text, newTextMatchpattern, RegexOptions.Singleline);
                if (newTextMatch.Success)
                {
                    text = newTextMatch.Value;
                }
                AppState.Devices.SpeakText(text);
            }
        }
    }
}
