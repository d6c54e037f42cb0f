/*
 * Lets a driver with supervisor abilities type a vehicle name or an area number on an on-screen
 * keypad, and then request that car's status, request that area's status or send a configured
 * message to the car. The keypad reads and writes Number through the lambdas given in the
 * constructor, and the Number setter re-raises every availability flag derived from it. Requests
 * go through AppState.CommsUdp. Messaging first opens a menu of configured car messages and then
 * asks for confirmation through an immediate notification.
 */
using MvvmCross.Commands;
using System.Windows.Input;
using System.Collections.ObjectModel;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class MobileSupervisorViewModel : BasePageViewModel
    {
        #region Constructors and Fields
        public MobileSupervisorViewModel() : base()
        {
            // The keypad gets a getter and a setter for Number instead of a copy, so every key
            // press goes through the setter and refreshes the button flags.
            KeypadItems = KeypadObject.CreateAlphaNumericKeypad(() => Number, (value) => Number = value);
        }

        private string _Number = "";
        #endregion

        #region ViewModel Overrides

        public override void Prepare()
        {
            base.Prepare();

            // Each preparation of the page starts with an empty number, which disables all three
            // actions.
            Number = "";
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        #endregion

        #region Properties

        public string MobileSupervisorInstructionsText
        {
            get
            {
                return AppState.Language.Please_enter_a_Vehicle_Name_or_Area_Number;
            }
        }

        public string RequestCarStatusText
        {
            get
            {
                return AppState.Language.Request_Car_Status;
            }
        }

        public string RequestAreaStatusText
        {
            get
            {
                return AppState.Language.Request_Area_Status;
            }
        }

        public string MessageCarText
        {
            get
            {
                return AppState.Language.Message_Car;
            }
        }

        public bool CanRequestAreaStatus
        {
            get
            {
                // For example, "12" parses as a short and enables the button only if the area
                // manager knows area 12. "A12", or a number outside the short range, fails the
                // parse and disables it.
                return AppState.Vehicle.DriverHasMobileSupervisorAreaStatusAbility 
                    && short.TryParse(Number, out var areaNumber)
                    && AppState.ConfigModules.AreaManager.TryGetAreaVector(areaNumber, out _);
            }
        }

        public bool CanRequestCarStatus
        {
            get
            {
                // Any non-empty text is accepted, unlike the area check, which needs a parsable
                // number.
                return AppState.Vehicle.DriverHasMobileSupervisorCarStatusAbility && string.IsNullOrEmpty(Number) == false;
            }
        }

        public bool CanMessageCar
        {
            get
            {
                // At least one configured car message is also needed, so the message menu is never
                // opened empty from this flag.
                return AppState.Vehicle.DriverHasMobileSupervisorMessageCarAbility && string.IsNullOrEmpty(Number) == false && CarMessages?.Count > 0;
            }
        }

        public bool DoesntHaveOtherButtonsShowing
        {
            get
            {
                // True only when all three actions are unavailable; the Number setter re-raises it
                // together with them.
                return CanRequestAreaStatus == false && CanRequestCarStatus == false && CanMessageCar == false;
            }
        }

        public string Number
        {
            get
            {
                return _Number;
            }

            set
            {
                _Number = value;
                RaisePropertyChanged(() => Number);
                RaisePropertyChanged(() => CanRequestAreaStatus);
                RaisePropertyChanged(() => CanRequestCarStatus);
                RaisePropertyChanged(() => CanMessageCar);
                RaisePropertyChanged(() => DoesntHaveOtherButtonsShowing);
            }
        }

        private bool _IsCarMessagesMenuVisible = false;
        public bool IsCarMessagesMenuVisible
        {
            get
            {
                return _IsCarMessagesMenuVisible;
            }
            set
            {
                _IsCarMessagesMenuVisible = value;
                RaisePropertyChanged(() => IsCarMessagesMenuVisible);
            }
        }

        public IList<KeypadObject> KeypadItems { get; private set; }

        public ReadOnlyCollection<VIMNode> CarMessages
        {
            get
            {
                // With no configured root node an empty collection is returned, which keeps
                // CanMessageCar false.
                return AppState.ConfigModules.MobileSupervisorCarMessagesRootNode?.ChildNodes ?? new([]);
            }
        }

        #endregion

        #region Commands

        public ICommand RequestAreaStatusCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Number is parsed again here instead of relying on CanRequestAreaStatus, so
                    // text that is not a short sends nothing.
                    if (short.TryParse(Number, out var areaNumber))
                    {
                        AppState.CommsUdp.MobileSupervisorRequestAreaStatus(areaNumber);
                    }
                });
            }
        }

        public ICommand RequestCarStatusCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Number is sent exactly as typed, including names that are not numeric.
                    AppState.CommsUdp.MobileSupervisorRequestCarStatus(Number);
                });
            }
        }

        public ICommand OpenCarMessagesMenuCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsCarMessagesMenuVisible = true;
                });
            }
        }

        public ICommand CloseCarMessagesMenuCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsCarMessagesMenuVisible = false;
                });
            }
        }        

        public ICommand MessageCarCommand
        {
            get
            {
                // Opens a confirmation notification for the chosen message node. Cancel runs an
                // empty action, while Send transmits the node's NodeID for the car and closes the
                // menu. Number is read when Send is pressed, not when the notification opens.
                return new MvxCommand<VIMNode>(vimNode =>
                {
                    var messageResponses = new MessageResponse[]
                    {
                        new (AppState.Language.Cancel, Color_DefaultButton, () => { }),
                        new (AppState.Language.Send_Message, Color_Confirm, () =>
                        {
                            AppState.CommsUdp.MobileSupervisorMessageCar(Number, vimNode.NodeID);
                            IsCarMessagesMenuVisible = false;
                        })
                    };

                    AppState.Messages.DisplayImmediateNotification($"{AppState.Language.Send_Message} {AppState.Language.To_Car} {Number}?", vimNode.MessageText, messageResponses);
                });
            }
        }

        #endregion

        #region Additional classes

        /// <summary>
        /// Pairs a configured message node with an optional car number; MessageText falls back to
        /// an empty string when the node has no text.
        /// </summary>
        public class CarMessage
        {
            public CarMessage(VIMNode vimNode)
            {
                VIMNode = vimNode;
            }
            public CarMessage(string carNumber, VIMNode vimNode)
            {
                CarNumber = carNumber;
                VIMNode = vimNode;
            }

            public string CarNumber { get; set; } = "";
            
            public VIMNode VIMNode { get; set; } = new ();

            public string MessageText
            {
                get
                {
                    return VIMNode.MessageText ?? "";
                }
            }
        }
        #endregion
    }
}
