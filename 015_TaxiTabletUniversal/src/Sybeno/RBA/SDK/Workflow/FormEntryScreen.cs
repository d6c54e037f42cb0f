/*
 * Runs a form-entry screen on the terminal: it sends a form entry request carrying the form name
 * and timeout, then turns the matching response into screen events. Hook registers the response
 * handler and keeps the registration in _disposables under the dispose lock. A successful exit is
 * routed by key id to green, yellow or cancel events, and other keys show the form again. Timeout
 * and other exit types raise timeout or error events.
 */
using Sybeno.RBA.SDK.Message;

namespace Sybeno.RBA.SDK.Workflow
{
    public class FormEntryScreen : Screen
    {
        protected string _formName;
        protected int _timeout;
        public int Timeout { get => _timeout; set => _timeout = value; }
        /// <summary>
        /// Key ids compared with the response's KeyId: escape for red, backspace for yellow and
        /// carriage return for green.
        /// </summary>
        public struct Keys
        {
            public const string Red = "\u001B";
            public const string Yellow = "\b";
            public const string Green = "\r";
        }
        /// <summary>
        /// Leaves _formName null and _timeout zero until they are set.
        /// </summary>
        public FormEntryScreen(Terminal terminal, StringResource strings) : base(terminal, strings) { }
        public FormEntryScreen(Terminal terminal, StringResource strings, string formName)
            : base(terminal, strings)
        {
            this._formName = formName;
        }
        protected override SDK.Message.BaseMessage GetRequest()
        {
            return newRequest();
        }
        /// <summary>
        /// GetRequest sends whatever this returns, so an override changes the outgoing request.
        /// </summary>
        protected virtual Sybeno.RBA.SDK.Message.x24_FormEntry.Request newRequest()
        {
            return new SDK.Message.x24_FormEntry.Request()
            {
                FormName = _formName,
                Timeout = _timeout
            };
        }
        protected override void Hook()
        {
            lock (_disposeLock)
            {
                _disposables.Add(_Terminal.AddHandler<Sybeno.RBA.SDK.Message.x24_FormEntry.Response>(this.ProcessResponse, true));
            }
        }
        protected virtual void CustomResponse(Sybeno.RBA.SDK.Message.x24_FormEntry.Response response)
        {
            switch (response.KeyId)
            {
                case Keys.Green:
                    RaiseGreenKeyPressed();
                    break;
                case Keys.Yellow:
                    RaiseYellowKeyPressed();
                    break;
                case Keys.Red:
                    RaiseCancel(CancelEnum.UserCancel);
                    break;
                default:
                    // Any unlisted key shows the form again instead of ending the screen.
                    Show();
                    break;
            }
        }
        protected virtual void ProcessResponse(Sybeno.RBA.SDK.Message.x24_FormEntry.Response response)
        {
            // KeyId is only looked at for a successful exit.
            if (response.ExitType == SDK.Message.x24_FormEntry.Response.ExitTypeEnum.Successful)
            {
                CustomResponse(response);
            }
            else if (response.ExitType == SDK.Message.x24_FormEntry.Response.ExitTypeEnum.Timeout)
            {
                RaiseTimeout();
            }
            else
            {
                RaiseError();
            }
        }
    }
}
