using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace  TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Unlike generic IO (which uses packets), serial IO is passed as bytes/streams. This class assembles inbound 
    /// bytes into a buffer and converts it into messages to be handled. Verification and messages are derived from 
    /// the abstract methods
    /// </summary>
    /// <typeparam name="TMessage">The Class/Struc of the Message being Tx or Rx</typeparam>
    public abstract class SerialDevice<TMessage>: IODevice
    {

        #region Members

        private readonly object _BufferLock = new();
        private DateTime _LastBufferWrite_Utc = DateTime.MinValue;

        /// <summary>
        /// In case no data has been received for a substantial period, the buffer might contain stale data
        /// which may be irrelevant, or may confuse later bytes. In this instance, we reset the buffer after
        /// BufferResetSeconds has elapsed since last writing to the buffer.
        /// </summary>
        protected double BufferResetSeconds { get; set; } = 2;

        private const string EventName = "SerialDevice";

        private const int _MessageQueueCapacity = 100;

        private const int _DefaultBufferLength = (2 << 15);  // 64k

        /// <summary>
        /// Buffer for incoming bytes from Serial Port, SerialIO, etc
        /// </summary>
        private readonly byte[] _Buffer;

        /// <summary>
        /// Buffer write index
        /// </summary>
        private int _BufferWriteIndex;

        /// <summary>
        /// Buffer verification index
        /// </summary>
        private int _BufferReadIndex;

        protected ITxRx _TxRx;
        public override ITxRx TxRx
        {
            get { return _TxRx; }
        }

        protected readonly ConcurrentQueue<TMessage> _InboundMessages = new ConcurrentQueue<TMessage>();
        protected readonly SemaphoreSlim _InboundMessageLock = new SemaphoreSlim(1, 1);

        #endregion

        #region Constrution

        public SerialDevice(bool useZ064 = false, uint bufferLength = _DefaultBufferLength) : base(useZ064)
        {
#if WINDOWS
            _Buffer = GC.AllocateArray<byte>((int)bufferLength, pinned: true);
#else 
            _Buffer = new byte[bufferLength];
#endif
        }

        #endregion

        #region ConnectableDevice

        public override TransportLayerProtocolType TransportLayerProtocol
        {
            get { return TransportLayerProtocolType.Serial; }
        }

        /// <summary>
        /// Called whenever the device fails or is retasked.
        /// </summary>
        public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
        {
            if (txRx != null)
            {
                txRx.ConnectionHandler = TxRx_ConnectionHandler;
                txRx.RxHandler = TxRx_RxHandler;
                _TxRx = txRx;
                ResetBuffer();
                OnSerialIOBound();
            }
            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// No specific action on disconnect, other than changing connectivity status
        /// </summary>
        public override ValueTask DisconnectActionAsync(bool isManualAction)
        {
            IsVerified = false;
            CheckConnectionStatusAsync();
            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// Called by the serial IO instance and adapts the connection state to the device
        /// </summary>
        private void TxRx_ConnectionHandler(ITxRx serialIO, bool isConnected)
        {
            CheckConnectionStatusAsync();
        }

        #endregion

        #region TxRx and buffer handlers

        private void ResetBuffer()
        {
            _BufferWriteIndex = 0;
            _BufferReadIndex = 0;
        }

        /// <summary>
        /// Called when the serialIO connection receives data. Writes/copies the data to the buffer and then 
        /// checks to see if all or some part of a complete messages was received.
        /// </summary>
        protected virtual async void TxRx_RxHandler(ITxRx serialIO, byte[] data, byte channel = 0)
        {
            int discardedCount = 0;
            try
            {
                lock (_BufferLock)
                {
                    if (data == null)
                    {
                        Logger.LogWarning(LogType.Device.ToString(), "SerialDevice.TxRx_RxHandler: Null data, ignore");
                    }
                    else if (data.Length == 0)
                    {
                        Logger.LogWarning(LogType.Device.ToString(), "SerialDevice.TxRx_RxHandler: zero-length data, ignore");
                    }
                    else if (data.Length > _Buffer.Length)
                    {
                        Logger.LogWarning(LogType.Device.ToString(),
                            $"SerialDevice.TxRx_RxHandler: Data length {data.Length} exceeds buffer length {_Buffer.Length}! Discarding packet",
                            new Dictionary<string, object>() { { "Data", BitConverter.ToString(data) } });
                    }
                    else
                    {
                        var now = DateTime.UtcNow;
                        LastHeartbeatReceived_UTC = now;

                        // reset the buffer to clear stale data
                        if ((now - _LastBufferWrite_Utc).TotalSeconds > BufferResetSeconds)
                        {
                            ResetBuffer();
                        }

                        // reset the buffer for overflow. Should not happen unless the instance has stopped trying to verify
                        if (_BufferWriteIndex + data.Length > _Buffer.Length)
                        {
                            ResetBuffer();
                        }

                        // fill the buffer with the new data
                        Buffer.BlockCopy(data, 0, _Buffer, _BufferWriteIndex, data.Length);
                        _BufferWriteIndex += data.Length;

                        // verify as many messages as possible
                        while (TryVerifyInboundMessage(_Buffer, ref _BufferReadIndex, _BufferWriteIndex, out TMessage message))
                        {
                            while (_InboundMessages.Count > _MessageQueueCapacity && _InboundMessages.TryDequeue(out _))
                            {
                                discardedCount += 1;
                            }

                            _InboundMessages.Enqueue(message);
                        }

                        _LastBufferWrite_Utc = now;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "TxRx_RxHandler: Buffer Exception", ex);
            }

            if (discardedCount > 0)
            {
                Logger.LogWarning(EventName, 
                    $"SerialDevice.TxRx_RxHandler: Inbound Message Queue Exceeded {_MessageQueueCapacity}. Discarded {discardedCount} messages");
            }

            await ProcessInboundMessagesAsync();
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// If there is any additional setup required once the IO is bound
        /// </summary>
        protected abstract void OnSerialIOBound();

        /// <summary>
        /// Verifies the given buffer for specific messages and sets the given startIndex to point
        /// after the consumed message.
        /// </summary>
        /// <param name="buffer">The full byte buffer</param>
        /// <param name="startIndex">The start index of the range to verify. Incremented to account for the verified message</param>
        /// <param name="stopIndex">The stop index of the range to verify</param>
        /// <param name="message">The outbound message, if one is found</param>
        /// <returns>True if a message is found, otherwise false.</returns>
        protected abstract bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, [NotNullWhen(true)] out TMessage? message);

        /// <summary>
        /// Executes the command arguments provided
        /// </summary>
        protected abstract ValueTask ExecuteMessageAsync(TMessage message);

        #endregion

        #region Device Message Processing

        protected virtual async Task ProcessInboundMessagesAsync()
        {
            if (await _InboundMessageLock.WaitAsync(0))
            {
                try
                {
                    while (_InboundMessages.TryDequeue(out var message))
                    {
                        await ExecuteMessageAsync(message);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "TxRx_RxHandler: Inbound Message Execution Exception", ex);
                }
                finally
                {
                    _InboundMessageLock.Release();
                }
            }
        }

        #endregion
    }
}
