/*
 * Drives an on-terminal screen flow described by a FlowStateDocument. Execute shows the first
 * state, and each shown state becomes a FlowScreen whose button presses run that button's action
 * list on a new thread. PerformActions interprets each action as a verb plus arguments: it can
 * move to another state, change Context variables or language, raise OnShowScreen, toggle
 * brightness or pause. Moving to a different state runs the old state's LeaveActions, then the new
 * state's EnterActions, and _current tracks which state is active.
 */
using TaxiTabletUniversal.Core;

namespace Sybeno.RBA.SDK.Workflow
{
    public class FlowScreenManager : RBATerminalBase
    {
        private FlowStateDocument _document;

        /// <summary>
        /// The state whose enter actions last ran; ShowState compares against it, and delayed
        /// 'wait' continuations check it so they drop their work once the flow has moved on.
        /// </summary>
        private FlowState _current;

        public FlowScreenManager(Terminal terminal, string jsonDocument) : base(terminal)
        {
        }

        public FlowScreenManager(Terminal terminal, FlowStateDocument document) : base(terminal)
        {
            Document = document;
        }


        public FlowStateDocument Document { get => _document; set => _document = value; }

        public event System.Action<string> OnShowScreen;

        public void Execute()
        {
            // Starts at index 0 of FlowStates, so Document must already be set and must hold at
            // least one state.
            ShowState(_document.FlowStates[0]);
        }

        private FlowState FindState(string id)
        {
            // The requested id and each state id are both expanded through the Context before
            // comparing; null is returned when nothing matches, which 'goto' treats as a no-op.
            id = _document.Context.Expand(id);
            foreach (var state in _document.FlowStates)
            {
                if (_document.Context.Expand(state.Id) == id)
                    return state;
            }
            return null;
        }
        private void ShowState(FlowState flowState)
        {
            // Re-showing the current state, as 'refresh' does, skips the leave and enter actions
            // but still rebuilds and shows the screen below.
            if (_current != flowState)
            {
                if( _current != null && _current.LeaveActions!=null)
                    PerformActions(_current, _current.LeaveActions);
                _current = flowState;
                if (_current != null && _current.EnterActions != null)
                    PerformActions(_current, _current.EnterActions);
            }
            var s = new FlowScreen(this._Terminal, flowState, _document.Context);
            s.OnButton += (_,button) =>
            {
                // Captures flowState, so button actions run against the state this screen was
                // built for even if _current has changed since.
                ThreadHelper.NewThread(() => { PerformActions(flowState, button.Actions); });
            };
            Show(s, false);
        }

        private void PerformActions(FlowState flowState, string[][] actions)
        {
            PerformActions(flowState, actions, 0);
        }
        private void PerformActions(FlowState flowState, string[][] actions, int start)
        {
            if (actions == null)
                return;

            for (int i = start; i < actions.Length; i++)
            {
                var action = actions[i];
                // Verbs match case-insensitively and unknown verbs are skipped; actions after a
                // 'goto' keep running in this loop with the original flowState.
                switch (action[0].ToLower())
                {
                    case "goto":
                        FlowState s = FindState(action[1]);
                        if (s != null)
                            ShowState(s);
                        break;
                    case "refresh":
                        ShowState(flowState);
                        break;
                    case "set":
                        _document.Context.Set(action[1], action[2]);
                        break;
                    case "setlanguage":
                        _document.Context.Strings.LanguageCode = _document.Context.Expand(action[1]);
                        break;
                    case "add":
                        if (_document.Context.Variables.TryGetValue(action[1], out FlowVariable v))
                        {
                            // Adds through the IntValue setter, so the sum is clamped to the
                            // variable's Min and Max; an unknown variable id changes nothing.
                            int x = int.Parse(action[2]);
                            v.IntValue += x;
                        }
                        break;
                    case "screen":
                        OnShowScreen?.Invoke(_document.Context.Expand(action[1]));
                        break;
                    case "turnscreen":
                        switch (action[1].ToLower())
                        {
                            case "on":
                                ScreenBrightness = _lastScreenBrightness;
                                break;
                            case "off":
                                // Saves the current brightness before blanking so a later 'on' can
                                // restore it.
                                _lastScreenBrightness = ScreenBrightness;
                                ScreenBrightness = 0;
                                break;
                        }
                        break;
                    case "wait":
                        int ms = int.Parse(action[1]);
                        int nextI = i + 1;
                        //The remaining actions run on a separate thread after the delay,
                        //and only while the flow state has not changed in the meantime.
                        ThreadHelper.NewThread(()=>
                 {
                     ThreadHelper.Sleep(ms);
                             if (_current == flowState)
                         PerformActions(flowState, actions, nextI);
                 });
                        // Ends the synchronous loop; for
                        // [["set","a","1"],["wait","500"],["goto","b"]], 'a' is set at once and
                        // the goto runs about 500 ms later, only if this state is still current.
                        return;
                }

            }

        }
    }
}
