// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using Verifone.Vim.Api.Common;
using Verifone.Vim.Api.Common.SignatureCapture;
using Verifone.Vim.Api.DeviceRequests.Display;

namespace Verifone.Vim.Api.DeviceRequests.Input
{
    public enum InputRequestType { PASSWORD, CONFIRM, NUMERIC, TEXT, SIGNATURE, MENU }

    public enum InputDeviceType { CASHIER_KEYBOARD, CUSTOMER_KEYBOARD }

    public class InputRequestData
    {
        public InputRequestType InputType { get; set; }
        public string DefaultInputString { get; set; } = "";
        public InputDeviceType DeviceType { get; set; }
        public DisplayOutput DisplayOutput { get; set; } = new DisplayOutput();
    }

    public class InputRequestAbortedData
    {
    }

    public interface IInputReceiver
    {
        void InputText(string text);
        void InputConfirmation(ConfirmType confirmation);
        void InputSignature(Signature signature);
        void InputCancel();
    }
}
