/*
 * Presents whichever message the shared message state marks as visible, and exposes for binding
 * its text, icons, up to six response buttons and an auto-dismiss countdown. Each instance loads
 * the current visible message when it is built and then follows MessagesModified. That handler
 * swaps the stored message, resets the countdown and stops the timer. It may also minimise the
 * soft meter and start the timer. One static timer and two static events are shared by all
 * instances: each tick updates SecondsRemaining on every subscribed instance, and time-up runs the
 * message's auto-dismiss action and acknowledges it.
 */
using MvvmCross.Commands;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.State;
using static TaxiTabletUniversal.Core.State.SoftMeter;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// View Model to store data about the currently displayed message
    /// </summary>
    public class MessageViewModel : BaseDialogViewModel
    {
        #region Create From Message Data 
        /// <summary>
        /// Set only by MessagesModified when a non-null message arrives and null until then, which
        /// is why every getter below falls back to an empty string, false, null or black.
        /// </summary>
        [DisallowNull]
        private MessageData? _Message = null;
        #endregion

        /// <summary>
        /// Static so that the single static timer's callbacks, which have no instance, can fan out
        /// to every constructed view model; each constructor adds its own handlers here.
        /// </summary>
        private static event EventHandler<int>? SecondsCountdown = null;
        private static event EventHandler? AutoDismissed = null;

        /// <summary>
        /// Passed to the timer as its tick callback; it relays the remaining count to each
        /// subscribed instance, where it becomes SecondsRemaining.
        /// </summary>
        private static void CloseTimer_Tick(int secondsRemaining)
        {
            SecondsCountdown?.Invoke(null, secondsRemaining);
        }

        /// <summary>
        /// Passed to the timer as its time-up callback; the handler reads neither the null sender
        /// nor the EventArgs.
        /// </summary>
        private static void CloseTimer_TimeUp()
        {
            AutoDismissed?.Invoke(null, null!);
        }

        /// <summary>
        /// One timer serves all instances. Its tick limit is replaced with the message's
        /// AutoDismissSeconds each time an auto-dismissing message is shown, and it is stopped
        /// whenever the visible message changes.
        /// </summary>
        private static readonly PCLTimer _CloseTimer = new PCLTimer(CloseTimer_Tick, CloseTimer_TimeUp, 1000, 10);

        public MessageViewModel() : base()
        {
            // The current visible message is applied before subscribing, so the view opens already
            // populated instead of waiting for the next change.
            MessageState_MessagesModified(null, AppState.Messages.VisibleMessage);
            AppState.Messages.MessagesModified += MessageState_MessagesModified;
            SecondsCountdown += MessageViewModel_SecondsCountdown;
            AutoDismissed += MessageViewModel_AutoDismissed;
        }

        #region Values 

        public string AcknowledgeText
        {
            get
            {
                return AppState.Language.Acknowledge;
            }
        }

        /// <summary>
        /// Null when no message is loaded; ShowMessageTitle then reports false, as it also does for
        /// a blank or whitespace title.
        /// </summary>
        public string? MessageTitle => _Message?.MessageTitle;

        public bool ShowMessageTitle => !string.IsNullOrWhiteSpace(MessageTitle);

        public string MessageText
        {
            get
            {
                if (_Message == null)
                {
                    return "";
                }

                return _Message.MessageText;
            }
        }

        public string MonospaceMessageText
        {
            get
            {
                if (_Message == null)
                {
                    return "";
                }

                return _Message.MonospaceMessageText;
            }
        }

        /// <summary>
        /// Chooses the custom three-line layout over the normal text. ShowNormalMessage is its
        /// inverse, so with no message the normal layout is shown.
        /// </summary>
        public bool ShowCustomMessage
        {
            get
            {
                if (_Message == null)
                {
                    return false;
                }

                return _Message.ShowCustomMessage;
            }
        }

        public bool ShowErrorIcon
        {
            get
            {
                if (_Message == null)
                {
                    return false;
                }

                return _Message.ShowErrorIcon;
            }
        }

        public bool ShowNormalMessage
        {
            get
            {
                return ShowCustomMessage == false;
            }
        }

        public string CustomLine1Message
        {
            get
            {
                if (_Message == null)
                {
                    return "";
                }

                return _Message.CustomLine1Message;
            }
        }

        public string CustomLine2Message
        {
            get
            {
                if (_Message == null)
                {
                    return "";
                }

                return _Message.CustomLine2Message;
            }
        }

        public string CustomLine3Message
        {
            get
            {
                if (_Message == null)
                {
                    return "";
                }

                return _Message.CustomLine3Message;
            }
        }

        public string CustomMoreInstructionsMessage
        {
            get
            {
                if (_Message == null)
                {
                    return "";
                }

                return _Message.CustomMoreInstructionsMessage;
            }
        }

        public IList<MessageResponse>? MessageResponses
        {
            get
            {
                return _Message?.MessageResponses;
            }
        }

        public IList<KeypadObject>? KeypadItems
        {
            get
            {
                return _Message?.KeypadItems;
            }
        }

        public bool IsDigitKeypadVisible
        {
            get
            {
                return _Message?.IsKeypadVisible ?? false;
            }
        }

        /// <summary>
        /// At most one of the three icon flags can be true, since each compares the same
        /// PriorityType; a null message makes all three false.
        /// </summary>
        public bool IsPassVisible
        {
            get
            {
                return _Message?.PriorityType == PriorityMessageType.Tick;
            }
        }

        public bool IsFailVisible
        {
            get
            {
                return _Message?.PriorityType == PriorityMessageType.Cross;
            }
        }

        public bool IsBangVisible
        {
            get
            {
                return _Message?.PriorityType == PriorityMessageType.Bang;
            }
        }

        public bool ShowIcons
        {
            get
            {
                return IsPassVisible || IsFailVisible || IsBangVisible;
            }
        }

        /// <summary>
        /// Large icons are used when the soft meter is not visible and small ones when it is, so at
        /// most one size shows.
        /// </summary>
        public bool ShowLargeIcons
        {
            get
            {
                return ShowIcons && IsSoftMeterVisible == false;
            }
        }

        public bool ShowSmallIcons
        {
            get
            {
                return ShowIcons && IsSoftMeterVisible;
            }
        }

        /// <summary>
        /// Button N is visible when there are more than N responses. For example, three responses
        /// show buttons 0, 1 and 2 and hide 3 to 5; responses past the sixth get no button.
        /// </summary>
        public bool IsButton0Visible
        {
            get
            {
                return MessageResponses?.Count > 0;
            }
        }

        public bool IsButton1Visible
        {
            get
            {
                return MessageResponses?.Count > 1;
            }
        }

        public bool IsButton2Visible
        {
            get
            {
                return MessageResponses?.Count > 2;
            }
        }

        public bool IsButton3Visible
        {
            get
            {
                return MessageResponses?.Count > 3;
            }
        }

        public bool IsButton4Visible
        {
            get
            {
                return MessageResponses?.Count > 4;
            }
        }

        public bool IsButton5Visible
        {
            get
            {
                return MessageResponses?.Count > 5;
            }
        }

        /// <summary>
        /// Text, colour and enabled state for each button all go through TryGetMessageResponse, so
        /// a missing index yields an empty string, black and disabled respectively.
        /// </summary>
        public string Button0Text
        {
            get
            {
                if (TryGetMessageResponse(0, out var messageResponse) == false)
                {
                    return "";
                }

                return messageResponse.ResponseText;
            }
        }

        public string Button1Text
        {
            get
            {
                if (TryGetMessageResponse(1, out var messageResponse) == false)
                {
                    return "";
                }

                return messageResponse.ResponseText;
            }
        }

        public string Button2Text
        {
            get
            {
                if (TryGetMessageResponse(2, out var messageResponse) == false)
                {
                    return "";
                }

                return messageResponse.ResponseText;
            }
        }

        public string Button3Text
        {
            get
            {
                if (TryGetMessageResponse(3, out var messageResponse) == false)
                {
                    return "";
                }

                return messageResponse.ResponseText;
            }
        }

        public string Button4Text
        {
            get
            {
                if (TryGetMessageResponse(4, out var messageResponse) == false)
                {
                    return "";
                }

                return messageResponse.ResponseText;
            }
        }

        public string Button5Text
        {
            get
            {
                if (TryGetMessageResponse(5, out var messageResponse) == false)
                {
                    return "";
                }

                return messageResponse.ResponseText;
            }
        }

        public System.Drawing.Color Button0Color
        {
            get
            {
                if (TryGetMessageResponse(0, out var messageResponse) == false)
                {
                    return System.Drawing.Color.Black;
                }

                return messageResponse.Color;
            }
        }

        public System.Drawing.Color Button1Color
        {
            get
            {
                if (TryGetMessageResponse(1, out var messageResponse) == false)
                {
                    return System.Drawing.Color.Black;
                }

                return messageResponse.Color;
            }
        }

        public System.Drawing.Color Button2Color
        {
            get
            {
                if (TryGetMessageResponse(2, out var messageResponse) == false)
                {
                    return System.Drawing.Color.Black;
                }

                return messageResponse.Color;
            }
        }

        public System.Drawing.Color Button3Color
        {
            get
            {
                if (TryGetMessageResponse(3, out var messageResponse) == false)
                {
                    return System.Drawing.Color.Black;
                }

                return messageResponse.Color;
            }
        }

        public System.Drawing.Color Button4Color
        {
            get
            {
                if (TryGetMessageResponse(4, out var messageResponse) == false)
                {
                    return System.Drawing.Color.Black;
                }

                return messageResponse.Color;
            }
        }

        public System.Drawing.Color Button5Color
        {
            get
            {
                if (TryGetMessageResponse(5, out var messageResponse) == false)
                {
                    return System.Drawing.Color.Black;
                }

                return messageResponse.Color;
            }
        }

        public bool IsButton0Enabled
        {
            get
            {
                return TryGetMessageResponse(0, out var messageResponse) && messageResponse.IsEnabled;
            }
        }

        public bool IsButton1Enabled
        {
            get
            {
                return TryGetMessageResponse(1, out var messageResponse) && messageResponse.IsEnabled;
            }
        }

        public bool IsButton2Enabled
        {
            get
            {
                return TryGetMessageResponse(2, out var messageResponse) && messageResponse.IsEnabled;
            }
        }

        public bool IsButton3Enabled
        {
            get
            {
                return TryGetMessageResponse(3, out var messageResponse) && messageResponse.IsEnabled;
            }
        }

        public bool IsButton4Enabled
        {
            get
            {
                return TryGetMessageResponse(4, out var messageResponse) && messageResponse.IsEnabled;
            }
        }

        public bool IsButton5Enabled
        {
            get
            {
                return TryGetMessageResponse(5, out var messageResponse) && messageResponse.IsEnabled;
            }
        }

        /// <summary>
        /// ElementAtOrDefault gives null for an index past the end or when there are no responses,
        /// and the NotNullWhen attribute ties that case to a false result.
        /// </summary>
        private bool TryGetMessageResponse(int index, [NotNullWhen(true)] out MessageResponse? messageResponse)
        {
            messageResponse = MessageResponses?.ElementAtOrDefault(index);
            return messageResponse != null;
        }

        public bool IsAcknowledgeButtonVisible
        {
            get
            {
                // The pattern reads as (not > 0) or null, so the single acknowledge button shows
                // only when the response list is null or empty, complementing the response
                // buttons.
                return MessageResponses?.Count is not > 0 or null;
            }
        }

        public int SecondsRemaining
        {
            get
            {
                return _SecondsRemaining;
            }

            private set
            {
                _SecondsRemaining = value;
                // SecondsRemainingText is raised too because it is derived from this value and
                // would otherwise show a stale countdown.
                RaisePropertyChanged(() => SecondsRemaining);
                RaisePropertyChanged(() => SecondsRemainingText);
            }
        }

        public string SecondsRemainingText
        {
            get
            {
                // -1 is the no-countdown sentinel, set on every message change, acknowledgement
                // and time-up, and it renders as empty text.
                if (_SecondsRemaining < 0)
                {
                    return "";
                }

                return TimeSpan.FromSeconds(SecondsRemaining).ToStringWithHoursIfPresent();
            }
        }
        private int _SecondsRemaining = -1;

        public System.Drawing.Color HeaderTextColor
        {
            get
            {
                if (_Message is { } message)
                {
                    return message.HeaderTextColor;
                }

                // Mid grey is the fallback before any message has been loaded.
                return Color_MidGrey;
            }
        }

        #endregion

        #region Misc Events
  
        /// <summary>
        /// Runs for the initial message from the constructor and for every later change. A value
        /// that compares equal to the stored message with != is ignored, so an unchanged message
        /// keeps its running countdown.
        /// </summary>
        private void MessageState_MessagesModified(object? sender, MessageData? messageData)
        {
            if (_Message != messageData)
            {
                // The body changes bound properties and the shared timer, so it runs on the main
                // thread rather than on the thread that raised the change.
                InvokeOnMainThread(() =>
                {
                    // The old countdown is cleared and stopped first. When messageData is null
                    // nothing further happens, so the previously stored message stays in place
                    // with no countdown.
                    SecondsRemaining = -1;
                    _CloseTimer.Stop();

                    if (messageData != null)
                    {
                        _Message = messageData;

                        // Hide soft meter if we are on a phone and the meter is maximized
                        if (GlobalState.IsPhone && AppState.SoftMeter.Visibility == SoftMeterVisibility.Maximized)
                        {
                            AppState.SoftMeter.Visibility = SoftMeterVisibility.Minimized;
                            // The flag is kept on the message so that acknowledging it, or
                            // answering it, can maximise the meter again if the meter is still
                            // running.
                            _Message.HiddenSoftMeter = true;
                        }

                        // Apply timeout if needed
                        if (_Message.AutoDismiss)
                        {
                            // For example, an AutoDismissSeconds of 30 sets 30 ticks; the tick
                            // callback feeds SecondsRemaining, and the timer's time-up callback
                            // then raises AutoDismissed.
                            _CloseTimer.MaxTicks = _Message.AutoDismissSeconds;
                            _CloseTimer.Start(false, false);
                        }

                        // If there is also a keypad than wrap all the buttons with a version that updates the view
                        if (_Message.KeypadItems is not null)
                        {
                            foreach (var keypadItem in _Message.KeypadItems)
                            {
                                // The original action is copied to a local before ClickAction is
                                // replaced; otherwise the new lambda would call itself. After the
                                // key's own effect, all properties are re-raised so keypad-driven
                                // values refresh.
                                var originalAction = keypadItem.ClickAction;
                                keypadItem.ClickAction = () =>
                                {
                                    originalAction.Invoke();
                                    RaiseAllPropertiesChanged();
                                };
                            }
                        }

                        // Every bound value derives from _Message, so all of them are re-raised
                        // together rather than one by one.
                        RaiseAllPropertiesChanged();
                    }
                });
            }
        }

        private void MessageViewModel_SecondsCountdown(object? sender, int secondsRemaining)
        {
            // Receives the remaining count from the shared static timer.
            SecondsRemaining = secondsRemaining;
        }

        private void MessageViewModel_AutoDismissed(object? sender, EventArgs e)
        {
            // Clears the countdown, runs the message's own optional auto-dismiss action, and then
            // acknowledges the message in the shared message state, as a manual acknowledgement
            // does.
            SecondsRemaining = -1;

            _Message?.AutoDismissAction?.Invoke();
            AppState.Messages.AcknowledgeMessage();
        }
        #endregion

        #region Commands

        public ICommand AcknowledgeMessageCommand
        {
            get
            {
                // A new command is built on each get. It clears the countdown, restores a soft
                // meter hidden for this message if the meter is still running, and then
                // acknowledges the message.
                return new MvxCommand(() =>
                {
                    SecondsRemaining = -1;

                    if (_Message is { } messageData && messageData.HiddenSoftMeter && AppState.SoftMeter.IsRunning)
                    {
                        AppState.SoftMeter.Visibility = SoftMeterVisibility.Maximized;
                    }

                    AppState.Messages.AcknowledgeMessage();
                });
            }
        }

        public ICommand MessageResponseCommand
        {
            get
            {
                // The parameter is the button index, parsed from its string form; for example, "2"
                // runs the third response. Replayed messages and indexes at or past the response
                // count run no response action. The message is acknowledged whatever happens,
                // including when no message is loaded or the parse fails.
                return new MvxCommand<object>((param) =>
                {
                    if (_Message is { } messageData)
                    {
                        if (messageData.HiddenSoftMeter && AppState.SoftMeter.IsRunning)
                        {
                            AppState.SoftMeter.Visibility = SoftMeterVisibility.Maximized;
                        }

                        if (int.TryParse(param.ToString(), out var index) && messageData.MessageResponses is { } messageResponses)
                        {
                            if (index < messageResponses.Count && !messageData.IsReplay)
                            {
                                messageResponses[index].MessageResponseCommand.Execute(default);
                            }
                        }
                    }

                    AppState.Messages.AcknowledgeMessage();
                });
            }
        }

        #endregion
    }
}
