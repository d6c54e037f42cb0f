/*
 * Looks up this device's record on a Knox server and broadcasts it to the rest of the app.
 * SetConfigurationParameters stores the server URL and OAuth client settings and then starts a
 * lookup without waiting for it. A system message reporting the SIM as Ready starts another
 * lookup. Each lookup reads the device's Google Services Framework id, posts the client
 * credentials for a fresh access token (no token is kept between lookups), and then posts the id
 * with that token as a Bearer header. Every failed step writes one structured log record with
 * Module, Result, Server, Status, Request and Response keys and ends the lookup without throwing.
 * The message subscription is made in the constructor and removed by Dispose.
 */
using CommunityToolkit.Mvvm.Messaging;
using MvvmCross;
using System.Net.Http.Headers;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities.SamsungKnox;
using TaxiTabletUniversal.Message.Enums;
using TaxiTabletUniversal.Message.Events;
using TaxiTabletUniversal.Message.Interfaces;
using TaxiTabletUniversal.Plugins;
using SKneSystem = TaxiTabletUniversal.Message.Enums.System;
using SamsungKnoxMessageType = TaxiTabletUniversal.Message.Enums.SamsungKnox;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO
{
    using JsonSerializer = System.Text.Json.JsonSerializer;
    /// <summary>
    /// Reports itself as always connected and holds no live connection; the four settings fields
    /// are the only state the lookups read.
    /// </summary>
    public class SamsungKnox : Device, IDisposable
    {
        /// <summary>
        /// Category name passed to every log call from this class.
        /// </summary>
        private const string EventName = "SamsungKnox";
        /// <summary>
        /// Compared without regard to case against the text of a SIM system message's data.
        /// </summary>
        private const string SimReadyState = "Ready";

        /// <summary>
        /// Null when no IoC provider is available; the subscribe and unsubscribe calls use ?. and
        /// are skipped in that case.
        /// </summary>
        private readonly IMessageService _messageService;

        /// <summary>
        /// Static, so every instance shares one options object. Property names are matched without
        /// regard to case when reading, and enum values are read from their string names.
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

        public override DeviceRole DeviceRoles => DeviceRole.SamsungKnox;
        public override string DeviceName => "Samsung Knox";
        /// <summary>
        /// Fixed at true, whether or not the server has ever answered.
        /// </summary>
        public override bool IsConnected => true;

        public bool IsDisposing { get; private set; }
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Each setting stays empty until a matching configuration entry is supplied. An empty
        /// server URL makes GetApiUrl return an empty string for both endpoints.
        /// </summary>
        private string _serverUrl = string.Empty;
        private string _grantType = string.Empty;
        private string _clientId = string.Empty;
        private string _clientSecret = string.Empty;

        public SamsungKnox()
        {
            // Resolved once here, before the subscription below uses it.
            _messageService = Mvx.IoCProvider?.Resolve<IMessageService>();
            SubscribeMonitorDeviceEvents();
        }

        #region IDisposable

        /// <summary>
        /// A second call returns at the first check. Only the disposing path removes the message
        /// subscription; IsDisposed is set either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                UnsubscribeMonitorDeviceEvents();
            }

            IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion IDisposable

        /// <summary>
        /// The base class receives the raw entries first. Only the four known keys are stored here;
        /// any other key is skipped by the switch. A key that appears twice makes the whole set be
        /// rejected and leaves all earlier values unchanged.
        /// </summary>
        public override void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            base.SetConfigurationParameters(configParameters);

            try
            {
                // Each entry is split on its first '=' only, and the key is the first piece and
                // the value is the rest, so a value may itself contain '='.
                // An entry with no '=' maps its text to itself. A repeated key makes
                // ToDictionary throw, which the catch below logs, and then none of the settings
                // are applied.
                Dictionary<string, string>? config = configParameters?.Select(i => i.Split('=', 2)).ToDictionary(i => i.First(), i => i.Last());

                if (config != null)
                {
                    foreach (var item in config)
                    {
                        // Keys are upper-cased before matching, so "serverUrl" and "SERVERURL"
                        // both match. Keys are not trimmed, so " ServerUrl" with a leading space
                        // matches nothing, while values are trimmed.
                        switch (item.Key.ToUpper())
                        {
                            case "SERVERURL":
                                _serverUrl = item.Value?.Trim() ?? string.Empty;
                                continue;

                            case "GRANTTYPE":
                                _grantType = item.Value?.Trim() ?? string.Empty;
                                continue;

                            case "CLIENTID":
                                _clientId = item.Value?.Trim() ?? string.Empty;
                                continue;

                            case "CLIENTSECRET":
                                _clientSecret = item.Value?.Trim() ?? string.Empty;
                                continue;
                        }
                    }
                }

                // The secret is logged only as "****", or as an empty string when it was not
                // given, so the log shows whether it is set without revealing it.
                Logger.LogInformation(EventName, "Initialise configuration", new Dictionary<string, object>
                {
                    {
                        "Data", new Dictionary<string, object>
                        {
                            { "ServerUrl", _serverUrl },
                            { "GrantType", _grantType },
                            { "ClientId", _clientId },
                            { "ClientSecret", string.IsNullOrEmpty(_clientSecret) ? string.Empty : "****" }
                        }
                    }
                });

                // Started without await, so this method returns before the lookup ends and the
                // catch below does not see the lookup's failures; the lookup logs those itself.
                RequestDeviceInfoAsync().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Logger.LogException(EventName, $"Exception in {nameof(SetConfigurationParameters)}, " + e.Message, e);
            }
        }

        private void SubscribeMonitorDeviceEvents()
        {
            // Registers this instance as the recipient, which is the key UnsubscribeAllMessages
            // uses to remove it later.
            _messageService?.SubscribeMessage<SystemMessageEventArgs>(this, SystemMessageHandler);
        }

        private void UnsubscribeMonitorDeviceEvents()
        {
            _messageService?.UnsubscribeAllMessages(this);
        }

        /// <summary>
        /// The steps run in a fixed order: version check, framework id, token, device request. Each
        /// one returns early with a warning, except the version check, which returns silently on
        /// Android 35 or later. With no ServerUrl set, the token request fails inside
        /// RequestTokenAsync and yields null, so the lookup stops at the token warning and never
        /// sends the device request.
        /// </summary>
        private async Task RequestDeviceInfoAsync()
        {
            if (OperatingSystem.IsAndroidVersionAtLeast(35))
                return;

            string googleServiceFrameworkId = GetGoogleServiceFrameworkId();

            if (string.IsNullOrEmpty(googleServiceFrameworkId))
            {
                Logger.LogWarning(EventName, "Invalid Google Service fFramework identity", null);
                return;
            }

            string accessToken = await RequestTokenAsync();

            if (string.IsNullOrEmpty(accessToken))
            {
                Logger.LogWarning(EventName, "Invalid Samsung Knox EMM API OAuth token", null);
                return;
            }

            // Read before the try so the catch can log which server was called.
            string requestUrl = GetApiUrl(false);

            try
            {
                // Form body with the single field the device endpoint is asked by.
                string request = $"googleDeviceId={googleServiceFrameworkId}";

                using HttpClient httpClient = new HttpClient();

                // The token from RequestTokenAsync authorises this call only; a new client and
                // header are built for each lookup.
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                using HttpContent requestContent = new StringContent(request, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded");

                using HttpRequestMessage requestMessage = new(HttpMethod.Post, requestUrl)
                {
                    Content = requestContent
                };

                HttpResponseMessage httpResponseMessage = await httpClient.SendAsync(requestMessage);

                // A missing response is logged with Status -1 to tell it apart from a real HTTP
                // status.
                if (httpResponseMessage == null)
                {
                    Logger.LogWarning(EventName, "Request device information api response is null", new Dictionary<string, object>
                    {
                        {
                            "Data", new Dictionary<string, object>
                            {
                                { "Module", "info" },
                                { "Result", 204 },  // No Content
                                { "Server", requestUrl },
                                { "Status", -1 },
                                { "Request", request },
                                { "Response", null }
                            }
                        }
                    });

                    return;
                }

                // The body is read before the status check, so a failed call's body is logged as
                // well.
                string response = httpResponseMessage.Content != null
                    ? await httpResponseMessage.Content.ReadAsStringAsync()
                    : string.Empty;

                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    // A success status with no body is logged with Result 204 and nothing is
                    // broadcast.
                    if (string.IsNullOrEmpty(response))
                    {
                        Logger.LogWarning(EventName, "Request device information api response is empty", new Dictionary<string, object>
                        {
                            {
                                "Data", new Dictionary<string, object>
                                {
                                    { "Module", "info" },
                                    { "Result", 204 },  // No Content
                                    { "Server", requestUrl },
                                    { "Status", (int) httpResponseMessage.StatusCode },
                                    { "Request", request },
                                    { "Response", null }
                                }
                            }
                        });

                        return;
                    }

                    // Malformed JSON makes Deserialize throw, and the catch below logs it with
                    // Result 500. Well-formed JSON that lacks ResultValue is logged here with
                    // Result 422.
                    DeviceInfoResponse? deviceInfoResponse = JsonSerializer.Deserialize<DeviceInfoResponse>(response, JsonOptions);

                    if (deviceInfoResponse?.ResultValue == null)
                    {
                        Logger.LogWarning(EventName, "Failed to parse device information api response", new Dictionary<string, object>
                        {
                            {
                                "Data", new Dictionary<string, object>
                                {
                                    { "Module", "info" },
                                    { "Result", 422 },  // Unprocessable Content
                                    { "Server", requestUrl },
                                    { "Status", (int) httpResponseMessage.StatusCode },
                                    { "Request", request },
                                    { "Response", response }
                                }
                            }
                        });

                        return;
                    }

                    // The full response body is logged on success; unlike the token call, it is
                    // not masked.
                    Logger.LogInformation(EventName, "Request device information api success", new Dictionary<string, object>
                    {
                        {
                            "Data", new Dictionary<string, object>
                            {
                                { "Module", "info" },
                                { "Result", 200 },  // OK
                                { "Server", requestUrl },
                                { "Status", (int) httpResponseMessage.StatusCode },
                                { "Request", request },
                                { "Response", response }
                            }
                        }
                    });

                    // Only ResultValue is broadcast, under the Platform category with the
                    // DeviceInfo message type.
                    await _messageService?.BroadcastMessageAsync(Category.Platform, SamsungKnoxMessageType.DeviceInfo, deviceInfoResponse.ResultValue);

                    return;
                }

                // For a non-success status, Result repeats the HTTP status code, for example 401
                // in both Result and Status.
                Logger.LogWarning(EventName, "Request device information api failed", new Dictionary<string, object>
                {
                    {
                        "Data", new Dictionary<string, object>
                        {
                            { "Module", "info" },
                            { "Result", (int) httpResponseMessage.StatusCode },
                            { "Server", requestUrl },
                            { "Status", (int) httpResponseMessage.StatusCode },
                            { "Request", request },
                            { "Response", response }
                        }
                    }
                });

                return;
            }
            catch (Exception e)
            {
                // Request and Response are logged as null here because the failure may have
                // happened before either existed.
                Logger.LogException(EventName, $"Error on RequestDeviceInfoAsync, {e.Message}", e, new Dictionary<string, object>
                {
                    {
                        "Data", new Dictionary<string, object>
                        {
                            { "Module", "info" },
                            { "Result", 500 },  // Server Internal Error
                            { "Server", requestUrl },
                            { "Status", -1 },
                            { "Request", null },
                            { "Response", null }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Returns an empty string when no IDeviceInfo is registered, which the caller treats as an
        /// invalid id.
        /// </summary>
        private string GetGoogleServiceFrameworkId()
        {
            if (!AppState.TryResolveIoCProvider(out IDeviceInfo deviceInfo) || deviceInfo == null)
                return string.Empty;

            return deviceInfo.GetGoogleServiceFrameworkId();
        }

        /// <summary>
        /// Returns null on every failure path, including an exception. On success it returns the
        /// server's AccessToken as given, which the caller still checks for empty.
        /// </summary>
        private async Task<string?> RequestTokenAsync()
        {
            string requestUrl = GetApiUrl(true);

            try
            {
                // Values go into the form body URL encoded, so a secret containing '&' or
                // '=' stays a single field. The plain secret is sent while only
                // logRequest is written to logs.
                string request = $"grant_type={Uri.EscapeDataString(_grantType)}&client_id={Uri.EscapeDataString(_clientId)}&client_secret={Uri.EscapeDataString(_clientSecret)}";
                // The secret appears only as "****" in this logged copy of the request.
                string logRequest = $"grant_type={_grantType}&client_id={_clientId}&client_secret=****";

                using HttpClient httpClient = new HttpClient();

                using HttpContent? requestContent = new StringContent(request, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded");

                using HttpRequestMessage requestMessage = new(HttpMethod.Post, requestUrl)
                {
                    Content = requestContent
                };

                HttpResponseMessage response = await httpClient.SendAsync(requestMessage);

                // Logged with Status -1, as in the device request, to mark that no HTTP status
                // exists.
                if (response == null)
                {
                    Logger.LogWarning(EventName, "Request auth token api response is null", new Dictionary<string, object?>
                    {
                        {
                            "Data", new Dictionary<string, object?>
                            {
                                { "Module", "auth" },
                                { "Result", 204 },  // No Content
                                { "Server", requestUrl },
                                { "Status", -1 },
                                { "Request", logRequest },
                                { "Response", null }
                            }
                        }
                    });

                    return null;
                }

                // Read regardless of status, so the failure log below can include the server's
                // answer.
                string responseContent = response.Content != null
                    ? await response.Content.ReadAsStringAsync()
                    : string.Empty;

                if (response.IsSuccessStatusCode)
                {
                    if (string.IsNullOrEmpty(responseContent))
                    {
                        Logger.LogWarning(EventName, "Request auth token api response is empty", new Dictionary<string, object?>
                        {
                            {
                                "Data", new Dictionary<string, object?>
                                {
                                    { "Module", "auth" },
                                    { "Result", 204 },  // No Content
                                    { "Server", requestUrl },
                                    { "Status", (int) response.StatusCode },
                                    { "Request", logRequest },
                                    { "Response", null }
                                }
                            }
                        });

                        return null;
                    }

                    // A body that is not valid JSON throws and is handled by the catch, which
                    // returns null through the final return.
                    OAuthResponse? oAuthResponse = JsonSerializer.Deserialize<OAuthResponse>(responseContent, JsonOptions);

                    if (oAuthResponse == null)
                    {
                        Logger.LogWarning(EventName, "Failed to parse request auth token api response", new Dictionary<string, object?>
                        {
                            {
                                "Data", new Dictionary<string, object?>
                                {
                                    { "Module", "auth" },
                                    { "Result", 422 },  // Unprocessable Content
                                    { "Server", requestUrl },
                                    { "Status", (int) response.StatusCode },
                                    { "Request", logRequest },
                                    { "Response", responseContent }
                                }
                            }
                        });

                        return null;
                    }

                    // Masks the token for logging only. A 20-character token logs as its first 6
                    // characters, "****" and its last 6, giving 16 characters in all. A token of
                    // 12 characters or fewer, or none, logs as an empty string, so no part of a
                    // short token is shown.
                    string accessToken = !string.IsNullOrEmpty(oAuthResponse.AccessToken) && oAuthResponse.AccessToken.Length > 12
                        ? oAuthResponse.AccessToken.Substring(0, 6) + "****" + oAuthResponse.AccessToken[^6..]
                        : string.Empty;

                    // Built by hand only for the log. The token field is quoted and the other
                    // three fields are inserted as they are.
                    string maskResponse = $"{{\"access_token\":\"{accessToken}\",\"token_type\":{oAuthResponse.TokenType},\"expires_in\":{oAuthResponse.ExpiresIn},\"scope\":{oAuthResponse.Scope}}}";

                    Logger.LogInformation(EventName, "Request auth token api success", new Dictionary<string, object?>
                    {
                        {
                            "Data", new Dictionary<string, object?>
                            {
                                { "Module", "auth" },
                                { "Result", 200 },  // OK
                                { "Server", requestUrl },
                                { "Status", (int) response.StatusCode },
                                { "Request", logRequest },
                                { "Response", IsDebugLoggingEnabled ? responseContent : maskResponse }
                            }
                        }
                    });

                    return oAuthResponse.AccessToken;
                }

                // After this warning, control leaves the try and reaches the final return null.
                Logger.LogWarning(EventName, "Request auth token api failed", new Dictionary<string, object?>
                {
                    {
                        "Data", new Dictionary<string, object?>
                        {
                            { "Module", "auth" },
                            { "Result", (int) response.StatusCode },
                            { "Server", requestUrl },
                            { "Status", (int) response.StatusCode },
                            { "Request", logRequest },
                            { "Response", responseContent }
                        }
                    }
                });
            }
            catch (Exception e)
            {
                // Any exception, including a send to an empty or unreachable URL, ends here and is
                // logged with Result 500 and Status -1.
                Logger.LogException(EventName, $"Error on RequestTokenAsync, {e.Message}", e, new Dictionary<string, object?>
                {
                    {
                        "Data", new Dictionary<string, object?>
                        {
                            { "Module", "auth" },
                            { "Result", 500 },  // Server Internal Error
                            { "Server", requestUrl },
                            { "Status", -1 },
                            { "Request", null },
                            { "Response", null }
                        }
                    }
                });
            }

            return null;
        }

        /// <summary>
        /// Trailing slashes are removed before the path is added, so both "x" and "x/" give
        /// "x/oauth/token" when auth is true. When auth is false they give the device lookup path
        /// instead.
        /// </summary>
        private string GetApiUrl(bool auth)
        {
            if (string.IsNullOrEmpty(_serverUrl))
                return string.Empty;

            return auth
                ? _serverUrl.TrimEnd('/') + "/oauth/token"
                : _serverUrl.TrimEnd('/') + "/oapi/device/selectDeviceInfoByGoogleDeviceId";
        }

        /// <summary>
        /// Each matching message starts a new lookup without waiting for it, so two Ready messages
        /// close together can run two lookups at the same time. Other system messages, or SIM data
        /// other than Ready, are ignored.
        /// </summary>
        private void SystemMessageHandler(object? recipient, SystemMessageEventArgs e)
        {
            if (e.Message == SKneSystem.Sim && SimReadyState.Equals(e.Data?.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                RequestDeviceInfoAsync().ConfigureAwait(false);
            }
        }
    }
}
