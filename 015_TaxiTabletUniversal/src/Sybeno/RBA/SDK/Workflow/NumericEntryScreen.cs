using Sybeno.RBA.SDK.Message;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// Keypad entry through message 21: Enter hands the input to EnterPressed, cancel and the
    /// error exits are raised as such.
    /// </summary>
    public abstract class NumericEntryScreen : Screen
    {
        protected NumericEntryScreen(Terminal terminal, StringResource strings) : base(terminal, strings) { }

        protected abstract x21_NumericInput.Request NewRequest();

        protected abstract void EnterPressed(x21_NumericInput.Response response);

        protected override BaseMessage GetRequest()
        {
            return NewRequest();
        }

        protected override void Hook()
        {
            lock (_disposeLock)
            {
                _disposables.Add(_Terminal.AddHandler<x21_NumericInput.Response>(ProcessResponse, true));
            }
        }

        protected virtual void ProcessResponse(x21_NumericInput.Response response)
        {
            switch (response.ExitType)
            {
                case x21_NumericInput.Response.ExitTypeEnum.EnterPressed:
                    EnterPressed(response);
                    break;
                case x21_NumericInput.Response.ExitTypeEnum.Cancelled:
                    RaiseCancel(CancelEnum.UserCancel);
                    break;
                // A button press other than Enter shows the entry again.
                case x21_NumericInput.Response.ExitTypeEnum.ButtonPressed:
                    Show();
                    break;
                default:
                    RaiseError();
                    break;
            }
        }
    }
}
