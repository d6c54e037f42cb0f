/*
 * Shows a form described by a FlowState, passing the screen name, label texts and button
 * visibility through the FlowScreenContext's Expand. A key press is mapped back to the FlowState
 * button with the same KeyId and reported through OnButton.
 */
using Sybeno.RBA.SDK.Message;
using static Sybeno.RBA.SDK.Message.x24_FormEntry;

namespace Sybeno.RBA.SDK.Workflow
{
    public class FlowScreen : FormEntryScreen
    {
        private FlowState _flowState;
        private FlowScreenContext _context;

        public FlowScreen(Terminal terminal, FlowState flowState, FlowScreenContext context) : base(terminal, context.Strings)
        {
            _flowState = flowState;
            _context = context;
        }

        protected override x24_FormEntry.Request newRequest()
        {
            var request = new x24_FormEntry.Request();

            request.FormName = _context.Expand(_flowState.Screen);

            foreach (var label in _flowState.Labels)
            {
                request.GetText(_context.Expand(label.Id)).Value = _context.Expand(label.Text);
            }

            foreach (var button in _flowState.Buttons)
            {
                // Buttons without an Id are left out of the request, but they can still match a
                // key press below.
                if (button.Id != null)
                    request.GetButton(_context.Expand(button.Id)).Show = ! _context.IsTrue(button.Hidden);
            }

            return request;
        }

        protected override void CustomResponse(x24_FormEntry.Response response)
        {
            // Every button whose KeyId matches raises OnButton; an unmatched key does nothing, and
            // the base handling is never called.
            foreach (var button in _flowState.Buttons)
            {
                if (response.KeyId == button.KeyId)
                {
                    if (OnButton != null)
                        OnButton(this, button);
                }
            }
        }

        public delegate void ButtonEvent(FlowScreen screen, FlowState.Button button);
        public event ButtonEvent OnButton;
    }
}
