/*
 * Relays pinpad shift, payment, abort, transaction status, print and display requests from the app
 * to a device link that works through events, and takes that link's replies back in through the
 * Relay…Response methods. Each awaited request stores a TaskCompletionSource in a field, raises
 * its request event and waits on that source with a cancellation token; the matching response
 * method then completes the source. Shift state (_shift and the configured and started flags) is
 * restored from storage when the broker is built and rebuilt from vehicle data on Configure. It is
 * marked started by a shift start response and cleared when a shift end is relayed. Payment, abort
 * and status requests all pass through RelayRequestAsync, which first tries to start a shift;
 * analytics and the logger record requests, replies and failures along the way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DataMeshGroup.Fusion.Model;
using Microsoft.VisualStudio.Threading;
using Newtonsoft.Json;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Extensions;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Brokers
{
    /// <summary>
    /// Each pending-response field holds one waiter at a time. Starting a second wait of the same
    /// kind replaces the source, and the earlier awaiter can then end only through its own token.
    /// </summary>
    public class DataMeshPinpadBroker
    {
        #region Pinpad request constant default message

        /// <summary>
        /// TryStartShiftAsync stores this in PosBrokerErrorMessage when the shift is not started
        /// and no other error text was recorded.
        /// </summary>
        private const string DefaultNoResponseMessage = "DataMesh Pinpad Broker do not receive any response";
        /// <summary>
        /// The wait methods throw exceptions carrying these texts in place of the caught exception,
        /// so callers see this message and not the original one.
        /// </summary>
        private const string DefaultPaymentResponseTimeoutMessage = "DataMesh Pinpad Broker wait for payment response timeout";
        private const string DefaultAbortResponseTimeoutMessage = "DataMesh Pinpad Broker wait for abort payment response timeout";
        private const string DefaultTransactionStatusResponseTimeoutMessage = "DataMesh Pinpad Broker wait for transaction status response timeout";

        /// <summary>
        /// Passed to the logger as its event name for every request, response and
        /// terminal-information log entry.
        /// </summary>
        private const string EventName = "DataMesh";

        #endregion

        #region Pinpad response callback action event

        /// <summary>
        /// Request events are the outbound path: a subscriber must forward the payload to the
        /// device. With no subscriber, nothing is sent, but the awaiting methods still wait.
        /// </summary>
        public event EventHandler<ShiftItem> OnShiftStartRequest;
        public event EventHandler<TerminalItem> OnShiftStartResponse;

        public event EventHandler<ShiftItem> OnShiftEndRequest;
        public event EventHandler<TerminalItem> OnShiftEndResponse;

        public event EventHandler<string> OnClearDisplayRequest;

        /// <summary>
        /// The dictionary payloads of the payment, abort and status events are built by the
        /// extension methods called in CreateMessage.
        /// </summary>
        public event EventHandler<Dictionary<string, object>> OnPaymentRequest;
        public event EventHandler<ResponseItem> OnPaymentResponse;

        public event EventHandler<Dictionary<string, object>> OnAbortRequest;

        public event EventHandler<Dictionary<string, object>> OnTransactionStatusRequest;
        public event EventHandler<SaleToPOIMessage> OnTransactionStatusResponse;

        public event EventHandler<string> OnPrintRequest;
        public event EventHandler<string> OnPrintResponse;

        /// <summary>
        /// Raised only by ConnetionChannged, with the new value.
        /// </summary>
        public event EventHandler<bool> OnConnectionChanged;

        #endregion

        #region Pinpad process variable

        /// <summary>
        /// Current shift snapshot sent with shift requests. It is null after a shift ends, or when
        /// storage held none at restore.
        /// </summary>
        private ShiftItem _shift;

        /// <summary>
        /// Each completion source is non-null only while its matching wait runs, and is reset to
        /// null in that wait's finally block. Response methods use TrySetResult, so a reply that
        /// comes with no waiter, or after the source has completed, changes nothing here.
        /// </summary>
        private TaskCompletionSource<MessagePayload> _tcsPaymentResponse;
        private TaskCompletionSource<MessagePayload> _tcsAbortResponse;
        private TaskCompletionSource<TransactionStatusResponse> _tcsTxnStatusResponse;
        private TaskCompletionSource<TerminalItem> _tcsShiftStartResponse;
        private TaskCompletionSource<string> _tcsPrintResponse;

        /// <summary>
        /// Decides whether a parsed payment-style response completes the abort waiter or the
        /// payment waiter. It is reset to Undefined after each valid payment response.
        /// </summary>
        private RequestAction _requestAction = RequestAction.Undefined;

        #endregion

        #region constructor

        public DataMeshPinpadBroker()
        {
            // Restore reads the stored shift and terminal info so that a started shift survives an
            // app restart without a new start request.
            TryUpdateShift(ShiftAction.Restore); // Restore shift information if possible
        }

        #endregion

        #region public properties

        public bool IsUseTestEnvironment { get; private set; }

        public bool IsPinpadConnected { get; private set; }

        public bool IsPinpadConfigured { get; private set; }

        public bool IsPinpadShiftStarted { get; private set; }

        /// <summary>
        /// Recomputed from the stored terminal info on restore, after an accepted shift start
        /// response and on each valid shift end response.
        /// </summary>
        public bool IsPaymentAppVersionGreaterOrEqual048N { get; private set; }

        /// <summary>
        /// Holds the last shift start error text. TryStartShiftAsync clears it at the start and
        /// fills it on failure.
        /// </summary>
        public string PosBrokerErrorMessage { get; private set; }

        #endregion

        #region Public broker interface

        /// <summary>
        /// The flag is stored before TryUpdateShift because IsShiftItemRequireUpdate compares it
        /// with _shift.UseTestEnvironment. Switching the environment therefore makes the shift item
        /// stale and forces a rebuild.
        /// </summary>
        public void Configure(bool useTestEnvironment)
        {
            IsUseTestEnvironment = useTestEnvironment;
            TryUpdateShift(ShiftAction.Configure);
        }

        /// <summary>
        /// Only records the flag and notifies subscribers; shift state and pending waiters are left
        /// untouched.
        /// </summary>
        public void ConnetionChannged(bool pinpadConnected)
        {
            IsPinpadConnected = pinpadConnected;
            OnConnectionChanged?.Invoke(this, IsPinpadConnected);
        }

        #endregion

        #region Relay DALRIVIO pinpad request action

        /// <summary>
        /// When vehicle data is incomplete, only the error text is recorded. When no shift is
        /// started, a start request is raised and a reply is awaited for up to 60 seconds. The
        /// result depends only on IsPinpadShiftStarted afterwards, so an already started shift
        /// succeeds without any request. Every failure, exceptions included, ends in the Busy
        /// failure response at the bottom.
        /// </summary>
        public async Task<SaleToPOIMessage> TryStartShiftAsync()
        {
            try
            {
                PosBrokerErrorMessage = string.Empty;
                if (!IsAllowStartShift())
                {
                    PosBrokerErrorMessage = "Some of the require driver information is not available";
                }
                else if (!IsPinpadShiftStarted)
                {
                    RelayShiftStartRequest();
                    // WaitShiftStartResponseAsync swallows the timeout and returns normally. After
                    // 60000 ms with no reply, control falls through to the started check and does
                    // not throw.
                    using (System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource(60000))
                    {
                        // The started flag is set by RelayShiftStartResponse through
                        // TryUpdateShift before it completes the waiter, so it is current when
                        // this await resumes.
                        await WaitShiftStartResponseAsync(cts.Token);
                    }
                }

                if (IsPinpadShiftStarted)
                {
                    return await Task.FromResult(CreateDefaultResponse(MessageCategory.Login, Guid.Empty.ToString(), DataMeshGroup.Fusion.Model.Result.Success, ErrorCondition.NotAvailable, string.Empty));
                }
                else
                {
                    // Reached when the wait ended without the pinpad marking the shift started and
                    // without an error message, for example on timeout.
                    if (string.IsNullOrEmpty(PosBrokerErrorMessage))
                    {
                        PosBrokerErrorMessage = DefaultNoResponseMessage;
                    }

                    AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, 
                        AppAnalyticsType.Warning, string.IsNullOrEmpty(PosBrokerErrorMessage)
                                                ? "Broker: Failed to start shift on pinpad"
                                                : $"Broker: {PosBrokerErrorMessage}");
                }
            }
            catch (Exception ex)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Error, $"Broker: {ex.Message}");
            }

            // The failure response carries ErrorCondition.Busy and the recorded error text, or a
            // default text if none was recorded.
            return await Task.FromResult(CreateDefaultResponse(MessageCategory.Login, Guid.Empty.ToString(), DataMeshGroup.Fusion.Model.Result.Failure, ErrorCondition.Busy,
                string.IsNullOrEmpty(PosBrokerErrorMessage) ? "Failed to start shift on pinpad" : PosBrokerErrorMessage));
        }

        /// <summary>
        /// Does nothing when vehicle data is incomplete or a shift is already started. Otherwise
        /// the shift item is rebuilt first if it was never configured or no longer matches the
        /// vehicle, so the event carries current values.
        /// </summary>
        public void RelayShiftStartRequest()
        {
            if (!IsAllowStartShift() || IsPinpadShiftStarted)
            {
                return;
            }

            if (!IsPinpadConfigured || IsShiftItemRequireUpdate())
            {
                TryUpdateShift(ShiftAction.Configure);
            }

            OnShiftStartRequest?.Invoke(this, _shift);
            TryReportDataMeshPinpadBrokerLog(_shift);
        }

        /// <summary>
        /// Converts the raw dictionary to a TerminalItem by serializing it to JSON and reading it
        /// back. This only works if the dictionary keys match TerminalItem's JSON property names.
        /// </summary>
        public void RelayShiftStartResponse(Dictionary<string, object> data)
        {
            TryReportDataMeshPinpadBrokerLog(data, false);
            TerminalItem response = JsonConvert.DeserializeObject<TerminalItem>(JsonConvert.SerializeObject(data));
            if (response == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: Invalid ShiftStartResponse");
                return;
            }

            // A missing error code or code 103 counts as acceptable. For example, code 103 with a
            // message "X" still starts the shift, but "X" stays in PosBrokerErrorMessage.
            bool canIgnore = CheckCanIgnorePosBrokerError(response.ErrorCode);

            PosBrokerErrorMessage = response.ErrorMessage;
            if (canIgnore || string.IsNullOrEmpty(response.ErrorMessage))
            {
                // The error fields are cleared before the state update and before subscribers and
                // the waiter see the response, so an accepted start looks error-free to them.
                response.ErrorCode = null;
                response.ErrorMessage = null;
                TryUpdateShift(ShiftAction.Start, response);

                // Runs after TryUpdateShift(Start), because the version check reads the terminal
                // info that this step may just have saved.
                IsPaymentAppVersionGreaterOrEqual048N = CheckIsPaymentAppVersionGreaterOrEqual048N();
            }
            else
            {
                string errorMessage = !string.IsNullOrEmpty(response.ErrorMessage) ? $"Broker: {response.ErrorMessage} [{response.ErrorCode}]"
                                                                                   : $"Broker: Pinpad failed to start shift [{response.ErrorCode}]";

                // Reports the code and message under an "error" entry. In this branch the shift
                // stays not started, so TryStartShiftAsync returns failure.
                AppState.AppAnalytics.ReportError(AppAnalyticsEvent.DataMesh, errorMessage, new Dictionary<string, object>
                {
                    { "c", response.ErrorCode?.ToString(CultureInfo.InvariantCulture) ?? string.Empty },
                    { "m", response.ErrorMessage ?? string.Empty}
                }.ToDictionary("error"));
            }

            // The waiter is completed on both success and failure. The waiting code reads the
            // started flag rather than this result.
            _tcsShiftStartResponse?.TrySetResult(response);
            OnShiftStartResponse?.Invoke(this, response);
        }

        /// <summary>
        /// An empty-GUID ShiftId means the shift is treated as already ended, so nothing is raised.
        /// If _shift is null, the comparison is false and processing continues.
        /// </summary>
        public void RelayShiftEndRequest()
        {
            if (Guid.Empty.ToString("D") == _shift?.ShiftId)
            {
                return; // Shift ID is not initialized which is treated as shift is already ended
            }

            // The end event is raised only for a started shift. Local shift state is cleared in
            // either case, except when a started shift has no _shift.
            if (IsPinpadShiftStarted)
            {
                if (_shift == null)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: Invalid shift information");
                    return;
                }

                // Local time is used, matching ShiftStartTime, which TryInitShiftItem converts to
                // local time.
                _shift.ShiftEndTime = DateTime.Now;
                OnShiftEndRequest?.Invoke(this, _shift);
                TryReportDataMeshPinpadBrokerLog(_shift);
            }

            // Clears local and stored shift state at once, without waiting for the end response.
            TryUpdateShift(ShiftAction.End);
        }

        /// <summary>
        /// Shift state is not changed here, because RelayShiftEndRequest already cleared it. The
        /// method only refreshes the version flag and reports an error message if one came back.
        /// </summary>
        public void RelayShiftEndResponse(Dictionary<string, object> data)
        {
            TryReportDataMeshPinpadBrokerLog(data, false);
            TerminalItem response = JsonConvert.DeserializeObject<TerminalItem>(JsonConvert.SerializeObject(data));
            if (response == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: Invalid ShiftEndResponse");
                return;
            }

            IsPaymentAppVersionGreaterOrEqual048N = CheckIsPaymentAppVersionGreaterOrEqual048N();

            if (string.IsNullOrEmpty(response.ErrorMessage))
            {
                return;
            }

            string errorMessage = !string.IsNullOrEmpty(response.ErrorMessage) ? $"Broker: {response.ErrorMessage} [{response.ErrorCode}]"
                                                                               : $"Broker: Pinpad failed to end shift [{response.ErrorCode}]";

            AppState.AppAnalytics.ReportError(AppAnalyticsEvent.DataMesh, errorMessage, new Dictionary<string, object>
            {
                { "c", response.ErrorCode?.ToString(CultureInfo.InvariantCulture) ?? string.Empty },
                { "m", response.ErrorMessage ?? string.Empty}
            }.ToDictionary("error"));
        }

        public async Task RelayClearDisplayRequestAsync(string serviceId)
        {
            // The event is raised on a thread-pool thread, so handlers do not run on the caller's
            // thread. ConfigureAwait(false) means the continuation does not return to the caller's
            // context either.
            await Task.Run(() =>
            {
                OnClearDisplayRequest?.Invoke(this, serviceId);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The action is marked before relaying, so the coming response goes to the payment waiter.
        /// The returned message is a local placeholder, not the pinpad's reply; the reply is
        /// obtained through WaitPaymentResponseAsync.
        /// </summary>
        public async Task<SaleToPOIMessage> RelayPaymentRequestAsync(MessagePayload request, string serviceId, bool ignorePaymentIndex, JobData job)
        {
            _requestAction = RequestAction.PaymentRequest;
            return await RelayRequestAsync(request, serviceId, ignorePaymentIndex, job, OnPaymentRequest);
        }

        /// <summary>
        /// A missing or unparsable response is reported and returns early. In that case no waiter
        /// is completed and _requestAction keeps its value for the next response.
        /// </summary>
        public void RelayPaymentResponse(Dictionary<string, object> data)
        {
            if (data != null)
            {
                TryReportDataMeshPinpadBrokerLog(data, false);
            }

            SaleToPOIMessage response = data?.ParsePaymentResponse();
            if (response?.MessagePayload == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: Invalid PaymentResponse");
                return;
            }

            // Subscribers are notified before the waiter is completed. The extra response data is
            // parsed separately from the same dictionary.
            OnPaymentResponse?.Invoke(this, new ResponseItem
            {
                PosExtraResponse = data?.ParseExtraResponse(),
                SaleToPOIMessage = response
            });

            // Abort results come back through this same payment response path; only _requestAction
            // tells them apart.
            if (_requestAction == RequestAction.AbortRequest)
            {
                _tcsAbortResponse?.TrySetResult(response.MessagePayload);
            }
            else
            {
                _tcsPaymentResponse?.TrySetResult(response.MessagePayload);
            }

            _requestAction = RequestAction.Undefined;
        }

        /// <summary>
        /// The source is created before relaying, so a reply that arrives while the request is
        /// being raised is still captured. If no shift can be started, RelayRequestAsync raises no
        /// event and the wait ends only through the token.
        /// </summary>
        public async Task<MessagePayload> RelayAbortRequestAsync(MessagePayload request, string serviceId, System.Threading.CancellationToken token)
        {
            try
            {
                _requestAction = RequestAction.AbortRequest;
                _tcsAbortResponse = new TaskCompletionSource<MessagePayload>();
                await RelayRequestAsync(request, serviceId, ignorePaymentIndex: false, job: null, OnAbortRequest);
                // WithCancellation, from Microsoft.VisualStudio.Threading, makes the await end
                // with an OperationCanceledException when the token fires, even though the source
                // is still incomplete.
                return await _tcsAbortResponse.Task.WithCancellation(token);
            }
            catch (TaskCanceledException)
            {
                throw new TaskCanceledException(DefaultAbortResponseTimeoutMessage);
            }
            catch (InvalidOperationException)
            {
                throw new InvalidOperationException(DefaultAbortResponseTimeoutMessage);
            }
            catch (OperationCanceledException)
            {
                throw new OperationCanceledException(DefaultAbortResponseTimeoutMessage);
            }
            catch (Exception ex)
            {
                // Only exceptions other than cancellation and invalid-operation are reported to
                // analytics before being rethrown as a plain Exception.
                TryReportDataMeshResponseTimeout(ex);
                throw new Exception(DefaultAbortResponseTimeoutMessage);
            }
            finally
            {
                // Clearing the field means a late abort response completes nothing.
                _tcsAbortResponse = null;
            }
        }

        /// <summary>
        /// Unlike abort, this does not set _requestAction, because status replies arrive through
        /// RelayTransactionStatusResponse and complete their own source.
        /// </summary>
        public async Task<TransactionStatusResponse> RelayTransactionStatusRequestAsync(
            TransactionStatusRequest request, string serviceId, System.Threading.CancellationToken token)
        {
            try
            {
                _tcsTxnStatusResponse = new TaskCompletionSource<TransactionStatusResponse>();
                await RelayRequestAsync(request, serviceId, ignorePaymentIndex: false, job: null, OnTransactionStatusRequest);
                return await _tcsTxnStatusResponse.Task.WithCancellation(token);
            }
            catch (TaskCanceledException)
            {
                throw new TaskCanceledException(DefaultTransactionStatusResponseTimeoutMessage);
            }
            catch (InvalidOperationException)
            {
                throw new InvalidOperationException(DefaultTransactionStatusResponseTimeoutMessage);
            }
            catch (OperationCanceledException)
            {
                throw new OperationCanceledException(DefaultTransactionStatusResponseTimeoutMessage);
            }
            catch (Exception ex)
            {
                TryReportDataMeshResponseTimeout(ex);
                throw new Exception(DefaultTransactionStatusResponseTimeoutMessage);
            }
            finally
            {
                _tcsTxnStatusResponse = null;
            }
        }

        public void RelayTransactionStatusResponse(Dictionary<string, object> data)
        {
            if (data != null)
            {
                TryReportDataMeshPinpadBrokerLog(data, false);
            }

            SaleToPOIMessage response = data?.ParseTransactionStatusResponse();
            // Only a parsed message whose payload is a TransactionStatusResponse is accepted;
            // anything else is reported and leaves the waiter pending.
            if (!(response?.MessagePayload is TransactionStatusResponse transactionStatus))
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: Invalid TransactionStatusResponse");
                return;
            }

            OnTransactionStatusResponse?.Invoke(this, response);
            _tcsTxnStatusResponse?.TrySetResult(transactionStatus);
        }

        public void RelayPrintRequest(string data) => OnPrintRequest?.Invoke(this, data);

        /// <summary>
        /// A null or empty errorMessage means the print succeeded. The same value is passed to the
        /// waiter and to subscribers.
        /// </summary>
        public void RelayPrintResponse(string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                AppState.AppAnalytics.ReportError(AppAnalyticsEvent.DataMesh, "Broker: Pinpad print failed",
                                           new Dictionary<string, object>()
                                           {
                                                { "m", errorMessage }
                                           }.ToDictionary("error"));
            }

            _tcsPrintResponse?.TrySetResult(errorMessage);
            OnPrintResponse?.Invoke(this, errorMessage);
        }

        /// <summary>
        /// Always returns null. Callers learn the outcome from IsPinpadShiftStarted, not from this
        /// result. Timeouts and invalid-operation errors are swallowed without a report; other
        /// errors are reported.
        /// </summary>
        public async Task<string> WaitShiftStartResponseAsync(System.Threading.CancellationToken token)
        {
            try
            {
                _tcsShiftStartResponse = new TaskCompletionSource<TerminalItem>();
                await _tcsShiftStartResponse.Task.WithCancellation(token);
                return null;
            }
            catch (TaskCanceledException)
            {

            }
            catch (InvalidOperationException)
            {

            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception ex)
            {
                TryReportDataMeshResponseTimeout(ex);
            }
            finally
            {
                _tcsShiftStartResponse = null;
            }
            return null;
        }

        /// <summary>
        /// Returns the pinpad's error text, or null on timeout. A successful print relayed with a
        /// null message also gives null, so those two cases look the same to the caller.
        /// </summary>
        public async Task<string> WaitPrintResponseAsync(System.Threading.CancellationToken token)
        {
            try
            {
                _tcsPrintResponse = new TaskCompletionSource<string>();
                return await _tcsPrintResponse.Task.WithCancellation(token);
            }
            catch (TaskCanceledException)
            {

            }
            catch (InvalidOperationException)
            {

            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception ex)
            {
                TryReportDataMeshResponseTimeout(ex);
            }
            finally
            {
                _tcsPrintResponse = null;
            }
            return null;
        }

        /// <summary>
        /// Every failure, cancellation included, becomes a plain Exception with the payment timeout
        /// text. Only exceptions outside the three named types are reported first.
        /// </summary>
        public async Task<MessagePayload> WaitPaymentResponseAsync(System.Threading.CancellationToken token, PaymentResponse defaultResponse)
        {
            try
            {
                _tcsPaymentResponse = new TaskCompletionSource<MessagePayload>();
                return await _tcsPaymentResponse.Task.WithCancellation(token);
            }
            catch (TaskCanceledException)
            {
                throw new Exception(DefaultPaymentResponseTimeoutMessage);
            }
            catch (InvalidOperationException)
            {
                throw new Exception(DefaultPaymentResponseTimeoutMessage);
            }
            catch (OperationCanceledException)
            {
                throw new Exception(DefaultPaymentResponseTimeoutMessage);
            }
            catch (Exception ex)
            {
                TryReportDataMeshResponseTimeout(ex);
                throw new Exception(DefaultPaymentResponseTimeoutMessage);
            }
            finally
            {
                _tcsPaymentResponse = null;
            }
        }

        /// <summary>
        /// Ensures a shift is started, builds the device message, adds a job label to the log and
        /// raises the given event. It then returns a header-only response typed by the request's
        /// category, not the device's reply.
        /// </summary>
        private async Task<SaleToPOIMessage> RelayRequestAsync(MessagePayload request, string serviceId, bool ignorePaymentIndex, JobData job, EventHandler<Dictionary<string, object>> handler)
        {
            // When the shift cannot be started, the failure response from TryStartShiftAsync is
            // returned and no request event is raised.
            SaleToPOIMessage startShiftResponse = await TryStartShiftAsync();
            if (!IsPinpadShiftStarted)
            {
                return startShiftResponse;
            }

            // The message is built from the job passed in, before the current-job lookup below. A
            // job found by that lookup only labels the log entry.
            Dictionary<string, object> message = CreateMessage(request, serviceId, ignorePaymentIndex, job);
            if (message == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: Failed to create request message");
                // A null message, from an unsupported request type or a builder exception, gives
                // an empty SaleToPOIMessage with no header.
                return await Task.FromResult(new SaleToPOIMessage());
            }

            // AO-2-3031: include job reference in data mesh log, to correlate tendered and payment request
            if (job == null && AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                job = currentJob;
            }

            // ReSharper disable once ConvertTypeCheckPatternToNullCheck
            string transactionRequestType;
            switch (request.MessageCategory)
            {
                case MessageCategory.Payment:
                    transactionRequestType = "payment";
                    break;
                case MessageCategory.Abort:
                    transactionRequestType = "abort transaction";
                    break;
                case MessageCategory.TransactionStatus:
                    transactionRequestType = "transaction status";
                    break;
                default:
                    transactionRequestType = "??";
                    break;
            }
            
            // ReSharper disable once ConvertTypeCheckPatternToNullCheck
            string requestTransactionAmount = request.MessageType == MessageType.Request && request.MessageCategory == MessageCategory.Payment ?
                $" ${(request as PaymentRequest)?.PaymentTransaction?.AmountsReq?.RequestedAmount?.ToString("N2", CultureInfo.InvariantCulture)}" :
                string.Empty;

            // A job number of 0 falls back to the street hail reference. For example, JobNumber 0
            // with StreetHailRef 7 and a 12.5 payment logs "job #7 payment $12.50".
            string jobNumber = job == null
                ? "UNKNOWN"
                : (job.JobNumber == 0 ? job.StreetHailRef.ToString(CultureInfo.InvariantCulture) : job.JobNumber.ToString(CultureInfo.InvariantCulture));

            TryReportDataMeshPinpadBrokerLog(message, true, $"job #{jobNumber} {transactionRequestType}{requestTransactionAmount}");
            handler?.Invoke(this, message);

            // The default arguments leave result and errorCondition at 0, so this response has a
            // header but no payload.
            return await Task.FromResult(CreateDefaultResponse(TryGetRequestMessageCategory(request), serviceId));
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// The builder is chosen by the request's runtime type. Any other type, or an exception
        /// from a builder, is reported where it applies and yields null.
        /// </summary>
        private Dictionary<string, object> CreateMessage(MessagePayload request, string serviceId, bool ignorePaymentIndex, JobData job)
        {
            try
            {
                // ReSharper disable once ConvertTypeCheckPatternToNullCheck
                if (request is PaymentRequest paymentRequest)
                {
                    return request is PaymentRequest ? paymentRequest.ToPaymentRequest(serviceId, ignorePaymentIndex, job) : null;
                }

                // ReSharper disable once ConvertTypeCheckPatternToNullCheck
                if (request is AbortRequest abortRequest)
                {
                    return request is AbortRequest ? abortRequest.ToAbortRequest(serviceId) : null;
                }

                // ReSharper disable once ConvertTypeCheckPatternToNullCheck
                if (request is TransactionStatusRequest statusRequest)
                {
                    return request is TransactionStatusRequest ? statusRequest.ToTransactionStatusRequest(serviceId) : null;
                }
            }
            catch (Exception ex)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Error, $"Broker: {ex.Message}");
            }

            return null;
        }

        /// <summary>
        /// A PaymentResponse payload is attached only when both result and errorCondition are
        /// non-zero. With the defaults, the caller gets a header-only message.
        /// </summary>
        private SaleToPOIMessage CreateDefaultResponse(MessageCategory messageCategory, string serviceId, DataMeshGroup.Fusion.Model.Result result = 0,
                                                               ErrorCondition errorCondition = 0, string additionalResponse = null)
        {
            SaleToPOIMessage response = new SaleToPOIMessage
            {
                MessageHeader = new MessageHeader
                {
                    MessageCategory = messageCategory,
                    MessageClass = MessageClass.Service,
                    MessageType = MessageType.Response,
                    ServiceID = serviceId
                }
            };

            if (result != 0 && errorCondition != 0)
            {
                response.MessagePayload = new PaymentResponse
                {
                    Response = new Response
                    {
                        Result = result,
                        ErrorCondition = errorCondition,
                        AdditionalResponse = additionalResponse
                    }
                };
            }

            return response;
        }

        /// <summary>
        /// Treats a missing code or code 103 as an error that can be ignored; every other code is a
        /// real failure.
        /// </summary>
        private bool CheckCanIgnorePosBrokerError(int? errorCode) => !errorCode.HasValue || errorCode.Value == 103;

        private void TryReportDataMeshPinpadBrokerLog(ShiftItem data, bool isRequest = true)
        {
            try
            {
                if (data == null)
                {
                    return;
                }

                string message = isRequest ? "request" : "response";
                Logger.LogInformation(EventName, $"PinpadBroker process {message} shift data", new Dictionary<string, object>
                {
                    { "Data", data }
                });
            }
            catch (Exception ex) // Not application level exception
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                    AppAnalyticsType.Error, $"Broker: {ex.Message}");
            }
        }

        /// <summary>
        /// Requests are logged with the caller's label. Responses are not logged, only scanned for
        /// errors: ExtraResponseData wins when present, and otherwise a non-null "Error" entry is
        /// reported. Result codes "-1" and "0" are not reported.
        /// </summary>
        private void TryReportDataMeshPinpadBrokerLog(Dictionary<string, object> data, bool isRequest = true, string eventName = null)
        {
            try
            {
                if (data == null)
                {
                    return;
                }

                string message = eventName;

                if (isRequest)
                {
                    Logger.LogInformation(EventName, $"PinpadBroker process {message} request data", new Dictionary<string, object>
                    {
                        { "Data", data }
                    });
                }

                if (!isRequest && data.TryGetValue("ExtraResponseData", out object extraResponseData) && (extraResponseData != null))
                {
                    Dictionary<string, string> extraResponse = extraResponseData as Dictionary<string, string>;
                    string errorCode = (extraResponse?.TryGetValue("", out string resultCode) == true) ? resultCode : "-1";
                    string errorMmessage = (extraResponse?.TryGetValue("", out string resultMessage) == true) ? resultMessage : "Unknown";

                    if (errorCode != "-1" && errorCode != "0")
                    {
                        AppState.AppAnalytics.ReportError(AppAnalyticsEvent.DataMesh, $"Broker: [{errorCode}]:{errorMmessage}",
                                                          new Dictionary<string, object>
                                                          {
                                                              { "c", errorCode },
                                                              { "m", errorMmessage }
                                                          }.ToDictionary("error"));
                    }
                }
                else if (!isRequest && data.TryGetValue("Error", out object error) && (error != null))
                {
                    // A non-string "Error" value makes this cast throw. The catch below then
                    // reports the exception text instead.
                    AppState.AppAnalytics.ReportError(AppAnalyticsEvent.DataMesh, $"Broker: {(string)error}");
                }
            }
            catch (Exception ex) // Not application level exception
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                    AppAnalyticsType.Error, $"Broker: {ex.Message}");
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling method's name, so the analytics entry shows which
        /// wait failed, for example "WaitPaymentResponseAsync".
        /// </summary>
        private void TryReportDataMeshResponseTimeout(Exception exception, [CallerMemberName] string caller = null) =>
            AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                AppAnalyticsType.Error, $"Broker: {exception.Message}", new Dictionary<string, object>
                {
                    { "f", "DataMeshPinpadBroker" },
                    { "m", caller ?? nameof(TryReportDataMeshResponseTimeout) }
                }.ToDictionary("error"));

        /// <summary>
        /// Maps the runtime request type to the category used in the default response header. Null
        /// or an unmatched type gives Unknow.
        /// </summary>
        private MessageCategory TryGetRequestMessageCategory(MessagePayload request)
        {
            if (request == null)
            {
                return MessageCategory.Unknow;
            }

            if (request is PaymentRequest)
            {
                return MessageCategory.Payment;
            }

            if (request is AbortRequest)
            {
                return MessageCategory.Abort;
            }

            if (request is TransactionStatusRequest)
            {
                return MessageCategory.TransactionStatus;
            }

            return MessageCategory.Unknow;
        }

        /// <summary>
        /// Handles the four shift actions. Any exception, such as a null AppState member, is
        /// reported and leaves the flags as they were at that point.
        /// </summary>
        private void TryUpdateShift(ShiftAction action, TerminalItem response = null)
        {
            try
            {

                if (action == ShiftAction.Configure)
                {
                    // only initial or required to update to prevent pinpad issue
                    if (!IsPinpadConfigured || IsShiftItemRequireUpdate())
                    {
                        bool isAllowTssOnDriverFixedPrice = AppState.CityFleetSettings != null && AppState.CityFleetSettings.IsAllowTssOnDriverFixedPrice;
                        // This is computed before TryInitShiftItem replaces _shift, so "Re"
                        // reflects whether the old shift was stale.
                        string re = IsShiftItemRequireUpdate() ? "Re" : string.Empty;
                        TryInitShiftItem();
                        AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                            AppAnalyticsType.Info, $"Broker: {re}Configured for car: {_shift?.CarNumber} on {_shift?.DispatchSystemId} with TestEnv: {_shift?.UseTestEnvironment} (TSS on DriverFixedPrice: {isAllowTssOnDriverFixedPrice})");
                    }
                }
                else if (action == ShiftAction.Restore)
                {
                    TerminalItem terminal = AppState.Storage.RetrievePaxPaymentTerminalInfo();
                    _shift = AppState.Storage.RetrievePaxPaymentTerminalShift();

                    // Counts as configured only with every identifying field set, a ShiftId that
                    // is not the empty GUID and a start time.
                    IsPinpadConfigured = _shift != null
                                         && !string.IsNullOrEmpty(_shift.DispatchSystemId)
                                         && !string.IsNullOrEmpty(_shift.CityId)
                                         && !string.IsNullOrEmpty(_shift.TaxiPlateNumber)
                                         && !string.IsNullOrEmpty(_shift.CarNumber)
                                         && !string.IsNullOrEmpty(_shift.DriverNumber)
                                         && !string.IsNullOrEmpty(_shift.ShiftId)
                                         && _shift.ShiftId != Guid.Empty.ToString("D")
                                         && _shift.ShiftStartTime.HasValue;

                    // Started additionally needs no end time and stored terminal info with
                    // terminal, merchant and client IDs and a payment jurisdiction state.
                    IsPinpadShiftStarted = _shift != null && !string.IsNullOrEmpty(_shift.ShiftId) && _shift.ShiftId != Guid.Empty.ToString("D")
                                           && _shift.ShiftStartTime.HasValue && !_shift.ShiftEndTime.HasValue
                                           && terminal != null && !string.IsNullOrEmpty(terminal.TerminalId) && !string.IsNullOrEmpty(terminal.MerchantId)
                                           && !string.IsNullOrEmpty(terminal.ClientId) && !string.IsNullOrEmpty(terminal.PaymentJurisdictionState);

                    // The test-environment flag is kept only for a fully configured and started
                    // shift; otherwise it is false until Configure sets it.
                    IsUseTestEnvironment = _shift != null && _shift.UseTestEnvironment && IsPinpadConfigured && IsPinpadShiftStarted;

                    IsPaymentAppVersionGreaterOrEqual048N = CheckIsPaymentAppVersionGreaterOrEqual048N();

                    AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                            AppAnalyticsType.Info, $"Broker: restored for car: {_shift?.CarNumber} on {_shift?.DispatchSystemId} with TestEnv: {_shift?.UseTestEnvironment}");
                }
                else if (action == ShiftAction.Start)
                {
                    if (response == null)
                    {
                        AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                                AppAnalyticsType.Warning, $"Broker: started shift failed, invalid terminal information response");
                        return;
                    }

                    // Only an explicit false shows the TSS prompt, and only when both the header
                    // and the body text are present.
                    if (response.TssEnabledInPaymentJurisdictionState == false)
                    {
                        if (string.IsNullOrEmpty(response.TssPromptHeader) || string.IsNullOrEmpty(response.TssPromptBody))
                        {
                            AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                                AppAnalyticsType.Warning, $"Broker: TSS ineligible but unable to prompt message due to invalid terminal information response");
                        }
                        else
                        {
                            AppState.Messages.DisplayImmediateNotification(response.TssPromptHeader, response.TssPromptBody, -1, PriorityMessageType.Bang);
                        }
                    }

                    // Store payment terminal setting 
                    if (string.IsNullOrEmpty(response.PaymentJurisdictionState)
                        || string.IsNullOrEmpty(response.MerchantId)
                        || string.IsNullOrEmpty(response.TerminalId)
                        || string.IsNullOrEmpty(response.ClientId))
                    {
                        AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                            AppAnalyticsType.Warning, $"Broker: started shift with invalid terminal information response");
                    }
                    else
                    {
                        AppState.Storage.SavePaxPaymentTerminalInfo(response);
                    }

                    IsPinpadShiftStarted = true;
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                        AppAnalyticsType.Info, $"Broker: started shift for car: {_shift?.CarNumber} on {_shift?.DispatchSystemId} with TestEnv: {_shift?.UseTestEnvironment}");
                    Logger.LogInformation(EventName, "PinpadBroker process terminal information response data", new Dictionary<string, object>
                        {
                            { "Data", response }
                        });
                }
                else if (action == ShiftAction.End)
                {
                    // With no shift there is nothing to end, so the flags are left unchanged.
                    if (_shift == null)
                    {
                        return; // Invalid shift data which means no started shift 
                    }

                    AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                        AppAnalyticsType.Info, $"Broker: ended shift for car: {_shift?.CarNumber} on {_shift?.DispatchSystemId} with TestEnv: {_shift?.UseTestEnvironment}");
                    // A new ShiftItem replaces the stored shift, and both flags are reset, so
                    // later start requests rebuild the shift from vehicle data.
                    AppState.Storage.SavePaxPaymentTerminalShift(new ShiftItem());
                    IsPinpadConfigured = IsPinpadShiftStarted = false;
                    _shift = null;
                }
            }
            catch (Exception ex)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh,
                    AppAnalyticsType.Error, $"Broker: {ex.Message}");
            }
        }

        /// <summary>
        /// Returns false only when every identifying field is set and matches the current vehicle
        /// values and test flag. For example, a driver number change from 101 to 202 gives "202" !=
        /// "101", so it returns true. ShiftStartTime is not compared.
        /// </summary>
        private bool IsShiftItemRequireUpdate()
        {
            if (_shift != null && !string.IsNullOrEmpty(_shift.DispatchSystemId) && !string.IsNullOrEmpty(_shift.CityId)
                && !string.IsNullOrEmpty(_shift.CarNumber) && !string.IsNullOrEmpty(_shift.DriverNumber)
                && !string.IsNullOrEmpty(_shift.TaxiPlateNumber) && !string.IsNullOrEmpty(_shift.ShiftId)
                && AppState.Vehicle.DriverShiftId.ToString("D") == _shift.ShiftId && AppState.Vehicle.DriverNumber.ToString(CultureInfo.InvariantCulture) == _shift.DriverNumber
                && AppState.Vehicle.CarNumber == _shift.CarNumber && AppState.Vehicle.RegistrationNumber == _shift.TaxiPlateNumber
                && IsUseTestEnvironment == _shift.UseTestEnvironment)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the shift from current vehicle values, stores it when storage exists and marks
        /// the pinpad configured. The start time is the vehicle log-on time converted to local
        /// time.
        /// </summary>
        private void TryInitShiftItem()
        {
            _shift = new ShiftItem
            {
                UseTestEnvironment = IsUseTestEnvironment,
                AppName = "A2BPOS",
                AppVersion = AppState.NativeSystem.AppVersion,
                DispatchSystemId = AppState.Vehicle.SystemId,
                CityId = AppState.Vehicle.CityId.ToString(CultureInfo.InvariantCulture),
                TaxiPlateNumber = AppState.Vehicle.RegistrationNumber,
                CarNumber = AppState.Vehicle.CarNumber,
                DriverNumber = AppState.Vehicle.DriverNumber.ToString(CultureInfo.InvariantCulture),
                ShiftId = AppState.Vehicle.DriverShiftId.ToString("D"),
                ShiftStartTime = AppState.Vehicle.LoggedOnDateTime.ToLocalTime(),
                ShiftEndTime = null,
            };

            AppState.Storage?.SavePaxPaymentTerminalShift(_shift);
            IsPinpadConfigured = true;
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure. The finally block then
        /// reports one warning naming it, for example "invalid city ID" when CityId is 0. An
        /// exception during the checks skips the report.
        /// </summary>
        private bool IsAllowStartShift()
        {
            string reason = string.Empty;

            try
            {
                if (AppState.Vehicle == null)
                {
                    reason = "invalid vehicle object instance";
                    return false;
                }

                if (string.IsNullOrEmpty(AppState.Vehicle.SystemId))
                {
                    reason = "invalid LORRIRIA system ID";
                    return false;
                }

                if (string.IsNullOrEmpty(AppState.Vehicle.RegistrationNumber))
                {
                    reason = "invalid vehicle registration number";
                    return false;
                }

                if (string.IsNullOrEmpty(AppState.Vehicle.CarNumber))
                {
                    reason = "invalid vehicle car number";
                    return false;
                }

                if (AppState.Vehicle.DriverShiftId == Guid.Empty)
                {
                    reason = "invalid shift ID";
                    return false;
                }

                if (AppState.Vehicle.CityId == 0)
                {
                    reason = "invalid city ID";
                    return false;
                }

                if (AppState.Vehicle.DriverNumber == 0)
                {
                    reason = "invalid driver number";
                    return false;
                }

                return true;
            }
            finally
            {
                if (!string.IsNullOrEmpty(reason))
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: start shift is not allow as {reason}");
                }
            }
        }

        /// <summary>
        /// Reads the stored terminal's payment app version and accepts two formats. Missing info,
        /// an unmatched string or any exception gives false.
        /// </summary>
        private bool CheckIsPaymentAppVersionGreaterOrEqual048N()
        {
            try
            {
                TerminalItem terminal = AppState.Storage.RetrievePaxPaymentTerminalInfo();
                string version = terminal?.PaymentAppVersion;
                if (string.IsNullOrEmpty(version))
                {
                    return false;
                }

                // Older patch string format is Patch number + patch letter (e.g. 48N) 
                Regex patchVersionRegex = new Regex(@"^(?<PatchNumber>[0-9]+)(?<PatchCode>[a-z|A-Z]{1})-?(?<BuildNumber>[0-9]+)?$");
                Match versionMatch = patchVersionRegex.Match(version);
                if (versionMatch.Success)
                {
                    string strPatchNumber = versionMatch.Groups.TryGetValue("PatchNumber", out var patchNumberGroup) ? patchNumberGroup.Value : null;
                    string strPatchCode = versionMatch.Groups.TryGetValue("PatchCode", out var patchCodeGroup) ? patchCodeGroup.Value : null;
                    string strBuildNumber = versionMatch.Groups.TryGetValue("BuildNumber", out var buildNumberGroup) ? buildNumberGroup.Value : null;

                    if (string.IsNullOrEmpty(strPatchNumber) || !int.TryParse(strPatchNumber, out int patchNumber))
                    {
                        return false;
                    }

                    if (patchNumber < 48)
                    {
                        return false;
                    }

                    if (patchNumber > 48)
                    {
                        return true;
                    }

                    // At patch 48, the upper-cased letter's ASCII byte must be at least 78. For
                    // example, "48N" and "48n" give true, "48M" gives false, "47Z" fails above and
                    // "49A" passes above.
                    return patchNumber == 48 && !string.IsNullOrEmpty(strPatchCode) && Encoding.ASCII.GetBytes(strPatchCode.ToUpper())[0] >= 78;
                }

                // Newer version uses standard version format major.minor.patch-build
                Regex newVersionRegex = new Regex(@"^(?<MajorNumber>[0-9]+)\.(?<MinorNumber>[0-9]+)\.(?<PatchNumber>[0-9]+)(\-(?<BuildNumber>[0-9]+))?$");
                versionMatch = newVersionRegex.Match(version);
                if (versionMatch.Success)
                {
                    int majorNumber = int.TryParse(versionMatch.Groups.TryGetValue("MajorNumber", out var majorNumberGroup) ? majorNumberGroup.Value : null, out int majorNumberValue) ? majorNumberValue : 0;
                    int minorNumber = int.TryParse(versionMatch.Groups.TryGetValue("MinorNumber", out var minorNumberGroup) ? minorNumberGroup.Value : null, out int minorNumberValue) ? minorNumberValue : 0;
                    int patchNumber = int.TryParse(versionMatch.Groups.TryGetValue("PatchNumber", out var patchNumberGroup) ? patchNumberGroup.Value : null, out int patchNumberValue) ? patchNumberValue : 0;

                    // Accepts 1.6.5 or later. For example, "1.6.5-12" and "2.0.0" give true, and
                    // "1.6.4" gives false.
                    return majorNumber > 1 || majorNumber == 1 && minorNumber > 6 || majorNumber == 1 && minorNumber == 6 && patchNumber >= 5;
                }

                return false;
            }
            catch (Exception ex)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.DataMesh, AppAnalyticsType.Warning, $"Broker: {ex.Message}");
            }

            return false;
        }

        #endregion

        #region Pinpad process action enumerator

        /// <summary>
        /// Undefined means no abort is pending, so the next payment-style response goes to the
        /// payment waiter.
        /// </summary>
        private enum RequestAction { PaymentRequest, AbortRequest, Undefined }
        /// <summary>
        /// Selects the branch of TryUpdateShift: Configure rebuilds from the vehicle, Restore reads
        /// storage, Start applies a terminal response and End clears the shift.
        /// </summary>
        private enum ShiftAction { Configure, Restore, Start, End }

        #endregion
    }
}
