/*
 * Sends the driver app's requests to the dispatch server over HTTP through one shared instance.
 * Calls go through PostAsync, which wraps the data in MakeRequest's header and turns the reply
 * into an error code, data and message. Transport failures and exceptions come back as
 * General_UnknownFailure. The HTTP client is built lazily and rebuilt whenever the vehicle's base
 * URL changes. The session token set by logon handling and RecoverAsync is read into every later
 * header, and a successful LogoutAsync clears it.
 */
using DALRIVIO.Practices.HttpClients.V2;
using MelbeMex.Taxi.WebAPI.Core.Model;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State;

/// <summary>
/// The dispatch server's Web API, the sibling of <see cref="DispatchUdpAPI"/>: each call wraps its data in a
/// <see cref="MobileRequest{T}"/> with the session header and reads a <see cref="MobileResponse{T}"/> back, against
/// the vehicle's <see cref="VehicleState.WebApiBaseUrl"/>.
/// </summary>
public sealed class DispatchWebAPI
{
    /// <summary>
    /// Serves both as the logging event name and as the service name given to ServiceBuilder.
    /// </summary>
    const string EventName = nameof(DispatchWebAPI);

    /// <summary>
    /// LogonAsync maps the server's code onto these values. Any code other than success and the two
    /// registration codes becomes AccessDenied. Transport failures and exceptions become
    /// ServerUnreachable.
    /// </summary>
    public enum LoginResult
    {
        Succeeded,
        AccessDenied,
        ServerUnreachable,
        NotRegisteredSMSVerificationSent,
        NotRegisteredEmailVerificationSent
    }

    public static DispatchWebAPI Instance { get; } = new DispatchWebAPI();

    /// <summary>
    /// Holds the cached client together with the base URL it was built for. The default tuple holds
    /// null, which forces the first build.
    /// </summary>
    private (string BaseUrl, IApiClient Client) _Client;

    /// <summary>
    /// The constructor is private, so Instance is the only object and its session token is shared
    /// by every caller.
    /// </summary>
    private DispatchWebAPI()
    {
    }

    /// <summary>
    /// The session token of the logged on driver, sent in every request header.
    /// </summary>
    public string MobileSessionToken { get; set; } = string.Empty;

    public bool IsMobileSessionTokenSet => !string.IsNullOrEmpty(MobileSessionToken);

    /// <summary>
    /// Keeps the session token, encrypted with the session keys, so a restart can recover the session.
    /// </summary>
    public void EncryptMobileSessionToken()
    {
        // The encryption is done by the UDP comms object, so its session keys must already be in
        // place when this runs.
        AppState.Storage.EncryptedMobileSessionToken = AppState.CommsUdp.Encrypt(MobileSessionToken);
    }

    private IApiClient Client
    {
        get
        {
            var baseUrl = AppState.Vehicle.WebApiBaseUrl;
            // For example, after SetDispatchSystemInfo changes WebApiBaseUrl, the next request
            // sees a different URL and builds a new client; the old one is dropped.
            if (_Client.Client == null || _Client.BaseUrl != baseUrl)
            {
                _Client = (baseUrl, MakeClient(baseUrl));
            }
            return _Client.Client;
        }
    }

    /// <summary>
    /// The optional header is added only when a name is given, and a null value is sent as an empty
    /// string. Clients built with a header are not cached.
    /// </summary>
    private static IApiClient MakeClient(string baseUrl, string? headerName = null, string? headerValue = null)
    {
        var parts = ServiceBuilder.Start(EventName).WithBaseUrl(baseUrl).WithApiFormat().NoWrap_2022_06();
        if (headerName != null)
        {
            parts = parts.WithHeader(headerName, headerValue ?? string.Empty);
        }
        return parts.Build().MakeClient();
    }

    /// <summary>
    /// The token, GPS state and driver number are read when each request is built, so a token set
    /// by a logon applies from the next call on.
    /// </summary>
    private MobileRequest<T> MakeRequest<T>(T data) => new MobileRequest<T>
    {
        Header = new RequestHeader
        {
            DeviceToken = AppState.NativeSystem.DeviceID,
            LoginSessionToken = MobileSessionToken,
            DeviceTimeUTC = DateTime.UtcNow,
            IsGPSValid = AppState.Location.IsGpsValid,
            DriverNumber = AppState.Vehicle.DriverNumber.ToString(),
        },
        Data = data
    };

    /// <summary>
    /// Posts the data; the error code is the header's, or General_UnknownFailure when no answer came.
    /// </summary>
    private async Task<(ErrorCode Error, TResponse? Data, string Message)> PostAsync<TRequest, TResponse>(string relativeUrl, TRequest data)
    {
        try
        {
            var result = await Client.Post(relativeUrl, MakeRequest(data)).AsData<MobileResponse<TResponse>>();
            // The result converts to false when no usable response was read. This is logged and
            // returned as General_UnknownFailure with the client's error message.
            if (!result)
            {
                Logger.LogWarning(EventName, $"{relativeUrl}: {result.Error?.FullErrorMessage}");
                return (ErrorCode.General_UnknownFailure, default, result.Error?.Message ?? string.Empty);
            }

            var header = result.Value?.Header;
            // A missing header counts as success. Otherwise the server's code is converted to the
            // local ErrorCode by its integer value.
            var error = header is null ? ErrorCode.Success : (ErrorCode)(int)header.ErrorCode;
            return (error, result.Value is null ? default : result.Value.Data, header?.ErrorMessage ?? string.Empty);
        }
        catch (Exception ex)
        {
            // Any exception, from building the client to parsing the reply, ends here as
            // General_UnknownFailure with no data.
            Logger.LogException(EventName, $"{relativeUrl} failed", ex);
            return (ErrorCode.General_UnknownFailure, default, ex.Message);
        }
    }

    public async Task<(LoginResult LoginResult, string Message, LoginResponseData LoginResponseData)> LogonAsync(LoginRequestData logonRequest)
    {
        try
        {
            // Skips PostAsync so that a failed transport can be reported as ServerUnreachable
            // rather than as a generic error. The session token is not stored here.
            var result = await Client.Post("mobile/session/login", MakeRequest(logonRequest)).AsData<MobileResponse<LoginResponseData>>();
            if (!result)
            {
                return (LoginResult.ServerUnreachable, result.Error?.Message ?? string.Empty, null!);
            }

            var error = result.Value?.Header is null ? ErrorCode.Success : (ErrorCode)(int)result.Value.Header.ErrorCode;
            // For example, Registration_NotRegisteredSMSVerificationSent becomes
            // NotRegisteredSMSVerificationSent, while any rejection code becomes AccessDenied.
            var loginResult = error switch
            {
                ErrorCode.Success => LoginResult.Succeeded,
                ErrorCode.Registration_NotRegisteredSMSVerificationSent => LoginResult.NotRegisteredSMSVerificationSent,
                ErrorCode.Registration_NotRegisteredEmailVerificationSent => LoginResult.NotRegisteredEmailVerificationSent,
                _ => LoginResult.AccessDenied
            };
            var message = result.Value?.Header?.ErrorMessage;
            // An empty server message is replaced by the code's enum name, so the caller always
            // has text to show. The data can be null when the logon fails.
            return (loginResult, string.IsNullOrEmpty(message) ? error.ToString() : message, result.Value?.Data!);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Logon failed", ex);
            return (LoginResult.ServerUnreachable, ex.Message, null!);
        }
    }

    /// <summary>
    /// The Web API logon of the driver, answered through the vehicle's logon handling.
    /// </summary>
    public Task PerformDriverLoginAsync(int driverNumber, int driverPIN, string registrationNumber, string deviceType)
    {
        // Passes registration, driver number and PIN to the vehicle state's three-argument
        // InitiateLogonAsync. The outcome arrives through that logon handling, not as a return
        // value.
        return AppState.Vehicle.InitiateLogonAsync(registrationNumber, driverNumber, driverPIN);
    }

    public async Task<ErrorCode> LogoutAsync(LogoutRequestData logoutRequest)
    {
        var (error, _, _) = await PostAsync<LogoutRequestData, object>("mobile/session/logout", logoutRequest);
        // The token is kept when logout fails, so later requests still carry it.
        if (error == ErrorCode.Success)
        {
            MobileSessionToken = string.Empty;
        }
        return error;
    }

    /// <summary>
    /// Takes the session up again with the stored, encrypted session token.
    /// </summary>
    public async Task<bool> RecoverAsync(RecoverRequestData recoverRequest)
    {
        // On success the server's token replaces the current one, and every later header carries
        // it. Any error or missing data leaves the token unchanged and returns false.
        var (error, data, _) = await PostAsync<RecoverRequestData, RecoverResponseData>("mobile/session/recover", recoverRequest);
        if (error != ErrorCode.Success || data is null)
        {
            return false;
        }
        MobileSessionToken = data.SessionToken;
        return true;
    }

    public async Task<ErrorCode> UpdateKeysAsync(UpdateKeysRequestData updateKeysRequest)
    {
        // Only the code is returned; any response data is ignored.
        var (error, _, _) = await PostAsync<UpdateKeysRequestData, object>("mobile/session/updatekeys", updateKeysRequest);
        return error;
    }

    public async Task<(bool success, ConfirmDeviceResponseData dataResponse, string err)> ConfirmDeviceAsync(ConfirmDeviceRequestData confirmDeviceRequest)
    {
        var (error, data, message) = await PostAsync<ConfirmDeviceRequestData, ConfirmDeviceResponseData>("mobile/device/confirm", confirmDeviceRequest);
        // Success needs both a success code and data. The server message is returned either way so
        // it can be shown.
        return (error == ErrorCode.Success && data is not null, data!, message);
    }

    public async Task<(bool success, ResendVerificationCodeResponseData dataResponse, string err)> ResendVerificationCodeAsync(ResendVerificationCodeRequestData resendVerificationCodeRequest)
    {
        var (error, data, message) = await PostAsync<ResendVerificationCodeRequestData, ResendVerificationCodeResponseData>("mobile/device/resendverificationcode", resendVerificationCodeRequest);
        return (error == ErrorCode.Success && data is not null, data!, message);
    }

    public async Task<(bool wasSuccessful, string message)> SendChangeDriverPINRequestAsync(DriverChangePINRequest request)
    {
        var (error, _, message) = await PostAsync<DriverChangePINRequest, object>("mobile/driver/changepin", request);
        return (error == ErrorCode.Success, message);
    }

    public async Task<(bool isCompletedSuccessfully, DriverResetPINResponse resetPINResponse, string errorMessage)> SendResetDriverPINRequestAsync(int driverNumber, DriverResetPINRequest request)
    {
        var (error, data, message) = await PostAsync<DriverResetPINRequest, DriverResetPINResponse>($"mobile/driver/{driverNumber}/resetpin", request);
        return (error == ErrorCode.Success && data is not null, data!, message);
    }

    public async Task<(bool ok, CurrencyRatesResult rates)> GetCurrencyRatesAsync()
    {
        // An empty object is posted as data. The result counts as usable only when the Rates list
        // came back.
        var (error, data, _) = await PostAsync<object, CurrencyRatesResult>("mobile/currency/rates", new object());
        return (error == ErrorCode.Success && data?.Rates is not null, data!);
    }

    public async Task<(bool ok, List<DispatchSystemInfo> dispatchSystems, string errorMessage)> GetAvailableDispatchSystemsAsync(double latitude, double longitude)
    {
        var (error, data, message) = await PostAsync<LatLon, List<DispatchSystemInfo>>("mobile/dispatchsystems", new LatLon(latitude, longitude));
        // The list is never null, so callers can enumerate it even after a failure.
        return (error == ErrorCode.Success && data is not null, data ?? new List<DispatchSystemInfo>(), message);
    }

    public async Task<(ErrorCode error, BookingPromotionCodeResult promotion)> ValidatePromotionCodeAsync(BookingPromotionCodeRequest promotionCodeRequest, ulong jobNumber)
    {
        var (error, data, _) = await PostAsync<BookingPromotionCodeRequest, BookingPromotionCodeResult>($"mobile/booking/{jobNumber}/promotioncode", promotionCodeRequest);
        // Returns the raw code so the caller can tell the server's reasons apart. The data may be
        // null.
        return (error, data!);
    }

    /// <summary>
    /// The full job packet of an abbreviated job offer, as the UDP protocol's bytes.
    /// </summary>
    public async Task<(bool success, OutboundPacket fullDataJobPacket)> RequestFullJobDataAsync(string abbreviatedJobGUID, ulong jobNumber)
    {
        // The abbreviated job's GUID is posted as the body, and the answer is expected to be
        // Base64 of a UDP protocol packet.
        var (error, data, _) = await PostAsync<string, string>($"mobile/booking/{jobNumber}/fulljobdata", abbreviatedJobGUID);
        var packet = new OutboundPacket();
        // Because of short-circuiting, decoding and TryParse run only after a success code with
        // non-empty data. The packet object is returned even when success is false.
        var success = error == ErrorCode.Success && !string.IsNullOrEmpty(data) && packet.TryParse(Convert.FromBase64String(data));
        return (success, packet);
    }

    public async Task<bool> UploadMeterTripDataAsync(MeterTripDetails meterTripDetails, ulong jobNumber)
    {
        // The job number goes in the path, and only success or failure comes back.
        var (error, _, _) = await PostAsync<MeterTripDetails, object>($"mobile/booking/{jobNumber}/metertrip", meterTripDetails);
        return error == ErrorCode.Success;
    }

    public async Task<bool> UploadMeterShiftDataAsync(ShiftDataExtended shiftData)
    {
        var (error, _, _) = await PostAsync<ShiftDataExtended, object>("mobile/meter/shift", shiftData);
        return error == ErrorCode.Success;
    }

    /// <summary>
    /// Stores the payment's receipt on the server, which answers where it can be fetched.
    /// </summary>
    public async Task<(bool success, BookingReceipt digitalReceiptData)> TryUploadDigitalReceiptAsync(JobData jobData, PaymentDetails payment)
    {
        // The job number is cast to long for the receipt. The summary joins the payment's
        // description and authorised-payment text with a space.
        var receipt = new Receipt
        {
            BookingId = (long)jobData.JobNumber,
            ReceiptSummary = $"{payment.Description} {payment.AuthorizedPaymentText}",
        };
        var (error, data, _) = await PostAsync<Receipt, BookingReceipt>($"mobile/booking/{jobData.JobNumber}/receipt", receipt);
        return (error == ErrorCode.Success && data is not null, data!);
    }

    /// <summary>
    /// Sends the stored receipt to the phone numbers and email addresses the passenger gave.
    /// </summary>
    public async Task<bool> TrySendDigitalReceiptAsync(JobData jobData, PaymentDetails payment)
    {
        // payment.DigitalReceipt is read with no null check, so it must be set before this call.
        var recipient = new BookingReceiptRecipient
        {
            CDNId = payment.DigitalReceipt.CDNId,
            ReceiptID = payment.DigitalReceipt.ReceiptID,
            ReceiptSASUrl = payment.DigitalReceipt.ReceiptSASUrl,
            PhoneNumbers = payment.DigitalReceiptPhoneNumbers,
            EmailAddresses = payment.DigitalReceiptEmails,
        };
        var (error, _, _) = await PostAsync<BookingReceiptRecipient, object>($"mobile/booking/{jobData.JobNumber}/receipt/send", recipient);
        return error == ErrorCode.Success;
    }

    /// <summary>
    /// Sends a driver's enquiry to the enquiry service, which takes its subscription key in a header.
    /// </summary>
    public async Task<(bool, string)> SendDriverEnquiryAsync(string serviceUri, string subscriptionKey, object enquiry)
    {
        try
        {
            // Builds a one-off client for the given service URI that carries the subscription key
            // header. It posts the enquiry unwrapped, with no MobileRequest header, to the base
            // URI itself. It returns whether the outcome succeeded, along with its error message.
            var outcome = await MakeClient(serviceUri, "Ocp-Apim-Subscription-Key", subscriptionKey).Post(string.Empty, enquiry).AsOutcome();
            return (outcome, outcome.Error?.Message ?? string.Empty);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Driver enquiry failed", ex);
            return (false, ex.Message);
        }
    }
}
