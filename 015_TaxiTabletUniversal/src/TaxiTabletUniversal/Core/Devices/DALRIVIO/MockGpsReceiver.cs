/*
 * Connects to a peer over an ITxRx transport and exchanges camel-case JSON messages with it, each
 * framed by a single zero byte. After a connection a 3-second timer queues a handshake request
 * until the peer returns a key, and a heartbeat carrying that key after that. A background worker
 * sends queued requests one at a time and waits up to 3 seconds for the reply with the matching
 * id. The receive handler splits incoming bytes into frames and passes handshake and heartbeat
 * replies back to the worker. GPS update requests from the peer move the app's fake admin position
 * whenever the coordinates change.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO
{
    public class MockGpsReceiver : IODevice
    {
        private const string EventName = "MockGpsReceiver";

        /// <summary>
        /// Polling interval of the queue worker while disconnected or while the queue is empty.
        /// </summary>
        private const int NoMessageDelayInMillisecond = 500;
        private const int MinReconnectRateInMillisecond = 10000;
        private const int HeartbeatRateInMillisecond = 3000;
        private const int ResponseTimeoutInMillisecond = 3000;
        /// <summary>
        /// Five minutes of unanswered requests in a row before a warning is logged.
        /// </summary>
        private const int ConsecutiveResponseTimeoutInMillisecond = 300000;

        private readonly PCLTimer _heartbeatTimer;
        /// <summary>
        /// Default-initialised, so this holds one zero byte; the transmit side sends it after each
        /// JSON body and the receive side splits frames on it.
        /// </summary>
        private readonly byte[] Terminator = new byte[1];
        /// <summary>
        /// Holds the bytes of the frame being received; bytes after the last terminator in a chunk
        /// stay here for the next chunk.
        /// </summary>
        private readonly MemoryStream _receiveBuffer = new MemoryStream();
        private readonly ConcurrentQueue<object> _messageQueue = new ConcurrentQueue<object>();
        /// <summary>
        /// Held by the queue worker for its whole lifetime, so a count of 0 means a worker is
        /// running.
        /// </summary>
        private readonly SemaphoreSlim _messageQueueLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Its count is what IsTxBusy reports, and it keeps one frame's body and terminator from
        /// interleaving with another send.
        /// </summary>
        private readonly SemaphoreSlim _txHandlerLock = new SemaphoreSlim(1, 1);
        private readonly SemaphoreSlim _rxHandlerLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Last coordinates applied, compared against each GPS update so only changed positions are
        /// forwarded.
        /// </summary>
        private readonly GpsItem _lastGps = new GpsItem();

        private ITxRx _txRx = null;
        private long _messageId = 0L;
        private CancellationTokenSource _messageQueueCts = null;
        /// <summary>
        /// Replaced for every send; completed by ProccesResponseMessage when a reply's id equals
        /// _requestMessageId.
        /// </summary>
        private TaskCompletionSource<long> _requestMessageTcs = null;
        private long _requestMessageId = -1L;

        /// <summary>
        /// Empty until a handshake reply supplies a key, and reset to empty on each new connection,
        /// which makes the timer send handshakes again.
        /// </summary>
        private Guid _hostUniqueKey = Guid.Empty;
        /// <summary>
        /// Start of the current run of timeouts; DateTime.MinValue means no run is in progress.
        /// </summary>
        private DateTime _beginTimeoutTimestamp = DateTime.MinValue;

        public MockGpsReceiver() : base(false)
        {
            ConnectionStatusChanged += MockGpsReceiver_ConnectionStatusChanged;
            // The timer is only created here; MockGpsReceiver_ConnectionStatusChanged starts and
            // stops it.
            _heartbeatTimer = new PCLTimer(HeartbeatTimerHandler, HeartbeatRateInMillisecond);
        }

        protected override void Dispose(bool disposing)
        {
            // The queue worker stops at its next loop check after cancellation; a wait it is
            // already in still runs to the end.
            base.Dispose(disposing);
            StopMessageQueue();
            _heartbeatTimer?.Stop();
            _heartbeatTimer?.Dispose();
            ConnectionStatusChanged -= MockGpsReceiver_ConnectionStatusChanged;
            _receiveBuffer?.Dispose();
        }

        public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.PortProtocol;

        public override string DeviceName => "Mock GPS Receiver";

        public override int MinimumReconnectInterval_ms => MinReconnectRateInMillisecond;

        public override ITxRx TxRx => _txRx;

        public override DeviceRole DeviceRoles => DeviceRole.None;

        public bool IsTxBusy => _txHandlerLock.CurrentCount == 0;

        public bool HasHandshaked => _hostUniqueKey != Guid.Empty;

        public bool HasSoftMeter => AppState.ConfigModules?.VehicleSettings?.MeterSettings != null && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled;

        /// <summary>
        /// A null txRx leaves the handlers, the stored transport and IsVerified unchanged.
        /// </summary>
        public override async ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
        {
            if (txRx != null)
            {
                txRx.ConnectionHandler = SerialIO_ConnectionHandler;
                txRx.RxHandler = SerialIO_RxHandler;
                _txRx = txRx;
                IsVerified = true;
            }
            await ValueTask.CompletedTask;
        }

        public override async ValueTask DisconnectActionAsync(bool isManualAction)
        {
            // Only the verified flag is cleared; _txRx and its handlers remain assigned.
            IsVerified = false;
            await ValueTask.CompletedTask;
        }

        protected void SerialIO_ConnectionHandler(ITxRx serialIO, bool isConnected)
        {
            CheckConnectionStatusAsync();
        }

        protected void SerialIO_RxHandler(ITxRx serialIO, byte[] data, byte channel)
        {
            // Chunks are handled one at a time because they share _receiveBuffer.
            _rxHandlerLock.Wait();
            try
            {
                var now = DateTime.UtcNow;
                // Any received chunk, of any content, counts as a heartbeat from the peer.
                LastHeartbeatReceived_UTC = now;

                foreach (var b in data)
                {
                    if (b != Terminator[0])
                    {
                        _receiveBuffer.WriteByte(b);
                        continue;
                    }

                    var buffer = _receiveBuffer.ToArray();
                    var receiveString = Encoding.UTF8.GetString(buffer);
                    // The buffer is emptied before parsing, so a frame that fails to parse is
                    // dropped and never prefixed to the next one; an exception also drops the rest
                    // of this chunk.
                    ClearReceiveBuffer();

                    // First parse reads only the common fields so Type can choose the typed parse
                    // below; types other than the three checked are ignored.
                    var qMessage = JsonConvert.DeserializeObject<BaseMessage>(receiveString, _jsonSettings);
                    if (qMessage == null)
                        return;

                    // Handshake and heartbeat frames are replies to this side's requests, while
                    // GpsUpdate frames are requests sent by the peer.
                    if (qMessage.Type == MessageType.Handshake)
                    {
                        var responseMessage = JsonConvert.DeserializeObject<ResponseMessage<Dictionary<string, Guid>>>(receiveString, _jsonSettings);
                        ProccesResponseMessage(responseMessage);
                        continue;
                    }

                    if (qMessage.Type == MessageType.Heartbeat)
                    {
                        var responseMessage = JsonConvert.DeserializeObject<ResponseMessage<string>>(receiveString, _jsonSettings);
                        ProccesResponseMessage(responseMessage);
                        continue;
                    }

                    if (qMessage.Type == MessageType.GpsUpdate)
                    {
                        var requestMessage = JsonConvert.DeserializeObject<RequestMessage<GpsItem>>(receiveString, _jsonSettings);
                        ProccesRequestMessage(requestMessage);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Error on Bluetooth serial I/O RX handler", ex);
            }
            finally
            {
                _rxHandlerLock.Release();
            }
        }

        private void MockGpsReceiver_ConnectionStatusChanged(object sender, DeviceConnectionStateChangeInfo deviceConnectionStateChangeInfo)
        {
            if (IsConnected)
            {
                // Resets the session only if the timer is not running, which after a disconnect
                // stopped it means a fresh connection: message ids restart at 1 and a new
                // handshake is needed.
                if (_heartbeatTimer.IsStarted == false)
                {
                    _messageId = 0L;
                    _hostUniqueKey = Guid.Empty;
                    _messageQueue.Clear();
                    _beginTimeoutTimestamp = DateTime.MinValue;
                    _heartbeatTimer.Start(false, false);
                }
            }
            else
            {
                _heartbeatTimer.Stop();
            }
        }

        private void HeartbeatTimerHandler()
        {
            // A tick is skipped while a send holds the transmit lock, so ticks do not pile up
            // requests behind a slow write.
            if (IsConnected == false || IsTxBusy == true)
                return;

            if (HasHandshaked == false)
            {
                // handshake message
                EnqueueMessage(this.CreateRequestMessage<HandshakeItem>());
            }
            else
            {
                EnqueueMessage(this.CreateRequestMessage<HeartbeatItem>());
            }
        }

        private long GetMessageId()
        {
            // Pre-increment, so the first id after a reset is 1.
            _messageId += 1L;
            return _messageId;
        }

        private long GetMessageTimestamp()
        {
            // Whole seconds since the Unix epoch, truncated; 90.7 seconds after the epoch gives
            // 90.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        private void ClearReceiveBuffer()
        {
            try
            {
                // GetBuffer returns the stream's underlying array, unused capacity included, so
                // the whole array is zeroed before the length is reset to 0.
                var buffer = _receiveBuffer.GetBuffer();
                Array.Clear(buffer, 0, buffer.Length);
                _receiveBuffer.Position = 0;
                _receiveBuffer.SetLength(0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Property names and enum values are written in camel case, enums may also be read from
        /// integers, and null members are left out, so a handshake's null Key and a heartbeat's
        /// null Data are not sent.
        /// </summary>
        private readonly static JsonSerializerSettings _jsonSettings = new JsonSerializerSettings()
        {
            ContractResolver = new DefaultContractResolver
            {
                NamingStrategy = new CamelCaseNamingStrategy()
            },
            Converters = new List<JsonConverter>()
            {
                new StringEnumConverter(new CamelCaseNamingStrategy(), true),
            },
            Formatting = Formatting.None,
            NullValueHandling = NullValueHandling.Ignore,
        };

        /// <summary>
        /// Only HandshakeItem and HeartbeatItem are handled; any other T returns null, which
        /// EnqueueMessage discards.
        /// </summary>
        private RequestMessage<T> CreateRequestMessage<T>() where T : class
        {
            try
            {
                if (typeof(T) == typeof(HandshakeItem))
                {
                    // The handshake carries no key because none has been issued yet; the app
                    // version and device id identify this side.
                    return new RequestMessage<T>() { Key = null, Id = GetMessageId(), Timestamp = GetMessageTimestamp(), Type = MessageType.Handshake, Data = new HandshakeItem() { AppVersion = AppState.NativeSystem.AppVersion, Imei = AppState.NativeSystem.DeviceID } as T };
                }
                else if (typeof(T) == typeof(HeartbeatItem))
                {
                    return new RequestMessage<T>() { Key = _hostUniqueKey, Id = GetMessageId(), Timestamp = GetMessageTimestamp(), Type = MessageType.Heartbeat, Data = default };
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Error on create request message", ex);
            }
            return null;
        }

        /// <summary>
        /// Builds a GpsUpdate reply that echoes the request's id and carries the session key with
        /// no data; any other T returns null.
        /// </summary>
        private ResponseMessage<T> CreateResponseMessage<T>(long messageId) where T : class
        {
            try
            {
                if (typeof(T) == typeof(GpsItem))
                {
                    return new ResponseMessage<T>() { Key = _hostUniqueKey, Id = messageId, Timestamp = GetMessageTimestamp(), Type = MessageType.GpsUpdate, Data = default };
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Error on create response message", ex);
            }
            return null;
        }

        private void SendRequestMessage(object request)
        {
            // With no transport the request is dropped silently; the worker then waits out the
            // full response timeout for it.
            if (request == null || _txRx == null)
            {
                return;
            }
            _txHandlerLock.Wait();
            try
            {
                var messageString = JsonConvert.SerializeObject(request, _jsonSettings);
                _txRx.TxBytes(Encoding.UTF8.GetBytes(messageString), 0, WriteType.Synchron);
                _txRx.TxBytes(Terminator, 0, WriteType.Synchron);
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Error on send request message", ex);
            }
            finally
            {
                _txHandlerLock.Release();
            }
        }

        private void ProccesRequestMessage<T>(RequestMessage<T> request) where T : class
        {
            try
            {
                if (request == null)
                {
                    return;
                }
                if (request.Type == MessageType.GpsUpdate)
                {
                    var data = request.Data;
                    if (data is GpsItem gps)
                    {
                        // IsGpsValid is true only when latitude or longitude differs from the
                        // previous applied update, so a repeated position marks GPS invalid and is
                        // not forwarded.
                        AppState.Location.IsGpsValid = (_lastGps.Latitude != gps.Latitude || _lastGps.Longitude != gps.Longitude);
                        if (AppState.Location.IsGpsValid == false)
                            return;

                        _lastGps.Latitude = gps.Latitude;
                        _lastGps.Longitude = gps.Longitude;
                        // Rendering the map and text requires us to be on the main thread.
                        AppState.ExecuteOnMainThreadAsync(() => {
                                // The call is not awaited, so the handler returns before the
                                // position is applied; the lambda captures this update's
                                // coordinates.
                                AppState.Location.SetAdminFakeGPS(new LatLon(gps.Latitude, gps.Longitude));
                            }).ConfigureAwait(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Error on process request message", ex);
            }
        }

        private void ProccesResponseMessage<T>(ResponseMessage<T> response) where T : class
        {
            long messageId = -1;
            try
            {
                if (response == null)
                {
                    return;
                }
                messageId = response.Id;
                // A reject is logged and returns early, but the finally block still completes the
                // pending wait.
                if (response.Code == (sbyte)ResponseResult.Reject)
                {
                    Logger.LogWarning(EventName, $"Request {response.Type} #{response.Id} - {(ResponseResult)response.Code}");
                    return;
                }
                if (response.Type == MessageType.Handshake)
                {
                    // The handshake reply's data must hold a "key" entry; that Guid becomes the
                    // session key sent with every later heartbeat.
                    if (response.Data is Dictionary<string, Guid> data && data.TryGetValue("key", out Guid key) == true)
                    {
                        _hostUniqueKey = key;
                        return;
                    }
                    else
                    {
                        Logger.LogWarning(EventName, $"Request {response.Type} #{response.Id} - handshake key not found");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Error on process response message", ex);
            }
            finally
            {
                // Completes the send wait in MessageQueueWorkerAsync for a handshake or heartbeat
                // reply whose id matches the pending request, including rejects and missing keys,
                // so those count as answered and never as timeouts. The id is -1 only when the response was null.
                if (messageId == _requestMessageId)
                    _requestMessageTcs?.TrySetResult(messageId);
            }
        }

        private void StartMessageQueue()
        {
            // Fire-and-forget; MessageQueueWorkerAsync takes the queue lock itself.
            _ = Task.Run(async () => { await MessageQueueWorkerAsync(); }).ConfigureAwait(false);
        }

        private void StopMessageQueue()
        {
            // Cancels only while a worker holds the queue lock and cancellation has not been
            // requested yet.
            if (_messageQueueLock.CurrentCount == 0 && _messageQueueCts != null && _messageQueueCts.IsCancellationRequested == false)
            {
                _messageQueueCts?.Cancel();
            }
        }

        private void EnqueueMessage(BaseMessage message)
        {
            if (message == null || VerifyMessage(message) == false)
                return;

            _messageQueue.Enqueue(message);
            // A worker already running picks the message up on its next loop, so one is started
            // only when the lock is free.
            if (_messageQueueLock.CurrentCount == 1)
                StartMessageQueue();
        }

        private void DequeueMessage()
        {
            // Removes the head message, which the worker peeked and sent.
            _messageQueue.TryDequeue(out _);
        }

        private bool VerifyMessage(BaseMessage message)
        {
            if (message == null)
            {
                return false;
            }
            return true;
        }

        private async Task MessageQueueWorkerAsync()
        {
            await _messageQueueLock.WaitAsync();
            _messageQueueCts = new CancellationTokenSource();
            // The loop keeps running while the queue is empty, so once started the worker holds
            // the lock until cancelled.
            while (_messageQueueCts.Token.IsCancellationRequested == false)
            {
                try
                {
                    // Peeking leaves the message at the head until it is answered or timed out, so
                    // it is only removed after its wait ends.
                    if (IsConnected == false || _messageQueue.TryPeek(out object qObject) == false || qObject == null)
                    {
                        await Task.Delay(NoMessageDelayInMillisecond);
                        continue;
                    }

                    var request = (BaseMessage)qObject;
                    _requestMessageId = request.Id;
                    _requestMessageTcs = new TaskCompletionSource<long>();
                    SendRequestMessage(request);

                    // Each message is sent once; whether answered or timed out it is then removed,
                    // with no retry.
                    if (await Task.WhenAny(_requestMessageTcs.Task, Task.Delay(ResponseTimeoutInMillisecond)) != _requestMessageTcs.Task)
                    {
                        if (_beginTimeoutTimestamp == DateTime.MinValue)
                        {
                            _beginTimeoutTimestamp = DateTime.Now;
                        }
                        // Every timeout in a run is measured from the run's first timeout; with a
                        // heartbeat queued every 3 seconds and none answered, the warning comes
                        // about 5 minutes in, and the reset starts a new 5-minute run.
                        if (DateTime.Now.Subtract(_beginTimeoutTimestamp).TotalMilliseconds >= ConsecutiveResponseTimeoutInMillisecond)
                        {
                            _beginTimeoutTimestamp = DateTime.MinValue;
                            Logger.LogWarning(EventName, $"Request {request.Type} #{request.Id} - consecutive timeout for 5mins");
                        }

                        DequeueMessage();
                        continue;
                    }

                    // An answered request ends any run of timeouts.
                    _beginTimeoutTimestamp = DateTime.MinValue;
                    DequeueMessage();
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "Error on message queue worker", ex);
                }
            }
            // The lock is released only after the token source is cleared, so a new worker starts
            // with a fresh one.
            _messageQueueCts?.Dispose();
            _messageQueueCts = null;
            _messageQueueLock.Release();
        }
    }
}
