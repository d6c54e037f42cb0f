/*
 * Tracks one terminal screen's lifecycle for its subclasses. Show swaps out the previous response
 * handlers, hooks new ones, then queues the request. Subclasses report results through the Raise
 * helpers. Timeout and error each raise their own event and then a cancel event.
 */
using System;
using System.Collections.Generic;
using Sybeno.RBA.SDK.Message;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// One terminal screen: Show hooks the response handler of the subclass and queues its request;
    /// the subclass reports the outcome through the Raise methods. Handlers added to _disposables
    /// are unhooked on the next Show and on Dispose.
    /// </summary>
    public abstract class Screen : IDisposable
    {
        protected readonly Terminal _Terminal;
        protected readonly StringResource _Strings;
        /// <summary>
        /// Guards _disposables, so Unhook from Show and from Dispose cannot clear the list while
        /// another thread walks it.
        /// </summary>
        protected readonly object _disposeLock = new object();
        /// <summary>
        /// Subclasses add each handler subscription they make in Hook here; disposing an entry
        /// detaches that handler.
        /// </summary>
        protected readonly List<IDisposable> _disposables = new List<IDisposable>();

        public event Action<Screen> OnComplete;
        public event Action<Screen, CancelEnum> OnCancel;
        public event Action<Screen> OnTimeout;
        public event Action<Screen> OnError;
        public event Action<Screen> OnGreenKeyPressed;
        public event Action<Screen> OnYellowKeyPressed;

        protected Screen(Terminal terminal, StringResource strings)
        {
            _Terminal = terminal;
            _Strings = strings;
        }

        protected abstract BaseMessage GetRequest();

        protected abstract void Hook();

        public virtual void Show()
        {
            // Removing the old handlers first means a second Show does not leave two handlers
            // answering the same response.
            Unhook();
            Hook();
            // The request is queued only after Hook, so a fast reply from the terminal has a
            // handler waiting for it.
            _Terminal.Queue(GetRequest());
        }

        protected void Unhook()
        {
            lock (_disposeLock)
            {
                foreach (var disposable in _disposables)
                    disposable.Dispose();
                _disposables.Clear();
            }
        }

        public virtual void Dispose()
        {
            Unhook();
        }

        protected void RaiseComplete() => OnComplete?.Invoke(this);

        protected void RaiseCancel(CancelEnum reason) => OnCancel?.Invoke(this, reason);

        /// <summary>
        /// Listeners get OnTimeout first and then OnCancel with CancelEnum.Timeout, so a listener
        /// only on OnCancel still learns the screen ended.
        /// </summary>
        protected void RaiseTimeout()
        {
            OnTimeout?.Invoke(this);
            RaiseCancel(CancelEnum.Timeout);
        }

        /// <summary>
        /// Same pattern as a timeout: OnError, then OnCancel with CancelEnum.Other.
        /// </summary>
        protected void RaiseError()
        {
            OnError?.Invoke(this);
            RaiseCancel(CancelEnum.Other);
        }

        protected void RaiseGreenKeyPressed() => OnGreenKeyPressed?.Invoke(this);

        protected void RaiseYellowKeyPressed() => OnYellowKeyPressed?.Invoke(this);
    }
}
