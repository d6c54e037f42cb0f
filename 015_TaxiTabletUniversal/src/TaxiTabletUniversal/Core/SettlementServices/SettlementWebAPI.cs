/*
 * Queues trip messages, saves the queue through app storage and uploads the messages one at a time
 * as JSON POSTs to the configured settlement service. PushTripDataAsync appends and saves a trip,
 * then CheckPendingTripData starts a background sender for the head of the queue if none is
 * running. If the upload returns a success status, PopTripDataAsync removes and saves, and the
 * trip's stored payment responses and meter diagnostics are deleted. A failed attempt leaves the
 * trip at the head, so it is retried and later trips wait behind it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.SettlementServices.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TaxiTabletUniversal.Core.Logging;

namespace TaxiTabletUniversal.Core.SettlementServices
{
    public class SettlementWebAPI
    {
        #region Singleton

        /// <summary>
        /// Shared instance created when the type is initialised; its constructor loads the stored
        /// queue.
        /// </summary>
        public static SettlementWebAPI Instance { get; } = new SettlementWebAPI();

        #endregion

        #region const & fields and construction

        private const string EventName = "TripMessage";
        private readonly HttpClient _httpClient;
        private bool _hasSettlementEndPointReported;
        /// <summary>
        /// Guards _trips and its saved copy so that a push and a pop do not interleave.
        /// </summary>
        private readonly SemaphoreSlim _pushAndPopLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Held for the whole of one send attempt, including its trailing delay, so at most one
        /// sender runs at a time.
        /// </summary>
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// FIFO queue: pushes append at the end, pops remove index 0, and the sender always sends
        /// the first item.
        /// </summary>
        private readonly List<TripItem> _trips = new List<TripItem>();
        /// <summary>
        /// Explicit JsonProperty names stay as written, because camel casing renames only unnamed
        /// properties by default. Property-level Ignore settings override the global Include.
        /// </summary>
        private readonly JsonSerializerSettings _jsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver
            {
                NamingStrategy = new CamelCaseNamingStrategy()
            },
            Formatting = Newtonsoft.Json.Formatting.Indented,
            // need to use this setting to include nested null object
            NullValueHandling = NullValueHandling.Include
        };

        /// <summary>
        /// Loads any saved trips but does not start sending; CheckPendingTripData or a push does
        /// that.
        /// </summary>
        public SettlementWebAPI()
        {
            _httpClient = new HttpClient();

            ReadTripsData();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Adds a trailing slash so the api name can be appended; for example, "host/base" becomes
        /// "host/base/". A null or blank setting yields an empty string, which makes the endpoint
        /// check fail.
        /// </summary>
        private string BaseUri
        {
            get
            {
                var baseUri = AppState.CityFleetSettings.SettlementServiceBaseUri?.Trim();
                if (string.IsNullOrEmpty(baseUri))
                    return string.Empty;
                if (baseUri.EndsWith("/"))
                    return baseUri;

                return baseUri + "/";
            }
        }

        /// <summary>
        /// True only when the base URI, the trip data api, the key header name and the key value
        /// are all non-empty.
        /// </summary>
        public bool IsDriverShiftDataReportingEnabled => CheckApiEndPointRequirements(AppState.CityFleetSettings.SettlementServiceTripDataApi);

        #endregion

        #region Push and Pop Trip Data

        /// <summary>
        /// A null or empty stored list leaves the in-memory queue unchanged.
        /// </summary>
        private void ReadTripsData()
        {
            var storedData = AppState.Storage.RetrieveSettlementTrips();
            if (storedData != null && storedData.Any())
            {
                _trips.Clear();
                _trips.AddRange(storedData);
            }
        }

        private void WriteTripsData()
        {
            AppState.Storage.SaveSettlementTrips(_trips);
        }

        /// <summary>
        /// Returns without sending for non-IVT vehicles, for an empty queue, or when a send is
        /// already running.
        /// </summary>
        public void CheckPendingTripData()
        {
            if (!AppState.IsIvtVehicle)
                return;

            if (_trips == null || !_trips.Any())
                return;

            // The send lock is taken here without waiting, so only one caller starts a sender.
            // The sender releases it when it finishes.
            if(!_sendLock.Wait(0))
                return;

            AppState.AppAnalytics.ReportInfo(AppAnalyticsEvent.SettlementService, $"{TryGetVehicleAndDriverNumber(_trips.First())}Pending trips data: {_trips.Count}");
            // The send runs on the thread pool and is not awaited, so callers return without
            // waiting for the HTTP call. This includes PushTripDataAsync while it holds the queue
            // lock.
            Task.Run(async () => { await SendTripDataAsync(_trips.First()); }).ConfigureAwait(false);
        }

        public async Task PushTripDataAsync(TripItem trip)
        {
            await _pushAndPopLock.WaitAsync();
            try
            {
                // A null trip is ignored, and the finally block still releases the lock.
                if (trip == null)
                    return;

                // The trip is saved before the sender starts, so it stays in storage even if the
                // send never happens.
                _trips.Add(trip);
                WriteTripsData();
                CheckPendingTripData();
            }
            catch (Exception exc)
            {
                AppState.AppAnalytics.ReportError(AppAnalyticsEvent.SettlementService, $"{TryGetVehicleAndDriverNumber(trip)}PushTripDataAsync - {exc.Message}");
            }
            finally
            {
                _pushAndPopLock.Release();
            }
        }

        /// <summary>
        /// Removes the head, which is the trip just sent, because pushes only ever append at the
        /// end.
        /// </summary>
        private async Task PopTripDataAsync()
        {
            await _pushAndPopLock.WaitAsync();
            try
            {
                if (_trips != null && _trips.Count > 0)
                {
                    _trips.RemoveAt(0);
                    WriteTripsData();
                }
            }
            catch (Exception exc)
            {
                AppState.AppAnalytics.ReportError(AppAnalyticsEvent.SettlementService, $"{TryGetVehicleAndDriverNumber(_trips[0])}PopTripDataAsync - {exc.Message}");
            }
            finally
            {
                _pushAndPopLock.Release();
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Sending needs a base URI, an api path, and both the key header name and its value; if
        /// any of them is empty, sending is disabled.
        /// </summary>
        private bool CheckApiEndPointRequirements(string api)
        {
            if (string.IsNullOrEmpty(BaseUri))
                return false;

            if (string.IsNullOrEmpty(api))
                return false;

            if (string.IsNullOrEmpty(AppState.CityFleetSettings.SettlementServiceApiKeyName))
                return false;

            if (string.IsNullOrEmpty(AppState.CityFleetSettings.SettlementServiceApiKeyValue))
                return false;

            return true;
        }

        /// <summary>
        /// Builds a log prefix; for example, car 12 with action job_end gives "[12/job_end] ". A
        /// null trip gives an empty string.
        /// </summary>
        private string TryGetVehicleAndDriverNumber(TripItem trip)
        {
            if (trip == null)
                return string.Empty;

            return $"[{trip.CarNumber}/{trip.Action}] ";
        }

        /// <summary>
        /// A URI that cannot be parsed throws here; inside SendTripDataAsync that exception lands
        /// in its catch and ends the attempt.
        /// </summary>
        private string TryGetSettlementHostName(string serverUrl)
        {
            if (string.IsNullOrEmpty(serverUrl))
                return serverUrl;
            

            return new Uri(serverUrl)?.Host;
        }

        /// <summary>
        /// Each deletion is wrapped on its own, so one failure does not stop the rest. A null
        /// AcquirerPaymentId is passed as an empty string.
        /// </summary>
        private void CleanUpPaxPaymentResponse(TripItem trip)
        {
            if (trip?.Payments != null && trip.Payments.Any())
            {
                foreach (var item in trip.Payments)
                {
                    try
                    {
                        AppState.Storage.DeletePaxPaymentResponse(item.AcquirerPaymentId ?? string.Empty);
                    }
                    catch
                    {
                    }
                }
            }

            if (trip?.UpdatePayments != null && trip.UpdatePayments.Any())
            {
                foreach (var item in trip.UpdatePayments)
                {
                    try
                    {
                        AppState.Storage.DeletePaxPaymentResponse(item.AcquirerPaymentId ?? string.Empty);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// A null trip or trip id deletes under Guid.Empty; any error is ignored.
        /// </summary>
        private void CleanUpMeterDiagnostic(TripItem trip)
        {
            try
            {
                AppState.Storage.DeleteMeterDiagnostic(trip?.TripId ?? Guid.Empty);
            }
            catch
            {
            }
        }

        #endregion

        #region Sending Trip Data
        // it will try to send in 60 seconds intervals
        private async Task SendTripDataAsync(TripItem trip)
        {
            // The caller has already taken _sendLock.
         
           var offerNumber = (string.IsNullOrEmpty(trip?.BookingId) || trip.BookingId.StartsWith("-")) ? trip?.TripNumber : trip?.BookingId;
            // Action "eos" gives "[Shift:<ShiftId>/eos]", and any other action gives
            // "[Job:<offerNumber>/<action>]". Here offerNumber is BookingId unless BookingId is
            // empty or starts with "-", in which case TripNumber is used.
            var prefix = (trip != null && trip.Action != "eos") ? $"[Job:{offerNumber}/{trip.Action}]" : $"[Shift:{trip?.ShiftId}/eos]";

            try
            {
                if (!CheckApiEndPointRequirements(AppState.CityFleetSettings.SettlementServiceTripDataApi))
                {
                    AppState.AppAnalytics.ReportWarning(AppAnalyticsEvent.SettlementService, $"{TryGetVehicleAndDriverNumber(trip)}Settlement service not configured", new Dictionary<string, object> { { "uri", AppState.CityFleetSettings.SettlementServiceBaseUri }, { "api", AppState.CityFleetSettings.SettlementServiceTripDataApi }, { "hdr", AppState.CityFleetSettings.SettlementServiceApiKeyName }, { "key", string.IsNullOrEmpty(AppState.CityFleetSettings.SettlementServiceApiKeyValue) ? string.Empty : "***" } }.ToDictionary("info"));
                    // When configuration is missing, this waits five minutes and the finally block
                    // adds one more. The same trip is therefore retried about six minutes later,
                    // and the send lock stays held the whole time.
                    await Task.Delay(300000);
                    CheckPendingTripData();
                    return;
                }

                if (!_hasSettlementEndPointReported)
                {
                    // Reports only the host of the base URI in the message. In the attached data,
                    // the key value appears as "***" or as empty.
                    AppState.AppAnalytics.ReportInfo(AppAnalyticsEvent.SettlementService, $"Url: {TryGetSettlementHostName(BaseUri )}, api: {AppState.CityFleetSettings.SettlementServiceTripDataApi}", new Dictionary<string, object> { { "uri", AppState.CityFleetSettings.SettlementServiceBaseUri }, { "api", AppState.CityFleetSettings.SettlementServiceTripDataApi }, { "hdr", AppState.CityFleetSettings.SettlementServiceApiKeyName }, { "key", string.IsNullOrEmpty(AppState.CityFleetSettings.SettlementServiceApiKeyValue) ? string.Empty : "***" } }.ToDictionary("info"));
                    _hasSettlementEndPointReported = true;
                }

                var json = JsonConvert.SerializeObject(trip, _jsonSettings);
                using (HttpContent requestContent = new StringContent(json, System.Text.Encoding.UTF8, "application/json"))
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, BaseUri + AppState.CityFleetSettings.SettlementServiceTripDataApi) { Content = requestContent })
                {
                    requestMessage.Headers.Add(AppState.CityFleetSettings.SettlementServiceApiKeyName, AppState.CityFleetSettings.SettlementServiceApiKeyValue);
                    var response = await _httpClient.SendAsync(requestMessage);
                    // Only a success status removes the trip; any other status leaves it at the
                    // head for the next attempt.
                    if (response.IsSuccessStatusCode)
                    {
                        // Stored payment responses and meter diagnostics are deleted only after
                        // the trip has left the queue, and the helpers swallow any failures.
                        await PopTripDataAsync();
                        
                        // delete pax payment response to save storage space
                        CleanUpPaxPaymentResponse(trip);
                        
                        // delete meter diagnostic data to save storage space
                        CleanUpMeterDiagnostic(trip);
                    }

                    var event1 = response.IsSuccessStatusCode ? "completed" : "error;";
                    // The report carries the HTTP status code and reason phrase along with the
                    // trip data.
                    AppState.AppAnalytics.Report(response.IsSuccessStatusCode ? AppAnalyticsType.Info : AppAnalyticsType.Error, AppAnalyticsEvent.SettlementService.ToString(), $"{TryGetVehicleAndDriverNumber(trip)}Settlement service trip data upload {event1} - {response.ReasonPhrase}", trip?.ToDictionary((int)response.StatusCode, response.ReasonPhrase ?? string.Empty)?.ToDictionary("settlement"));
                    Logger.LogInformation(EventName, $"{prefix} Settlement service trip data upload {event1} - {response.ReasonPhrase}", new Dictionary<string, object> { { "Data", json } });
                }
            }
            catch (Exception exc)
            {
                // An exception, such as a network failure or an unparsable URI, leaves the trip
                // queued, just like a failed status.
                AppState.AppAnalytics.ReportError(AppAnalyticsEvent.SettlementService, exc.Message);
                Logger.LogException(EventName, $"{prefix} Exception on uploading settlement service trip data", exc);
            }
            finally
            {
                // Every attempt, successful or not, ends with a one-minute pause before the lock
                // is released, so uploads start at least a minute apart.
                await Task.Delay(60000);
                _sendLock.Release();
                // Checks again after releasing the lock, so the next queued trip is sent, or the
                // same one again after a failure.
                CheckPendingTripData();
            }
        }

        #endregion
    }
}
