/*
 * Drives a serial link to a payment terminal: messages are queued and sent one at a time by a
 * background loop, and each stays at the head of the queue until the terminal acknowledges it or
 * it has been sent three times. Incoming bytes go to a FrameParser, whose events acknowledge
 * frames, mark the link connected, remove acknowledged messages and turn known frames into
 * response objects looked up in the static ResponseRegistry. Responses fan out through OnResponse
 * to handlers added with AddHandler, which RequestAsync uses to await one response type. Three
 * manual-reset events shared by these paths signal queue state and acknowledgements, and the idle
 * loop queues a status request after each quiet poll interval.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Sybeno.RBA.SDK.Message;
using System.Diagnostics.CodeAnalysis;

namespace Sybeno.RBA.SDK
{
    /// <summary>
    /// This class is used for basic communications to the terminal
    /// </summary>
    public class Terminal : IDisposable
    {
        /// <summary>
        /// Maps message identifiers to request and response types; both are filled once by the
        /// static constructor, and Register's TryAdd keeps the first type if two share an
        /// identifier.
        /// </summary>
        public static MessageRegistry<IRBARequest> RequestRegistry = new MessageRegistry<IRBARequest>();
        public static MessageRegistry<IRBAResponse> ResponseRegistry = new MessageRegistry<IRBAResponse>();

        /// <summary>
        /// Parser_OnMessage can only build responses whose types are registered here; a frame whose
        /// identifier starts with no registered key is acknowledged and then dropped.
        /// </summary>
        static Terminal()
        {
            RequestRegistry.Register<Message.x00_Offline.Request>();
            RequestRegistry.Register<Message.x01_Online.Request>();
            RequestRegistry.Register<Message.x04_SetPaymentType.Request>();
            RequestRegistry.Register<Message.x07_UnitData.Request>();
            RequestRegistry.Register<Message.x08_HealthStat.Request>();
            RequestRegistry.Register<Message.x09_SetAllowedPayments.Request>();
            RequestRegistry.Register<Message.x10_HardReset.Request>();
            RequestRegistry.Register<Message.x11_Status.Request>();
            RequestRegistry.Register<Message.x13_Amount.Request>();
            RequestRegistry.Register<Message.x14_SetTransactionType.Request>();
            RequestRegistry.Register<Message.x21_NumericInput.Request>();
            RequestRegistry.Register<Message.x23_CardRead.Request>();
            RequestRegistry.Register<Message.x24_FormEntry.Request>();
            RequestRegistry.Register<Message.x26_RunScript.Request>();
            RequestRegistry.Register<Message.x28_SetVariable.Request>();
            RequestRegistry.Register<Message.x29_GetVariable.Request>();
            RequestRegistry.Register<Message.x30_Advertising.Request>();
            RequestRegistry.Register<Message.x31_PINEntry.Request>();
            RequestRegistry.Register<Message.x33_EMV.x01_StatusRequest>();
            RequestRegistry.Register<Message.x33_EMV.x00_TransactionInitiationRequest>();
            RequestRegistry.Register<Message.x33_EMV.x04_TerminalAuthorizationResponse>();
            RequestRegistry.Register<Message.x34_SaveRestoreClearState.Request>();
            RequestRegistry.Register<Message.x58_TerminalDiscovery.Request>();
            RequestRegistry.Register<Message.Configuration.x60_Write.Request>();
            RequestRegistry.Register<Message.Configuration.x61_Read.Request>();
            RequestRegistry.Register<Message.x62_FileWrite.Request>();
            RequestRegistry.Register<Message.x63_FindFile.Request>();
            RequestRegistry.Register<Message.x64_DeleteFile.Request>();
            RequestRegistry.Register<Message.x70_UpdateFormElement.Request>();
            RequestRegistry.Register<Message.x80_MACCalculation.Request>();
            RequestRegistry.Register<Message.x81_MACVerification.Request>();

            // Lookup picks the longest registered key that prefixes the incoming identifier, so a
            // longer key registered here wins over a shorter key it starts with.
            ResponseRegistry.Register<Message.x00_Offline.Response>();
            ResponseRegistry.Register<Message.x01_Online.Response>();
            ResponseRegistry.Register<Message.x04_SetPaymentType.Response>();
            ResponseRegistry.Register<Message.x07_UnitData.Response>();
            ResponseRegistry.Register<Message.x08_HealthStat.Response>();
            ResponseRegistry.Register<Message.x09_CardStatus.Response>();
            ResponseRegistry.Register<Message.x10_HardReset.Response>();
            ResponseRegistry.Register<Message.x11_Status.Response>();
            ResponseRegistry.Register<Message.x13_Amount.Response>();
            ResponseRegistry.Register<Message.x21_NumericInput.Response>();
            ResponseRegistry.Register<Message.x23_CardRead.Response>();
            ResponseRegistry.Register<Message.x24_FormEntry.Response>();
            ResponseRegistry.Register<Message.x26_RunScript.Response>();
            ResponseRegistry.Register<Message.x28_SetVariable.Response>();
            ResponseRegistry.Register<Message.x29_GetVariable.Response>();
            ResponseRegistry.Register<Message.x31_PINEntry.Response>();
            ResponseRegistry.Register<Message.x33_EMV.x00_TransactionInitiationResponse>();
            ResponseRegistry.Register<Message.x33_EMV.x01_StatusResponse>();
            ResponseRegistry.Register<Message.x33_EMV.x02_Track2EquivalentDataResponse>();
            ResponseRegistry.Register<Message.x33_EMV.x03_POSAuthorizationRequest>();
            ResponseRegistry.Register<Message.x33_EMV.x05_AuthorizationConfirmation>();
            ResponseRegistry.Register<Message.x58_TerminalDiscovery.Response>();
            ResponseRegistry.Register<Message.Configuration.x60_Write.Response>();
            ResponseRegistry.Register<Message.Configuration.x61_Read.Response>();
            ResponseRegistry.Register<Message.x62_FileWrite.Response>();
            ResponseRegistry.Register<Message.x63_FindFile.Response>();
            ResponseRegistry.Register<Message.x64_DeleteFile.Response>();
            ResponseRegistry.Register<Message.x80_MACCalculation.Response>();
            ResponseRegistry.Register<Message.x81_MACVerification.Response>();
        }

        /// <summary>
        /// Polling interval for the idle check for queued messages.
        /// </summary>
        public int PollTimeMilliseconds { get; set; } = 10000;

        /// <summary>
        /// Whether the terminal is currently connected and responding.
        /// </summary>
        public bool Connected { get; private set; } = false;
        /// <summary>
        /// Set only by TryUpdateTmacAndCheckDigit, and null until a parameter set carrying a TMAC
        /// arrives; the same holds for InteracCheckDigit.
        /// </summary>
        public string InteracTMAC { get; private set; }
        public string InteracCheckDigit { get; private set; }
        /// <summary>
        /// Assigned in the constructor and set to null by Dispose, which stops every later send and
        /// ACK/NAK write.
        /// </summary>
        public TaxiTabletUniversal.Shared.ITxRx SerialIO { get; private set; }

        /// <summary>
        /// Raised with exceptions thrown while decoding a received response; LogException swallows
        /// anything a subscriber throws.
        /// </summary>
        public event Action<Exception> OnException;

        /// <summary>
        /// Receives formatted log lines from the transmit loop and parser callbacks.
        /// </summary>
        public event Action<string> OnLog;

        /// <summary>
        /// Raised on a fresh thread-pool task for every decoded response; AddHandler subscribes
        /// type-filtering wrappers here.
        /// </summary>
        public event Action<BaseMessage> OnResponse;

        /// <summary>
        /// Raised with the rawData of each parsed message, or with a single 6 or 21 byte for an
        /// incoming ACK or NAK.
        /// </summary>
        public event Action<byte[]> OnRawResponse;

        /// <summary>
        /// Raised only by RaiseConnected, with the new value of Connected.
        /// </summary>
        public event Action<bool> OnConnectChange;

        /// <summary>
        /// Carries the queue count, which includes the message still awaiting its ACK.
        /// </summary>
        public event Action<int> OnQueueChange;

        private bool _disposed = false;

        /// <summary>
        /// Reset before each send and set by Parser_OnResponse, so the transmit loop waits at most
        /// 4000 ms for an ACK or NAK.
        /// </summary>
        private readonly ManualResetEvent _responseEvent = new ManualResetEvent(false);
        /// <summary>
        /// Kept opposite to _outgoingNotEmpty under the queue lock: set while the queue is empty,
        /// which is when RequestAsync may enqueue.
        /// </summary>
        private readonly ManualResetEvent _outgoingEmpty = new ManualResetEvent(true);
        /// <summary>
        /// Wakes the idle transmit loop as soon as a message is queued instead of waiting out the
        /// poll interval.
        /// </summary>
        private readonly ManualResetEvent _outgoingNotEmpty = new ManualResetEvent(false);
        /// <summary>
        /// The head is the message in flight; it stays queued until an ACK removes it or its
        /// Retries reach zero.
        /// </summary>
        public readonly Queue<BaseMessage> _outgoing = new Queue<BaseMessage>();
        /// <summary>
        /// Links each caller's delegate to the wrapper subscribed to OnResponse, so that delegate
        /// can later unsubscribe it; one entry per delegate.
        /// </summary>
        private readonly Dictionary<object, Action<BaseMessage>> _handlerLinks = new Dictionary<object, Action<BaseMessage>>();

        /// <summary>
        /// Buffers received bytes and raises OnMessage, OnResponse or OnError once it has a full
        /// frame, an ACK/NAK or a bad frame.
        /// </summary>
        private FrameParser _parser;

        /// <summary>
        /// Initializes the terminal with the serial link attached to the terminal.
        /// </summary>
        /// <param name="serialIO">The serial link to the terminal.</param>
        public Terminal(TaxiTabletUniversal.Shared.ITxRx serialIO)
        {
            serialIO.RxHandler = SerialIO_RxHandler;
            this.SerialIO = serialIO;
            _parser = new FrameParser();
            _parser.OnError += Parser_OnError;
            _parser.OnMessage += Parser_OnMessage;
            _parser.OnResponse += Parser_OnResponse;
            // The transmit loop runs on a thread-pool task for the life of the object.
            ThreadHelper.NewThread(TransmitThreadLoop);
            // Queues a status request at once so the first ACK or reply sets Connected without
            // waiting for the poll interval.
            Queue(new Message.x11_Status.Request());
        }

        /// <summary>
        /// The two values are handled separately: a supplied value is stored and returned,
        /// otherwise the stored one is returned, null if none was ever stored. A null macParameters
        /// simply returns both stored values.
        /// </summary>
        public void TryUpdateTmacAndCheckDigit(
        TaxiTabletUniversal.Core.Sybeno.InteracMACParameters macParameters,
        out string currentTmac,
        out string currentCheckDigit)
        {
            if (macParameters != null && macParameters.HasTMAC)
            {
                InteracTMAC = macParameters.TMAC;
                currentTmac = macParameters.TMAC;
            }
            else
            {
                currentTmac = InteracTMAC;
            }

            if (macParameters != null && macParameters.HasCheckDigit)
            {
                InteracCheckDigit = macParameters.CheckDigit;
                currentCheckDigit = macParameters.CheckDigit;
            }
            else
            {
                currentCheckDigit = InteracCheckDigit;
            }
        }

        /// <summary>
        /// Disposable token returned by AddHandler; disposing it unsubscribes the handler, and does
        /// nothing if it was already removed by onceOnly or RemoveHandler.
        /// </summary>
        private class Handler<TResponse> : IDisposable where TResponse : BaseMessage
        {
            Terminal _terminal;
            Action<TResponse> _handler;

            public Handler(Terminal terminal, Action<TResponse> handler)
            {
                _terminal = terminal;
                _handler = handler;
            }

            public void Dispose()
            {
                _terminal?.RemoveHandler<TResponse>(_handler);
            }
        }

        /// <summary>
        /// Add a handler to a message from the terminal.
        /// </summary>
        /// <typeparam name="TResponse">The type of the response message.</typeparam>
        /// <param name="handler">The lambda to be called when a matching message is received.</param>
        /// <param name="onceOnly">If the handler only be called once then removed.</param>
        /// <returns>A token to dispose of the handler (unhook).</returns>
        public IDisposable AddHandler<TResponse>(Action<TResponse> handler, bool onceOnly = false) where TResponse : BaseMessage, IRBAResponse
        {
            // The wrapper sees every response, calls the handler only for TResponse instances, and
            // with onceOnly unhooks itself after the first match.
            Action<BaseMessage> localhandler = msg =>
            {
                if (msg is TResponse response)
                {
                    handler(response);
                    if (onceOnly)
                        lock (_handlerLinks)
                        {
                            OnResponse -= _handlerLinks[handler];
                            _handlerLinks.Remove(handler);
                        }
                }
            };

            // Subscription and link are changed together under the lock so RemoveHandler never
            // sees one without the other.
            lock (_handlerLinks)
            {
                OnResponse += localhandler;
                _handlerLinks[handler] = localhandler;
            }

            return new Handler<TResponse>(this, handler);
        }

        /// <summary>
        /// Remove a message handler.
        /// </summary>
        /// <typeparam name="TResponse">The type of message.</typeparam>
        /// <param name="handler">The lambda used to add the handler.</param>
        public void RemoveHandler<TResponse>(Action<TResponse> handler) where TResponse : BaseMessage
        {
            Action<BaseMessage> localhandler = null;

            lock (_handlerLinks)
            {
                // Delegates that were never added, or were already removed, are ignored.
                if (_handlerLinks.TryGetValue(handler, out localhandler))
                {
                    OnResponse -= localhandler;
                    _handlerLinks.Remove(handler);
                }
            }
        }

        /// <summary>
        /// Writes a message to the terminal.
        /// </summary>
        /// <param name="message">The message to be queued.</param>
        public void Queue(BaseMessage message)
        {
            // Every enqueue resets Retries to 3, which also marks the message as not yet sent for
            // the ACK check in Parser_OnResponse.
            message.Retries = 3;
            try
            {
                // After Dispose, messages are dropped without error.
                if (!_disposed)
                {
                    lock (_outgoing)
                    {
                        _outgoing.Enqueue(message);
                        _outgoingNotEmpty.Set();
                        _outgoingEmpty.Reset();
                    }
                    RaiseQueueChange();
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through the app's message queue rather than thrown to the
                // caller.
                TaxiTabletUniversal.Core.AppState.Messages.EnqueueGenericMessage("Queue error", ex.Message);
            }
        }

        /// <summary>
        /// Resolves with the next TResponse received after the handler is hooked, whichever request
        /// it answers, or is cancelled after timeout_ms. Returns an already completed null result
        /// if disposed or if setup throws.
        /// </summary>
        public Task<TResponse> RequestAsync<TResponse>(BaseMessage request, int timeout_ms = 30000) where TResponse : BaseMessage, IRBAResponse
        {
            if (!_disposed)
            {
                try
                {
                    var tcs = new TaskCompletionSource<TResponse>();
                    // Hooked before the request is queued so a fast reply is not missed; it stays
                    // hooked until the timeout task disposes it, and later matches are ignored by
                    // TrySetResult.
                    var waiter = AddHandler<TResponse>(response => tcs.TrySetResult(response));

                    // Blocks the caller until the outgoing queue drains, then enqueues only if the
                    // queue is still empty under the lock, since another thread may have queued in
                    // between. Dispose sets _outgoingEmpty, and the flag check then ends the loop.
                    while (true)
                    {
                        _outgoingEmpty.WaitOne();
                        lock (_outgoing)
                            if (_outgoing.Count == 0)
                            {
                                Queue(request);
                                break;
                            }

                        if (_disposed)
                            break;
                    }

                    // Runs even after a result arrives: TrySetCanceled is then a no-op and only
                    // the handler removal matters. With the default 30000 ms, code awaiting an
                    // unanswered request gets a TaskCanceledException after 30 s.
                    Task.Run(async () =>
                    {
                        await Task.Delay(timeout_ms);
                        tcs.TrySetCanceled();
                        waiter.Dispose();
                    });

                    return tcs.Task;
                }
                catch (Exception ex)
                {

                }
            }

            return Task.FromResult<TResponse>(null);
        }

        /// <summary>
        /// Handles any internal exceptions.
        /// </summary>
        /// <param name="ex">The Exception instance which is available in the exception handler.</param>
        private void LogException(Exception ex)
        {
            try
            {
                OnException?.Invoke(ex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles logging messages.
        /// </summary>
        /// <param name="format">Format of log message.</param>
        /// <param name="args">Arguments to format.</param>
        private void Log(string format, params object[] args)
        {
            try
            {
                // Exceptions from formatting or from subscribers are swallowed so logging never
                // breaks the caller.
                OnLog?.Invoke(string.Format(format, args));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles writing messages to the terminal.
        /// </summary>
        private void TransmitThreadLoop()
        {
            while (!_disposed)
            {
                BaseMessage msg = null;
                try
                {
                    lock (_outgoing)
                    {
                        // Drops head messages whose three sends all went unacknowledged, raising
                        // the disconnect once, until a sendable head or an empty queue is found.
                        while (msg == null && _outgoing.Count > 0)
                        {
                            msg = _outgoing.Peek();
                            if (msg.Retries == 0)
                            {
                                if (Connected)
                                {
                                    RaiseConnected(false);
                                }
                                _outgoing.Dequeue();
                                msg = null;
                            }
                        }
                        // Empty queue: release RequestAsync waiters and let the idle wait below
                        // block.
                        if (_outgoing.Count == 0)
                        {
                            _outgoingNotEmpty.Reset();
                            _outgoingEmpty.Set();
                        }
                    }
                    // Idle with polling on: if nothing is queued within PollTimeMilliseconds, a
                    // status request is queued to keep probing the link, e.g. one probe per 10 s
                    // of silence at the default 10000 ms. Zero or less waits with no probing.
                    if (msg == null && this.PollTimeMilliseconds > 0)
                    {
                        if (!_outgoingNotEmpty.WaitOne(this.PollTimeMilliseconds, false))
                        {
                            Queue(new Message.x11_Status.Request());
                        }
                    }
                    else if (msg == null)
                        _outgoingNotEmpty.WaitOne();
                    else
                    {
                        // The head is sent but not removed; the loop comes back to it after an
                        // ACK/NAK or 4000 ms. Unacknowledged, it is sent again until Retries reach
                        // 0, so three sends with no reply take about 12 s before it is dropped.
                        _responseEvent.Reset();
                        SendMessage(msg);
                        _responseEvent.WaitOne(4000);
                    }
                }
                catch (Exception ex)
                {
                    Log("Transmit error", ex);
                }
            }
        }

        /// <summary>
        /// Writes a message to the terminal.
        /// </summary>
        /// <param name="msg">The message to be sent.</param>
        private void SendMessage(BaseMessage msg)
        {
            try
            {
                if (SerialIO != null)
                {
                    // FrameGenerator turns the message into frame bytes; a null FrameBytes sends
                    // nothing.
                    FrameGenerator gen = new FrameGenerator();
                    gen.Push(msg);
                    byte[] txData = gen.FrameBytes;
                    // Retries drop once per send, even when no frame bytes were produced. They
                    // drop before the write, so an ACK that comes back at once finds the head sent.
                    msg.Retries--;
                    if (txData != null)
                        SerialIO?.TxBytes(txData, 0, TaxiTabletUniversal.Shared.WriteType.BlockingBoundedTimed);
                }
            }
            catch (Exception ex)
            {
                TaxiTabletUniversal.Core.AppState.Messages.EnqueueGenericMessage("Download Serial send Error", ex.Message + " " + msg.ToString());
            }
        }

        /// <summary>
        /// Handles setting the connected flag and raising the connected state change event.
        /// </summary>
        /// <param name="connected">If the terminal is responsive.</param>
        private void RaiseConnected(bool connected)
        {
            // Called from both the transmit loop and parser callbacks; OnConnectChange runs on
            // whichever thread calls.
            Connected = connected;
            OnConnectChange?.Invoke(Connected);
        }

        /// <summary>
        /// Handles the packet received from the comms layer.
        /// </summary>
        /// <param name="serialIO">The serial port from where the data was obtained.</param>
        /// <param name="data">The data packet from the terminal.</param>
        private void SerialIO_RxHandler(TaxiTabletUniversal.Shared.ITxRx serialIO, byte[] data, byte channel = 0x00)
        {
            // All received bytes go to the parser; the channel argument is ignored.
            _parser.Add(data, data.Length);
        }

        /// <summary>
        /// Handles receiving a message and posting it to the waiting response tasks.
        /// </summary>
        /// <param name="identifier">The two byte message identifier.</param>
        /// <param name="data">The frame body.</param>
        private void Parser_OnMessage(string identifier, byte[] data, byte[] rawData)
        {
            // Any frame from the terminal counts as proof of connection.
            if (!Connected)
                RaiseConnected(true);
            OnRawResponse?.Invoke(rawData);
            try
            {
                // Every frame is acknowledged with ACK (6) before decoding, so unknown or
                // undecodable frames are acknowledged too.
                SerialIO?.TxBytes(new byte[] { 6 }, 0, TaxiTabletUniversal.Shared.WriteType.BlockingBoundedTimed);
                Type? responseType;
                // On success identifier is cut down to the text after the longest matching
                // registry key.
                if (MessageRegistry<BaseMessage>.FindByIdentifier(ResponseRegistry, ref identifier, out responseType))
                {
                    BaseMessage? response = (BaseMessage)Activator.CreateInstance(responseType)!;
                    try
                    {
                        // The payload is taken as the last N bytes of data, N being the length of
                        // the remaining identifier; e.g. a 4-character remainder with a 20-byte
                        // body copies bytes 16 to 19. A remainder longer than the body throws and
                        // goes to LogException.
                        byte[] actual = new byte[identifier.Length];
                        Array.Copy(data, data.Length - identifier.Length, actual, 0, actual.Length);
                        response.InitializeFromBytes(actual);
                        // Handlers run on a separate pool task so slow handlers do not hold up the
                        // receive path.
                        ThreadHelper.NewThread(() =>
                        {
                            OnResponse?.Invoke(response);
                        });
                    }
                    catch (Exception ex)
                    {
                        LogException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log("Parser On Message - {0}", ex);
            }
        }

        /// <summary>
        /// Handles parser errors.
        /// </summary>
        /// <param name="obj">The 'NAK' string.</param>
        private void Parser_OnError(string obj)
        {
            Log("Parser Error - {0}", obj);
            try
            {
                // Sends NAK (21) so the terminal resends the frame.
                SerialIO?.TxBytes(new byte[] { 21 }, 0, TaxiTabletUniversal.Shared.WriteType.BlockingBoundedTimed);
            }
            catch (Exception ex)
            {
                Log("Parser Error - {0}", ex);
            }
        }

        /// <summary>
        /// Handles acknowledgement or negative acknowledgement from the terminal.
        /// </summary>
        /// <param name="ACKnotNAK">If the response was successful.</param>
        private void Parser_OnResponse(bool ACKnotNAK)
        {
            // An ACK or NAK also proves the link is up.
            if (!Connected)
                RaiseConnected(true);
            if (ACKnotNAK)
            {

                OnRawResponse?.Invoke(new byte[] { 6 });
                lock (_outgoing)
                {
                    // An ACK removes the head, taken to be the message just sent. The count and
                    // retry checks keep an unexpected ACK from removing a head never sent.
                    if (_outgoing.Count > 0 && _outgoing.Peek().Retries < 3)
                    {
                        _outgoing.Dequeue();
                        RaiseQueueChange();
                    }
                    if (_outgoing.Count == 0)
                    {
                        _outgoingNotEmpty.Reset();
                        _outgoingEmpty.Set();
                    }
                }
            }
            else
            {
                OnRawResponse?.Invoke(new byte[] { 21 });
            }
            // Set for ACK and NAK alike; after a NAK the head is still queued with one fewer
            // retry, so the transmit loop resends it at once rather than after 4000 ms.
            _responseEvent.Set();
        }

        /// <summary>
        /// Drops every queued message, including one in flight, and leaves the events in the empty
        /// state; a pending RequestAsync then ends only by its timeout.
        /// </summary>
        internal void Reset()
        {
            try
            {
                lock (_outgoing)
                {
                    _outgoing.Clear();
                    _outgoingNotEmpty.Reset();
                    _outgoingEmpty.Set();
                    RaiseQueueChange();
                }
            }
            catch (Exception ex)
            {
                TaxiTabletUniversal.Core.AppState.Messages.EnqueueGenericMessage("terminal Reset", ex.Message);
            }
        }

        /// <summary>
        /// Reads the count without taking the lock itself, so the value is exact only when the
        /// caller holds the lock.
        /// </summary>
        private void RaiseQueueChange()
        {
            OnQueueChange?.Invoke(_outgoing.Count);
        }

        /// <summary>
        /// Setting the flag ends the transmit loop and RequestAsync's wait loop; the events are set
        /// before disposal so blocked waits return, and nulling SerialIO stops further writes.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _disposed = true;
                this.SerialIO = null;
                _outgoingNotEmpty.Set();
                _outgoingEmpty.Set();
                _outgoingNotEmpty.Dispose();
                _responseEvent.Set();
                _responseEvent.Dispose();
            }
            catch (Exception ex)
            {
                TaxiTabletUniversal.Core.AppState.Messages.EnqueueGenericMessage("Terminal Disposal", ex.Message);
            }
        }
    }

    /// <summary>
    /// NewThread queues the delegate on the thread pool rather than creating a thread; the returned
    /// Task is discarded, so an exception inside it is not observed here.
    /// </summary>
    public class ThreadHelper
    {
        public delegate void ThreadFunc();

        public static void NewThread(ThreadFunc threadFunc)
        {
            Task.Run(() => threadFunc());
        }

        /// <summary>
        /// Nothing in the class sets _sleepResetEvent, so this always waits the full ms.
        /// </summary>
        internal static void Sleep(int ms)
        {
            _sleepResetEvent.WaitOne(ms);
        }

        private static ManualResetEvent _sleepResetEvent = new ManualResetEvent(false);
    }
}
