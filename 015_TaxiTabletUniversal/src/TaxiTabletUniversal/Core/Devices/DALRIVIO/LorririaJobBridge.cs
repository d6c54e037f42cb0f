/*
 * Connects the tablet to an external job-booking service that hands out a job for a PIN the driver
 * types in. SetConfigurationParameters must run first, because it fills the server URLs, API
 * paths, auth type, PIN length limits and dialog texts that the public properties and both request
 * methods read. RequestJobAsync posts the PIN with vehicle, driver and GPS data. Under token auth
 * it first reuses the token kept in AppState.Storage, calling RequestTokenAsync to fetch and save
 * a new one when the stored one is missing, expired or empty. ValidateReceivedJob later checks a
 * job's order number against the PIN that was requested. Every outcome is logged through the two
 * trace-data helpers, with the driver PIN zeroed in the logged request body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Message.Enums;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO
{
    using JsonSerializer = System.Text.Json.JsonSerializer;
    /// <summary>
    /// The LORRIRIA job bridge device for integration with LORRIRIA job booking API.
    /// </summary>
    public class LorririaJobBridge : Device, IDisposable, IJobBridge
    {
        /// <summary>
        /// Event name passed to every Logger call in this class, so all of its log entries group
        /// under one name.
        /// </summary>
        private const string EventName = "LorririaJobBridge";

        /// <summary>
        /// The fields from here to _rejectJobReason start as null, zero or the enum default. Each
        /// changes only when SetConfigurationParameters receives the matching key.
        /// </summary>
        private string _client;
        private string _authServerUrl;
        private string _pinServerUrl;
        private string _apiKeyHeader;
        private string _apiKeyValue;
        private string _getTokenApi;
        private string _getJobApi;
        /// <summary>
        /// Only exposed through MeterOnTimeoutSeconds; an unparsable config value leaves it at 0,
        /// which the property documents as indefinite.
        /// </summary>
        private int _meterOnTimeoutSeconds;
        private string _jobOrderNumberSeparator;
        /// <summary>
        /// Returned as the rejection reason by ValidateReceivedJob whenever the order number does
        /// not match the PIN.
        /// </summary>
        private JobNotSuitableRequest.NotSuitableReasonType _rejectJobReason;

        /// <summary>
        /// Both lengths stay 0 until a PININPUTLENGTH entry supplies parseable numbers.
        /// </summary>
        private int _pinMinInputLength;
        private int _pinMaxInputLength;
        private string _menuName = "Trip Pin";
        private string _tileName = "Trip Pin";
        /// <summary>
        /// A flags value that IsShowInMenu and IsShowInTile test with HasFlag.
        /// </summary>
        private JobBridgeOption _accessOption = JobBridgeOption.Both;
        private JobBridgeAuth _authType = JobBridgeAuth.None;
        private string _pinInputTitle = "LORRIRIA Trip PIN";
        private string _pinInputMessage = "Enter the PIN to request job";
        private string _alertTitle = "LORRIRIA Trip PIN";
        private string _alertMessage = "Server is not responding. Please try again later.";
        private string _jobTimeoutTitle = "LORRIRIA Trip PIN";
        private string _jobTimeoutMessage = "The request has timed out. Please try again.";
        /// <summary>
        /// The doubled braces inside the interpolated string produce literal {0} and {1}
        /// placeholders, so the result is a composite format string that whoever displays it must
        /// fill in.
        /// </summary>
        private string _waitingPinJobMessage = $"Requested PIN {{0}} for {{1}}";

        /// <summary>
        /// One shared options instance is used to write the auth and job requests and to read their
        /// responses. Property names are written camelCase and read case-insensitively, enums
        /// travel as their names, get-only members are skipped, and relaxed escaping leaves
        /// characters such as non-ASCII text unescaped.
        /// </summary>
        private static readonly JsonSerializerOptions JsonOptions = new()
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.Never,
            IgnoreReadOnlyProperties = true,
            IgnoreReadOnlyFields = true,
            IncludeFields = false,
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            PropertyNameCaseInsensitive = true,
            WriteIndented = false,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            Converters = { new JsonStringEnumConverter() }
        };


        /// <summary>
        /// Initializes a new instance of the <see cref="LorririaJobBridge"/> class.
        /// </summary>
        public LorririaJobBridge()
        {
        }


        /// <summary>
        /// Gets the device role.
        /// </summary>
        public override DeviceRole DeviceRoles => DeviceRole.None;

        /// <summary>
        /// Gets the bridge name.
        /// </summary>
        public override string DeviceName => "LORRIRIA Job Bridge";

        /// <summary>
        /// Gets a value indicating whether the job bridge is ready.
        /// </summary>
        public override bool IsConnected => true;

        /// <summary>
        /// Gets a value indicating the disposing state.
        /// </summary>
        public bool IsDisposing { get; private set; }

        /// <summary>
        /// Gets a value indicating the disposed state.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets a value indicating whether to show in menu.
        /// </summary>
        public bool IsShowInMenu => _accessOption.HasFlag(JobBridgeOption.Menu);

        /// <summary>
        /// Gets a value indicating whether to show in tile (home page).
        /// </summary>
        public bool IsShowInTile => _accessOption.HasFlag(JobBridgeOption.Tile);

        /// <summary>
        /// Gets the name to show in menu.
        /// </summary>
        public string MenuName => _menuName;

        /// <summary>
        /// Gets the name to show in tile.
        /// </summary>
        public string TileName => _tileName;

        /// <summary>
        /// Gets the minimum length of the requested job pin.
        /// </summary>
        public int PinMinInputLength => _pinMinInputLength;

        /// <summary>
        /// Gets the maximum length of the requested job pin.
        /// </summary>
        public int PinMaxInputLength => _pinMaxInputLength;

        /// <summary>
        /// Gets the title of the input requested job pin dialog.
        /// </summary>
        public string PinInputTitle => _pinInputTitle ?? string.Empty;

        /// <summary>
        /// Gets the message of the input requested job pin dialog.
        /// </summary>
        public string PinInputMessage => _pinInputMessage ?? string.Empty;

        /// <summary>
        /// Gets the title of the waiting requested job pin dialog.
        /// </summary>
        public string AlertTitle => _alertTitle ?? string.Empty;

        /// <summary>
        /// Gets the message of the waiting requested job pin dialog.
        /// </summary>
        public string AlertMessage => _alertMessage ?? string.Empty;

        /// <summary>
        /// Gets the title of the job timeout dialog.
        /// </summary>
        public string JobTimeoutTitle => _jobTimeoutTitle ?? string.Empty;

        /// <summary>
        /// Gets the message of the job timeout dialog.
        /// </summary>
        public string JobTimeoutMessage => _jobTimeoutMessage ?? string.Empty;

        /// <summary>
        /// Gets the message of the waiting requested job pin dialog.
        /// </summary>
        public string WaitingPinJobMessage => _waitingPinJobMessage ?? string.Empty;

        /// <summary>
        /// Gets the meter on timeout in seconds, where 0 is indefinite.
        /// </summary>
        public int MeterOnTimeoutSeconds => _meterOnTimeoutSeconds;


        /// <summary>
        /// Dispose resources.
        /// </summary>
        /// <param name="disposing">Whether called from dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless; the only state this class releases is the
            // IsDisposed flag.
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            // The disposing flag is always true here. Nothing else in this class reads IsDisposed.
            Dispose(true);
        }

        /// <summary>
        /// Sets the device configuration parameters associated with the specified config ID.
        /// </summary>
        /// <param name="configParameters">The device configuration parameters.</param>
        public override void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            // The base class sees the raw list first; this class then parses the same entries for
            // its own keys.
            base.SetConfigurationParameters(configParameters);
            try
            {
                // Each entry is split at its first '=' and keyed by its upper-cased first piece, so keys
                // match in any case. The value is the rest. A repeated key makes
                // ToDictionary throw; the catch below logs it, and no setting from this call is
                // applied.
                var dp = configParameters?.Select(i => i.Split('=', 2)).ToDictionary(i => i.First().ToUpper(), i => i.Last());

                // A null parameter list skips all assignments, but the host lookups and the
                // summary log below still run with the current field values. An entry without '='
                // yields a single piece, so its value equals its own unmodified text.
                if (dp != null)
                {
                    foreach (var property in dp)
                    {
                        // Keys not listed here are ignored, and any setting whose key is absent
                        // keeps its earlier value, so a later call only overrides what it
                        // contains.
                        switch (property.Key)
                        {
                            case "CLIENT":
                                _client = property.Value;
                                break;
                            case "MENUNAME":
                                _menuName = property.Value;
                                break;
                            case "TILENAME":
                                _tileName = property.Value;
                                break;
                            case "ACCESSOPTION":
                                // Parsing ignores case and, as Enum.TryParse does, also accepts
                                // numbers or comma-joined names, for example "menu,tile". Anything
                                // unparsable falls back to Both rather than to the previous value.
                                _accessOption = Enum.TryParse<JobBridgeOption>(property.Value, true, out JobBridgeOption option) ? option : JobBridgeOption.Both;
                                break;
                            case "METERONTIMEOUTSECONDS":
                                // For example "30" gives 30, while "abc" or an empty value gives
                                // 0.
                                _meterOnTimeoutSeconds = int.TryParse(property.Value, out int seconds) ? seconds : 0;
                                break;
                            case "JOBORDERNUMBERSEPARATOR":
                                _jobOrderNumberSeparator = property.Value;
                                break;
                            case "REJECTJOBREASON":
                                // Unlike the other enum settings, this parse is case-sensitive, so
                                // a name in the wrong case falls back to the enum default.
                                _rejectJobReason = Enum.TryParse<JobNotSuitableRequest.NotSuitableReasonType>(property.Value, out JobNotSuitableRequest.NotSuitableReasonType reason) ? reason : default(JobNotSuitableRequest.NotSuitableReasonType);
                                break;
                            case "PININPUTLENGTH":
                                // "4,6" gives min 4 and max 6. "4" gives min 4 and max 0. "4,6,8"
                                // ignores the 8. An empty value splits into one empty piece, which
                                // fails to parse and gives 0 and 0.
                                string[] pinInputLength = property.Value.Split(',');
                                bool isPinMinMaxLengthParametersArrSize = pinInputLength?.Length > 0;

                                bool isPinMinLengthParameter = isPinMinMaxLengthParametersArrSize && pinInputLength?.Length >= 1;
                                // int.TryParse allows surrounding spaces, so "4, 6" also yields 4
                                // and 6.
                                _pinMinInputLength = isPinMinLengthParameter && int.TryParse(pinInputLength[0], out int pinMinLength) ? pinMinLength : 0;

                                bool isPinMaxLengthParameter = isPinMinMaxLengthParametersArrSize && pinInputLength?.Length >= 2;
                                _pinMaxInputLength = isPinMaxLengthParameter && int.TryParse(pinInputLength[1], out int pinMaxLength) ? pinMaxLength : 0;
                                break;
                            case "PININPUTTITLE":
                                _pinInputTitle = property.Value;
                                break;
                            case "PININPUTMESSAGE":
                                _pinInputMessage = property.Value;
                                break;
                            case "ALERTTITLE":
                                _alertTitle = property.Value;
                                break;
                            case "ALERTMESSAGE":
                                _alertMessage = property.Value;
                                break;
                            case "JOBTIMEOUTTITLE":
                                _jobTimeoutTitle = property.Value;
                                break;
                            case "JOBTIMEOUTMESSAGE":
                                // Only this message turns a literal backslash-n sequence into a
                                // real line break. For example "Try\nagain" typed as backslash and
                                // n becomes two lines. Once such a sequence is present, every
                                // other backslash is removed too; without one, the value is kept
                                // exactly as given.
                                _jobTimeoutMessage = property.Value.IndexOf("\\n") != -1 ? property.Value.Replace("\\n", "\n").Replace("\\", "") : property.Value;
                                break;
                            case "WAITINGPINJOBMESSAGE":
                                _waitingPinJobMessage = property.Value;
                                break;
                            case "AUTHSERVERURL":
                                _authServerUrl = property.Value;
                                break;
                            case "PINSERVERURL":
                                _pinServerUrl = property.Value;
                                break;
                            case "AUTHTYPE":
                                _authType = Enum.TryParse<JobBridgeAuth>(property.Value, true, out JobBridgeAuth auth) ? auth : JobBridgeAuth.None;
                                break;
                            case "APIKEYHEADER":
                                _apiKeyHeader = property.Value;
                                break;
                            case "APIKEYVALUE":
                                _apiKeyValue = property.Value;
                                break;
                            case "TOKENAPI":
                                _getTokenApi = property.Value;
                                break;
                            case "JOBAPI":
                                _getJobApi = property.Value;
                                break;
                        }
                    }
                }

                // Only the host part of each URL goes into the Data block. A non-empty value that
                // is not an absolute URI makes new Uri throw, which skips the summary log, though
                // the fields assigned above stay set.
                string authServerHost = !string.IsNullOrEmpty(_authServerUrl) ? new Uri(_authServerUrl)?.Host : _authServerUrl;
                string pinServerHost = !string.IsNullOrEmpty(_pinServerUrl) ? new Uri(_pinServerUrl)?.Host : _pinServerUrl;
                Logger.LogInformation(EventName, $"Configured auth server {_authServerUrl}, pin server {_pinServerUrl} with {_authType} authentication", new Dictionary<string, object>
                {
                    { "Data", new Dictionary<string, object>
                    {
                        { "Client", _client },
                        { "MenuName", _menuName },
                        { "TileName", _tileName },
                        { "AccessOption", _accessOption },
                        { "AuthType", _authType },
                        { "ApiKeyHeader", _apiKeyHeader },
                        { "ApiKeyValue", string.IsNullOrEmpty(_apiKeyValue) ? _apiKeyValue : "****" },
                        { "AuthServerUrl", authServerHost },
                        { "PinServerUrl", pinServerHost },
                        { "GetTokenApi", _getTokenApi },
                        { "GetJobApi", _getJobApi },
                        { "MeterOnTimeoutSeconds", _meterOnTimeoutSeconds },
                        { "JobOrderNumberSeparator", _jobOrderNumberSeparator },
                        { "RejectJobReason", _rejectJobReason },
                        { "PinInputLength", $"{_pinMinInputLength},{_pinMaxInputLength}" },
                        { "PinInputTitle", _pinInputTitle },
                        { "PinInputMessage", _pinInputMessage },
                        { "AlertTitle", _alertTitle },
                        { "AlertMessage", _alertMessage },
                        { "JobTimeoutTitle", _jobTimeoutTitle },
                        { "JobTimeoutMessage", _jobTimeoutMessage },
                        { "WaitingPinJobMessage", _waitingPinJobMessage },
                        { "DebugLogging", IsDebugLoggingEnabled },
                    } },
                });
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller gets no signal that
                // configuration went wrong.
                Logger.LogException(EventName, $"Error on {nameof(SetConfigurationParameters)}, {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Request to login to the api.
        /// </summary>
        public virtual async Task<bool> RequestTokenAsync()
        {
            // The URL is built before the try block so the catch can log it. It is empty when
            // either the auth server URL or the token path is unset.
            string apiUrl = GetApiUrl(_getTokenApi, true);
            try
            {
                // Under API key or no auth there is nothing to log in to, so this reports success
                // without any network call, and callers can proceed.
                if (_authType != JobBridgeAuth.Token)
                {
                    return true;
                }

                // A driver who has not signed on with a positive number and PIN gets false without
                // a request being sent.
                if (AppState.Vehicle.DriverNumber <= 0 || AppState.Vehicle.DriverPIN <= 0)
                {
                    return false;
                }

                AuthRequest authRequest = new()
                {
                    DriverNumber = AppState.Vehicle.DriverNumber,
                    DriverPin = AppState.Vehicle.DriverPIN,
                    DispatchSystemId = AppState.Vehicle.SystemId,
                    CityId = AppState.Vehicle.CityId
                };

                var json = JsonSerializer.Serialize(authRequest, JsonOptions);
                // A second serialization with DriverPin set to 0 is used only for logging, so the
                // real PIN never reaches the logs.
                var logJson = JsonSerializer.Serialize(new AuthRequest()
                {
                    DriverNumber = authRequest.DriverNumber,
                    DriverPin = 0,
                    DispatchSystemId = authRequest.DispatchSystemId,
                    CityId = authRequest.CityId
                }, JsonOptions);
                using HttpClient httpClient = new HttpClient();
                using HttpContent requestContent = new StringContent(json, Encoding.UTF8, "application/json");
                using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, apiUrl);
                requestMessage.Content = requestContent;
                HttpResponseMessage response = await httpClient.SendAsync(requestMessage);
                if (response == null)
                {
                    // Result codes in the trace data follow one pattern: 204 for no or empty
                    // content, 422 for an unparsable body, 200 for success, the HTTP status for a
                    // failed call and 500 for an exception. Status is -1 when no HTTP status is
                    // known.
                    Logger.LogWarning(EventName, "Request auth token api response is null", GetAuthTokenTraceData(apiUrl, -1, logJson, null, 204));
                    return false;
                }

                var responseContent = response.Content != null ? await response.Content.ReadAsStringAsync() : string.Empty;
                if (response.IsSuccessStatusCode)
                {
                    if (string.IsNullOrEmpty(responseContent))
                    {
                        Logger.LogWarning(EventName, "Request auth token api response is empty", GetAuthTokenTraceData(apiUrl, (int)response.StatusCode, logJson, null, 204));
                        return false;
                    }

                    // A body of literal null deserializes to null and is handled below; malformed
                    // JSON throws and ends in the catch.
                    AuthResponse authResponse = JsonSerializer.Deserialize<AuthResponse>(responseContent, JsonOptions);
                    if (authResponse == null)
                    {
                        Logger.LogWarning(EventName, "Failed to parse request auth token api response", GetAuthTokenTraceData(apiUrl, (int)response.StatusCode, logJson, responseContent, 422));
                        return false;
                    }

                    // Tokens longer than 12 characters are logged as their first 6 and last 6
                    // characters around "****". A 20-character token, for instance, shows 12 of
                    // its characters. Shorter tokens are logged as an empty string.
                    string tokenLogged = !string.IsNullOrEmpty(authResponse.Token) && authResponse.Token.Length > 12 ? $"{authResponse.Token.Substring(0, 6)}****{authResponse.Token.Substring(authResponse.Token.Length - 6, 6)}" : string.Empty;
                    // With debug logging enabled the raw response, including the full token, is
                    // logged; otherwise a hand-built summary holding the masked token and the
                    // expiry is logged.
                    Logger.LogInformation(EventName, "Request auth token api success", GetAuthTokenTraceData(apiUrl, (int)response.StatusCode, logJson, IsDebugLoggingEnabled ? responseContent : $"{{\"Token\":\"{tokenLogged}\",\"Expiry\":{authResponse.Expiry}}}", 200));
                    // The saved response is what RequestJobAsync reads back from storage to build
                    // its bearer header.
                    AppState.Storage.SaveJobBridgeAuthResponse(authResponse);
                    return true;
                }
                else
                {
                    // A non-success status falls through to the final return false.
                    Logger.LogWarning(EventName, "Request auth token api failed", GetAuthTokenTraceData(apiUrl, (int)response.StatusCode, logJson, responseContent, (int)response.StatusCode));
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, $"Error on {nameof(RequestTokenAsync)}, {ex.Message}", ex, GetAuthTokenTraceData(apiUrl, -1, null, null, 500));
            }

            return false;
        }

        /// <summary>
        /// Request to get the job from the api.
        /// </summary>
        public virtual async Task<(bool isSuccess, string message, string[] errors)> RequestJobAsync(int pin)
        {
            // Built outside the try block so the catch can log it; the URL is empty if the pin
            // server URL or the job path is unset.
            var apiUrl = GetApiUrl(_getJobApi, false);
            try
            {
                // The fleet name is looked up by the vehicle's primary fleet sequence number;
                // anything that lookup throws ends in the catch and returns a failure.
                var city = AppState.ConfigModules.FleetsSettings != null ? AppState.ConfigModules.FleetsSettings[AppState.Vehicle.PrimaryFleetSequenceNumber].FleetName : string.Empty;
                // A null description list becomes an empty list, so the request never sends null
                // working conditions.
                var workingConditions = AppState.Vehicle.WorkingConditions.GetDescriptions(false) ?? new List<string>();

                JobRequest jobRequest = new()
                {
                    BookingPin = pin,
                    DispatchSystemId = AppState.Vehicle.SystemId,
                    CityId = AppState.Vehicle.CityId,
                    PrimaryFleetSequence = AppState.Vehicle.PrimaryFleetSequenceNumber,
                    PrimaryFleetName = city,
                    DriverNumber = AppState.Vehicle.DriverNumber,
                    DriverPin = AppState.Vehicle.DriverPIN,
                    CarNumber = AppState.Vehicle.CarNumber,
                    Latitude = AppState.Location.Current.GpsLocation.Latitude,
                    Longitude = AppState.Location.Current.GpsLocation.Longitude,
                    WorkingConditions = workingConditions
                };

                using (HttpClient httpClient = new HttpClient())
                {
                    if (_authType == JobBridgeAuth.Token)
                    {
                        var authToken = AppState.Storage.RetrieveJobBridgeAuthResponse();
                        // The stored token is reused until it is missing, expired or empty. Only
                        // then is a new token fetched, and storage is read again to pick it up.
                        if (authToken == null || authToken.IsExpired || !authToken.HasToken)
                        {
                            if (!await RequestTokenAsync())
                            {
                                // When login fails, the job API is never called, and the caller
                                // gets the same result as for an unusable response.
                                return (false, null, null);
                            }
                            authToken = AppState.Storage.RetrieveJobBridgeAuthResponse();
                        }

                        // The bearer header is set to whatever token storage returned after the
                        // refresh.
                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken?.Token);
                    }
                    else if (_authType == JobBridgeAuth.ApiKey)
                    {
                        // The API key header name and value both come from configuration, with
                        // null replaced by an empty string.
                        httpClient.DefaultRequestHeaders.Add(_apiKeyHeader ?? string.Empty, _apiKeyValue ?? string.Empty);
                    }

                    var json = JsonSerializer.Serialize(jobRequest, JsonOptions);
                    // As with the token request, a copy with DriverPin zeroed is serialized only
                    // for the logs.
                    var logJson = JsonSerializer.Serialize(new JobRequest()
                    {
                        BookingPin = jobRequest.BookingPin,
                        DispatchSystemId = jobRequest.DispatchSystemId,
                        CityId = jobRequest.CityId,
                        PrimaryFleetSequence = jobRequest.PrimaryFleetSequence,
                        PrimaryFleetName = jobRequest.PrimaryFleetName,
                        DriverNumber = jobRequest.DriverNumber,
                        DriverPin = 0,
                        CarNumber = jobRequest.CarNumber,
                        Latitude = jobRequest.Latitude,
                        Longitude = jobRequest.Longitude,
                        WorkingConditions = jobRequest.WorkingConditions
                    }, JsonOptions);
                    using (HttpContent requestContent = new StringContent(json, Encoding.UTF8, "application/json"))
                    {
                        using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, apiUrl))
                        {
                            requestMessage.Content = requestContent;
                            HttpResponseMessage response = await httpClient.SendAsync(requestMessage);
                            if (response == null)
                            {
                                Logger.LogWarning(EventName, "Request job api response is null", GetRequestJobTraceData(apiUrl, -1, logJson, null, pin, 204));
                                return (false, null, null);
                            }

                            var responseContent = response.Content != null ? await response.Content.ReadAsStringAsync() : string.Empty;
                            // Unlike RequestTokenAsync, the body is checked and parsed before the
                            // status code. A failed call with an empty body therefore returns no
                            // message, while a failed call with a parsable body still returns its
                            // message and errors.
                            if (string.IsNullOrEmpty(responseContent))
                            {
                                Logger.LogWarning(EventName, "Request job api response is empty", GetRequestJobTraceData(apiUrl, (int)response.StatusCode, logJson, null, pin, 204));
                                return (false, null, null);
                            }

                            JobResponse jobResponse = JsonSerializer.Deserialize<JobResponse>(responseContent, JsonOptions);
                            if (jobResponse == null)
                            {
                                Logger.LogWarning(EventName, "Failed to parse request job api response", GetRequestJobTraceData(apiUrl, (int)response.StatusCode, logJson, responseContent, pin, 422));
                                return (false, null, null);
                            }

                            // The status decides only the log level and the success flag; the
                            // parsed message is returned either way.
                            if (response.IsSuccessStatusCode)
                            {
                                Logger.LogInformation(EventName, "Request job api success", GetRequestJobTraceData(apiUrl, (int)response.StatusCode, logJson, responseContent, pin, 200));
                            }
                            else
                            {
                                Logger.LogWarning(EventName, "Request job api failed", GetRequestJobTraceData(apiUrl, (int)response.StatusCode, logJson, responseContent, pin, (int)response.StatusCode));
                            }

                            // Whenever a response was parsed, errors is never null: a missing list
                            // becomes an empty array. The (false, null, null) result marks every
                            // case where no usable response was read.
                            return (response.IsSuccessStatusCode, jobResponse.Message, jobResponse.Errors?.ToArray() ?? Array.Empty<string>());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, $"Error on {nameof(RequestJobAsync)}, {ex.Message}", ex, GetRequestJobTraceData(apiUrl, -1, null, null, pin, 500));
            }

            // Reached after an exception; the catch has already logged it.
            return (false, null, null);
        }

        /// <summary>
        /// Validates received job.
        /// </summary>
        public virtual bool ValidateReceivedJob(string jobOrderNumber, string requestedJobPin, out JobNotSuitableRequest.NotSuitableReasonType reason)
        {
            // The configured reject reason is preset, so every path that returns false reports it,
            // including when either argument is null or empty.
            reason = _rejectJobReason;
            if (!string.IsNullOrEmpty(jobOrderNumber) && !string.IsNullOrEmpty(requestedJobPin))
            {
                // With no separator the whole order number must equal the PIN, ignoring case and
                // without trimming, for example "1234" against "1234".
                if (string.IsNullOrEmpty(_jobOrderNumberSeparator))
                {
                    if (requestedJobPin.Equals(jobOrderNumber, StringComparison.OrdinalIgnoreCase))
                    {
                        reason = JobNotSuitableRequest.NotSuitableReasonType.None;
                        return true;
                    }
                }
                else
                {
                    // With a separator such as "-", "1234 -7" splits into "1234 " and "7", and the
                    // trimmed first part "1234" is compared. If the separator does not occur, the
                    // first part is the whole order number.
                    var parts = jobOrderNumber.Split(_jobOrderNumberSeparator);
                    if (parts[0].Trim().Equals(requestedJobPin, StringComparison.OrdinalIgnoreCase))
                    {
                        reason = JobNotSuitableRequest.NotSuitableReasonType.None;
                        return true;
                    }
                }
            }

            return false;
        }

        private string GetApiUrl(string api, bool auth)
        {
            return auth ?
                !string.IsNullOrEmpty(_authServerUrl) && !string.IsNullOrEmpty(api) ? _authServerUrl.TrimEnd('/') + '/' + api.TrimStart('/') : string.Empty :
                !string.IsNullOrEmpty(_pinServerUrl) && !string.IsNullOrEmpty(api) ? _pinServerUrl.TrimEnd('/') + '/' + api.TrimStart('/') : string.Empty;
        }

        /// <summary>
        /// Wraps the auth trace fields in an outer "Data" entry, the same shape the configuration
        /// summary log uses. Result is the code the caller chose and Status is the HTTP status or
        /// -1.
        /// </summary>
        internal static Dictionary<string, object> GetAuthTokenTraceData(string url, int status, string request, string response, int result)
        {
            return new Dictionary<string, object>
            {
                { "Data", new Dictionary<string, object>()
                {
                    { "Module", "auth" },
                    { "Result", result },
                    { "Server", url },
                    { "Status", status },
                    { "Request", request },
                    { "Response", response }
                } },
            };
        }

        /// <summary>
        /// Same shape as GetAuthTokenTraceData, tagged with the "pin" module and also carrying the
        /// PIN that was requested.
        /// </summary>
        internal static Dictionary<string, object> GetRequestJobTraceData(string url, int status, string request, string response, int pin, int result)
        {
            return new Dictionary<string, object>
            {
                { "Data", new Dictionary<string, object>()
                {
                    { "Module", "pin" },
                    { "Result", result },
                    { "Server", url },
                    { "Status", status },
                    { "Request", request },
                    { "Response", response },
                    { "RequestedJobPin", pin },
                } },
            };
        }
    }
}
