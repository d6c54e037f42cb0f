/*
 * Sends XML requests over HTTPS to a payment web service and turns the XML replies into login,
 * authorization and save-transaction results. Each request is built with XElement, given a
 * hand-written XML declaration, and POSTed through SendPostRequestAsync to a path added to the
 * base URL. LoginAsync has to succeed first, because every later request reads the token, currency
 * code and fleet id that it stores. A sale whose outcome is unclear is queued in
 * _PendingReversals, and CheckPaymentReversals then retries void requests on a growing schedule
 * under a semaphore, refreshing keys if it gives up. Replies to login, key refresh and void
 * requests also push MAC key sets and the terminal id into AppState.Devices.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.Sybeno;
using SaveOptions = System.Xml.Linq.SaveOptions;

namespace TaxiTabletUniversal.Core.Payment
{
    /// <summary>
    /// Instance fields hold the session values from the last successful login, plus the queue of
    /// pending reversals. TerminalTID is static, so its value is shared by every instance.
    /// </summary>
    public class AuthorizationMelbemexSybeno : AuthorizationService
    {
        /// <summary>
        /// Every Logger call in this class logs under this one event name, so changing it moves all
        /// of this class's error entries.
        /// </summary>
        private const string EventName = "PaymentError";

        /// <summary>
        /// Only the member names matter: GetEntryMode sends them through ToString() as the
        /// EntryMode element, so renaming a member changes the text the server receives.
        /// </summary>
        public enum EntryModeType
        {
            Keyed,
            Swiped,
            EmvContact,
            EmvContactless
        }

        /// <summary>
        /// Request paths such as "Login/DispatchSystemLogin" are added to this value by plain
        /// string concatenation with no separator, so the configured base URL needs its own
        /// trailing separator for the paths to resolve.
        /// </summary>
        private readonly string _AuthorizationServiceUrl;
        /// <summary>
        /// Null until LoginAsync sees a "Success" reply. An XElement given null content is written
        /// as an empty element, so a request sent before login carries an empty Token rather than
        /// failing locally.
        /// </summary>
        private string _Token;
        private string _CurrencyCode;
        /// <summary>
        /// Like _Token and _CurrencyCode, this is replaced only by a successful login and is read
        /// by the CAP key, sale, void and save requests.
        /// </summary>
        private string _FleetId;

        /// <summary>
        /// Compared case-insensitively against a sale's DeclinedReason and against a void reply's
        /// Message. A match on a sale queues a reversal, and a match on a failed void with no
        /// TransactionDetails triggers a key refresh.
        /// </summary>
        private const string STUPID_VALLEREL_Unexpected_error_occurred = "Unexpected error occurred";

        /// <summary>
        /// Set from RCTerminal on every successful login, even to null when that element is
        /// missing. A key refresh overwrites it only with a non-blank value.
        /// </summary>
        public static string TerminalTID { get; private set; }

        /// <summary>
        /// Unconditional; nothing in this class disables manual entry or expiry support at run
        /// time.
        /// </summary>
        public override bool IsManualEntrySupported
        {
            get { return true; }
        }

        public override bool IsCardExpirySupported
        {
            get { return true; }
        }

        /// <summary>
        /// Read from storage on every access, so a change to the stored serial number shows up in
        /// the next request's DeviceId without a new login.
        /// </summary>
        private string _PaymentTerminalID
        {
            get { return AppState.Storage.PaymentSerialNumber; }
        }

        /// <summary>
        /// Formatted from the vehicle state each time it is read; the same text is sent as
        /// DriverNumber on login and as DriverId in every other request.
        /// </summary>
        private string _DriverNumber
        {
            get { return AppState.Vehicle.DriverNumber.ToString(); }
        }

        private string _CarNumber
        {
            get { return AppState.Vehicle.CarNumber; }
        }

        /// <summary>
        /// The give-up check is attemptsMade &gt; 8, so a reversal is abandoned only after its
        /// ninth attempt fails. With the delay formula in CheckPaymentReversals, attempt n+1
        /// becomes due 10 + 60n seconds after attempt n starts: 70, 130, … 490 s, about 2240 s in
        /// total before the ninth attempt.
        /// </summary>
        private const int _PaymentReversalMaxAttempts = 8; // keeps trying for 30 minutes (just over), same as Android implementation
        /// <summary>
        /// Used only to space out reversal attempts. The void request itself passes its own 60000
        /// ms timeout to SendPostRequestAsync, so changing this constant changes the schedule and
        /// not the HTTP timeout.
        /// </summary>
        private const int _ReversalTimeout_seconds = 60;   // effectively configurable timeout on the client for the web service request

        /// <summary>
        /// Keyed by the original sale's PaymentRequestID. Each value holds a closure that sends one
        /// void request, the number of attempts made so far, and the UTC time when the next attempt
        /// becomes due. Writing the same key again replaces the entry and resets its attempt count.
        /// </summary>
        private readonly ConcurrentDictionary<string /* paymentRequestID */, (Func<Task<(string saleRequestId, bool reversalSucceeded, string reversalResponse)>> reversalRequestFunc, int attemptsMade, DateTime nextAttemptTime)> _PendingReversals = new();
        /// <summary>
        /// A count of one lets only one CheckPaymentReversals pass walk the queue at a time. Each
        /// due entry is rescheduled before its request is awaited, so a pass that waited here finds
        /// that entry not yet due and does not send a duplicate void.
        /// </summary>
        private readonly SemaphoreSlim _ReversalSemaphore = new(1, 1);

        public AuthorizationMelbemexSybeno(params string[] parameters)
        {
            // Ensure service path matches that of DriverMLC, but with https as the protocol instead.
            _AuthorizationServiceUrl = parameters.Length > 0 ? Regex.Replace(parameters[0], "http:", "https:", RegexOptions.IgnoreCase) : "TODO:";
        }

        /// <summary>
        /// A transport failure becomes IsError with the response text. A reply without a "Success"
        /// Message becomes a plain decline carrying that message, which may be null. Any exception,
        /// including a NullReferenceException from a missing required element, becomes IsError with
        /// "Client Exception: " in front.
        /// </summary>
        public override async Task<AuthenticationResult> LoginAsync()
        {
            AuthenticationResult authenticationResult;
            try
            {
                XElement header = new XElement("DispatchLoginRequest");
                header.Add(new XElement("DriverNumber", _DriverNumber));
                // The same literal Pin value is also sent by RefreshInteracKeysAsync.
                header.Add(new XElement("Pin", "N0P1N"));
                header.Add(new XElement("CarNumber", _CarNumber));
                header.Add(new XElement("DeviceId", _PaymentTerminalID));
                header.Add(new XElement("StanNo", AppState.Storage.GetStanNumber()));

                // XElement.ToString never writes an XML declaration, so one is added by hand.
                // DisableFormatting keeps the body on a single line with no indentation.
                string requestXmlBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + header.ToString(SaveOptions.DisableFormatting);

                string url = _AuthorizationServiceUrl + "Login/DispatchSystemLogin";
                WebResponseData webResponseData = await SendPostRequestAsync(requestXmlBuffer, url);
                if (webResponseData.Succeeded)
                {
                    // XDocument.Parse throws on an empty or malformed body, and that is caught
                    // below. If Message is missing, message is null, the comparison fails, and the
                    // result is a decline with a null reason.
                    XElement xmlRoot = XDocument.Parse(webResponseData.Data).Root;
                    string message = xmlRoot?.Element("Message")?.Value;

                    if (string.Compare(message, "Success", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // These assignments run in order, and each .Value throws if its element is
                        // missing. A reply lacking a later element therefore leaves _Token, or
                        // _Token and _CurrencyCode, already replaced even though the login is
                        // reported as an error.
                        _Token = xmlRoot.Element("Token").Value;
                        _CurrencyCode = xmlRoot.Element("CurrencyCode").Value;
                        _FleetId = xmlRoot.Element("FleetId").Value;
                        // The value is discarded, but the element is still required, because
                        // .Value is read on it.
                        _ = xmlRoot.Element("CardSwiped").Value.Trim() == "1";
                        // Only "1" after trimming counts as supported; any other text, including
                        // "true", gives false.
                        bool isEMVContactSupported = xmlRoot.Element("ChipAndPin").Value.Trim() == "1";
                        bool isEMVContactlessSupported = xmlRoot.Element("Contactless").Value.Trim() == "1";
                        string rcTerminal = xmlRoot.Element("RCTerminal")?.Value;
                        // Assigned before the blank check below, so a missing RCTerminal clears
                        // TerminalTID while the device's terminal id is left unchanged.
                        TerminalTID = rcTerminal;

                        // Duplicate this response to initialise 'DEVICE' EMV and contactless support, if any.
                        AppState.Devices.SetEMV(isEMVContactSupported);
                        AppState.Devices.SetContactless(isEMVContactlessSupported);

                        if (!string.IsNullOrWhiteSpace(rcTerminal))
                        {
                            AppState.Devices.SetTerminalTID(rcTerminal);
                        }

                        // Optional as a whole. When it is present, all five child elements must
                        // exist, or .Value throws and the whole login is reported as a client
                        // exception.
                        XElement interacMacElement = xmlRoot.Element("MACVerification");
                        if (interacMacElement != null)
                        {
                            InteracMACParameters macKeys = new()
                            {
                                TMAC = interacMacElement.Element("TMAC").Value.Trim(),
                                TKME = interacMacElement.Element("TKME").Value.Trim(),
                                TKPE = interacMacElement.Element("TKPE").Value.Trim(),
                                CheckDigit = interacMacElement.Element("CheckDigit").Value.Trim(),
                                ExpectedMACValue = interacMacElement.Element("MacData").Value.Trim(),
                            };

                            // Only a complete key set is sent to the device, with no success
                            // message shown. An incomplete set is logged together with the raw
                            // reply, and the login still succeeds.
                            if (macKeys.HasAllKeyValues)
                            {
                                AppState.Devices.SetInteracKeys(macKeys, false); // <== TMAC Keys.
                            }
                            else
                            {
                                Logger.LogError(EventName, "Interac: No keys were provided with logon response: " + macKeys.KeyLog, new Dictionary<string, object>()
                                {
                                    { "Data", webResponseData.Data }
                                });
                            }
                        }

                        // Authorization is reported only after the session fields and device
                        // settings are in place. The CAP key download below is started without
                        // being awaited, so login does not wait for it. Because DownloadCapKAsync
                        // catches its own exceptions, its failure cannot affect this result.
                        authenticationResult = new AuthenticationResult()
                        {
                            IsAuthorized = true,
                        };

                        // Attempt to download CAP_K key, as late in workflow as possible (it's not critical if it fails).
                        _ = DownloadCapKAsync();
                    }
                    else
                    {
                        // The server answered but did not report "Success"; its Message text is
                        // passed through as the decline reason.
                        authenticationResult = new AuthenticationResult
                        {
                            IsAuthorized = false,
                            DeclinedReason = message
                        };
                    }
                }
                else
                {
                    // SendPostRequestAsync reported a failure, so no reply XML is parsed and its
                    // Data text becomes the reason.
                    authenticationResult = new AuthenticationResult()
                    {
                        IsAuthorized = false,
                        IsError = true,
                        DeclinedReason = webResponseData.Data
                    };
                }
            }
            catch (Exception ex)
            {
                // Catches parse errors and missing-element dereferences from the success branch as
                // well as errors raised while sending.
                authenticationResult = new AuthenticationResult
                {
                    IsAuthorized = false,
                    IsError = true,
                    DeclinedReason = "Client Exception: " + ex.Message
                };
            }

            return authenticationResult;
        }

        /// <summary>
        /// Only delegates to the base class; the token and other session fields are not cleared
        /// here.
        /// </summary>
        public override Task<AuthenticationResult> LogoutAsync()
        {
            return base.LogoutAsync();
        }

        /// <summary>
        /// Only writes its outcome to debug output and changes no state, so a failure is invisible
        /// to callers. It reads _Token and _FleetId, so it is meaningful only after a successful
        /// login.
        /// </summary>
        public async Task DownloadCapKAsync()
        {
            try
            {
                // The RequestId is the UTC month, day and year followed by the time to the second,
                // so two downloads started within the same second carry the same RequestId.
                string headerRequestID = DateTime.UtcNow.ToString("MMddyyyy HH:mm:ss");

                XElement header = new XElement("Header");
                header.Add(new XElement("DeviceId", _PaymentTerminalID));
                header.Add(new XElement("DriverId", _DriverNumber));
                header.Add(new XElement("RequestId", headerRequestID));
                header.Add(new XElement("Token", _Token));

                XElement transactionDetail = new XElement("TransactionDetail");

                transactionDetail.Add(new XElement("IndustryType", "CAPKDownload"));
                transactionDetail.Add(new XElement("TransactionType", "FileDownload"));
                transactionDetail.Add(new XElement("FleetId", _FleetId));

                XElement paymentRequest = new XElement("PaymentRequest");

                paymentRequest.Add(header);
                paymentRequest.Add(transactionDetail);

                string requestXmlBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + paymentRequest
                    .ToString(SaveOptions.DisableFormatting);

                string url = _AuthorizationServiceUrl + "CapKey/DownloadCapKeyFile";
                // Unlike the login and key-refresh calls, this request sets text/xml and a 60000
                // ms timeout explicitly; the others use whatever SendPostRequestAsync defaults to.
                WebResponseData webResponseData =
                    await SendPostRequestAsync(requestXmlBuffer, url, contentType: "text/xml", timeout: 60000);
                if (webResponseData.Succeeded)
                {
                    XElement xmlResponseRoot = XDocument.Parse(webResponseData.Data).Root;
                    // Header must be present, or Element("Header") returns null and the next call
                    // throws into the catch below. Message is optional and prints as empty when
                    // missing.
                    string statusMessage = xmlResponseRoot.Element("Header").Element("Message")?.Value;
                    System.Diagnostics.Debug.Write($"Alex: CAP_K Request: {statusMessage}");
                }
                else
                {
                    System.Diagnostics.Debug.Write($"Alex: CAP_K Request: Request Failed: {webResponseData.Data}");
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write($"Alex: CAP_K Request {ex.Message}");
                return;
            }
        }

        /// <summary>
        /// Any reply other than "Success" is dropped silently, and so is a transport failure,
        /// because there is no else branch for it. Only exceptions are logged. The reversal code
        /// also calls this method, awaiting it while it holds the reversal semaphore.
        /// </summary>
        public override async Task RefreshInteracKeysAsync(bool showMessageWhenSuccessful = false)
        {
            try
            {
                XElement header = new XElement("DebitKeyRequest");
                header.Add(new XElement("Pin", "N0P1N"));
                header.Add(new XElement("DeviceId", _PaymentTerminalID));
                header.Add(new XElement("StanNo", AppState.Storage.GetStanNumber()));

                string requestXmlBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + header.ToString(SaveOptions.DisableFormatting);

                string url = _AuthorizationServiceUrl + "Login/DebitKeyRequest";
                WebResponseData webResponseData = await SendPostRequestAsync(requestXmlBuffer, url);
                if (webResponseData.Succeeded)
                {
                    XElement xmlRoot = XDocument.Parse(webResponseData.Data).Root;
                    string message = xmlRoot.Element("Message")?.Value;

                    if (string.Compare(message, "Success", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Unlike login, a blank or missing RCTerminal leaves TerminalTID unchanged
                        // here.
                        string rcTerminal = xmlRoot.Element("RCTerminal")?.Value;

                        if (!string.IsNullOrWhiteSpace(rcTerminal))
                        {
                            TerminalTID = rcTerminal;
                        }

                        // Here the five key elements sit directly under the root, not inside
                        // MACVerification as in the login reply. Each is required, and a missing
                        // one throws into the catch below, so no keys are applied.
                        InteracMACParameters macKeys = new()
                        {
                            TMAC = xmlRoot.Element("TMAC").Value.Trim(),
                            TKME = xmlRoot.Element("TKME").Value.Trim(),
                            TKPE = xmlRoot.Element("TKPE").Value.Trim(),
                            CheckDigit = xmlRoot.Element("CheckDigit").Value.Trim(),
                            ExpectedMACValue = xmlRoot.Element("MacData").Value.Trim(),
                        };

                        if (macKeys.HasAllKeyValues)
                        {
                            // The caller's flag decides whether the device shows a message on
                            // success; login always passes false.
                            AppState.Devices.SetInteracKeys(macKeys, showMessageWhenSuccessful); // <== TMAC Keys.
                        }
                        else
                        {
                            Logger.LogError(EventName, "Interac: No keys were provided with 810 key-refresh response: " + macKeys.KeyLog, new Dictionary<string, object>()
                            {
                                { "Data", webResponseData.Data }
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Interac: 800 response exception", ex);
            }
        }

        /// <summary>
        /// Always declines without any network call. The result is returned as an already-completed
        /// task.
        /// </summary>
        public override Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            return new BalanceInquiryResult
            {
                IsAuthorized = false,
                DeclinedReason = "Balance Inquiry Service is not supported."
            }.ToTask();
        }

        /// <summary>
        /// Any result the server returns also runs the check below for the unclear-error marker. A
        /// transport failure queues a reversal only when the request was already sent. An exception
        /// thrown while building or sending is returned as an error without queuing a reversal. In
        /// every case the reversal queue is checked before the method returns.
        /// </summary>
        public override async Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            AuthorizationResult authorizationResult;
            try
            {
                XElement header = new XElement("Header");
                header.Add(new XElement("DeviceId", _PaymentTerminalID));
                header.Add(new XElement("DriverId", _DriverNumber));
                // This PaymentRequestID is also the key in _PendingReversals and the VoidRequestId
                // of any later void, so it must stay the same for the payment through
                // authorization and reversal.
                header.Add(new XElement("RequestId", creditCardPaymentDetails.PaymentRequestID));
                header.Add(new XElement("RequestType", "Dispatch"));
                header.Add(new XElement("Token", _Token));

                XElement transactionDetail = new XElement("TransactionDetail");
                transactionDetail.Add(new XElement("PaymentType", creditCardPaymentDetails.PaymentMethod.ToString()));
                transactionDetail.Add(new XElement("CurrencyCode", _CurrencyCode));
                transactionDetail.Add(new XElement("EntryMode", GetEntryMode(creditCardPaymentDetails)));
                transactionDetail.Add(new XElement("TransactionType", "Sale"));
                transactionDetail.Add(new XElement("IndustryType", "Retail"));
                transactionDetail.Add(new XElement("CardNumber", creditCardPaymentDetails.CardNumber));
                // CardType, CcvData and ExpiryDate are always sent empty on a sale; the card is
                // identified only through CardNumber, track, PIN and EMV data.
                transactionDetail.Add(new XElement("CardType"));
                transactionDetail.Add(new XElement("CcvData"));
                transactionDetail.Add(new XElement("ExpiryDate"));

                // EMV support.
                transactionDetail.Add(new XElement("PinData", creditCardPaymentDetails.PIN_KSN));
                transactionDetail.Add(new XElement("Track1Data", creditCardPaymentDetails.Track1Data));
                transactionDetail.Add(new XElement("Track2Data", creditCardPaymentDetails.Track2Data));
                transactionDetail.Add(new XElement("Track3Data", creditCardPaymentDetails.Track3Data));
                transactionDetail.Add(new XElement("EmvData", creditCardPaymentDetails.EmvData));
                // StanNo is always sent on a sale, while the void request below adds it only for
                // debit cards.
                transactionDetail.Add(new XElement("StanNo", creditCardPaymentDetails.MAC_StanNumber));
                // Only debit payments carry RRN, the calculated MAC and its check digit.
                if (creditCardPaymentDetails.IsInteracDebit)
                {
                    transactionDetail.Add(new XElement("RRN", creditCardPaymentDetails.MAC_RRN));
                    transactionDetail.Add(new XElement("CalculatedMACValue", creditCardPaymentDetails.MAC_CalculatedMACValue));
                    transactionDetail.Add(new XElement("CheckDigit", creditCardPaymentDetails.MAC_CheckDigit));
                }

                transactionDetail.Add(new XElement("RapidConnectAuthId"));
                transactionDetail.Add(new XElement("CreatedBy"));
                transactionDetail.Add(new XElement("TransNote"));
                transactionDetail.Add(new XElement("KeyId"));
                // Numeric content given to XElement is written through XmlConvert, so amounts and
                // coordinates use invariant formatting such as "12.5" whatever the device culture.
                transactionDetail.Add(new XElement("FlagFall", jobData.FlagFall));
                transactionDetail.Add(new XElement("Fare", jobData.Fare));
                transactionDetail.Add(new XElement("Extras", jobData.Extras));
                transactionDetail.Add(new XElement("Fee"));

                transactionDetail.Add(new XElement("GateFee"));
                transactionDetail.Add(new XElement("Others"));
                // The card fee is sent as Surcharge, the tip as Tip, and RequestedPayment as
                // TransactionAmount. Fee, GateFee, Others and Taxes stay empty.
                transactionDetail.Add(new XElement("Surcharge", creditCardPaymentDetails.CardFee));
                transactionDetail.Add(new XElement("Taxes"));
                transactionDetail.Add(new XElement("Tip", creditCardPaymentDetails.RequestedTip));
                transactionDetail.Add(new XElement("Tolls", jobData.Toll));
                transactionDetail.Add(new XElement("TransactionAmount", creditCardPaymentDetails.RequestedPayment));
                transactionDetail.Add(new XElement("FleetId", _FleetId));
                transactionDetail.Add(new XElement("VehicleNumber", _CarNumber));
                transactionDetail.Add(new XElement("JobNumber", jobData.JobNumber));

                transactionDetail.Add(new XElement("StreetAddress"));
                transactionDetail.Add(new XElement("ZipCode"));
                // MeterOnLocation and MeterOffLocation must be non-null. Otherwise building the
                // request throws before anything is sent, and the catch returns an error without
                // queuing a reversal.
                transactionDetail.Add(new XElement("PickUpLat", jobData.MeterOnLocation.Latitude));
                transactionDetail.Add(new XElement("PickUpLng", jobData.MeterOnLocation.Longitude));
                transactionDetail.Add(new XElement("PickUpAdd"));
                transactionDetail.Add(new XElement("DropOffLat", jobData.MeterOffLocation.Latitude));
                transactionDetail.Add(new XElement("DropOffLng", jobData.MeterOffLocation.Longitude));
                transactionDetail.Add(new XElement("DropOffAdd"));

                XElement paymentRequest = new XElement("PaymentRequest");
                paymentRequest.Add(header);
                paymentRequest.Add(transactionDetail);

                string requestXmlBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + paymentRequest
                    .ToString(SaveOptions.DisableFormatting);

                string url = _AuthorizationServiceUrl + "Payment/SendPayment";
                // The explicit 60000 ms timeout matches the void request's timeout.
                WebResponseData webResponseData = await SendPostRequestAsync(requestXmlBuffer, url, timeout: 60000);
                if (webResponseData.Succeeded)
                {
                    // ParseAuthorizationResult catches its own exceptions, so this path always
                    // yields a result. The job number, local authorization time and expiry are
                    // stamped on every parsed result, whether approved or declined.
                    authorizationResult = ParseAuthorizationResult(webResponseData.Data);
                    authorizationResult.JobNumber = jobData.JobNumber;
                    authorizationResult.AuthorisationDate = DateTime.Now.ToString(AuthorisationDateFormat);
                    authorizationResult.ExpiryDate = creditCardPaymentDetails.ExpiryDateYYMM;

                    // A null DeclinedReason does not match. On a match, IsError is set so that the
                    // outcome is shown as an error rather than a normal decline.
                    if (STUPID_VALLEREL_Unexpected_error_occurred.Equals(authorizationResult.DeclinedReason, StringComparison.OrdinalIgnoreCase))
                    {
                        authorizationResult.IsError = true; // So that the driver will just hit okay instead of trying to cancel it.

                        // The payment may have been approved despite this response, so a reversal is initiated.
                        Logger.LogError(EventName, $"Failed to authorize card for job #{jobData.JobNumber}, ${creditCardPaymentDetails.RequestedPayment:N2}",
                            new Dictionary<string, object>()
                            {
                                { "Data", "Authoization response was Vallerel's stupid 'Unexpected error occurred\nUnclear failure was after approved by payment processor, so initiating reversal..." }
                            });
                        InitiatePaymentReversal(creditCardPaymentDetails);
                    }
                }
                else
                {
                    // No reply could be read, so the failure text from SendPostRequestAsync is
                    // returned as an error.
                    authorizationResult = new AuthorizationResult
                    {
                        JobNumber = jobData.JobNumber,
                        IsAuthorized = false,
                        IsError = true,
                        DeclinedReason = webResponseData.Data
                    };

                    // If the failure happened before the request went out, the payment cannot have
                    // been processed, so only this branch queues a reversal.
                    if (webResponseData.FailureAfterWebRequestSent)
                    {
                        // Request was sent to web service, but something failed after sending request (e.g. request was sent but no response received, so it is unknown if payment was authorised).

                        Logger.LogError(EventName, $"Failed to authorize card for job #{jobData.JobNumber}, ${creditCardPaymentDetails.RequestedPayment:N2}", new Dictionary<string, object>()
                        {
                            {"Data", "Web service error:\n" + webResponseData.Data + "\n\nUnknown if payment was approved by payment processor.Initiating reversal..." }
                        });
                        InitiatePaymentReversal(creditCardPaymentDetails);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown as the reason. No reversal is queued here, even if
                // the exception was thrown after the request may have been sent.
                authorizationResult = new AuthorizationResult
                {
                    JobNumber = jobData.JobNumber,
                    IsAuthorized = false,
                    IsError = true,
                    DeclinedReason = ex.Message
                };
            }

            // Runs after every sale attempt, whatever the outcome, so overdue reversals get
            // another chance. The call is async void and is not awaited, so this method returns
            // once the check first yields.
            CheckPaymentReversals();
            return authorizationResult;
        }

        /// <summary>
        /// The new entry has zero attempts and a next-attempt time of DateTime.MinValue, so the
        /// check that follows sends the first void at once. Calling again for the same
        /// PaymentRequestID restarts that entry's schedule.
        /// </summary>
        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            _PendingReversals[creditCardPaymentDetails.PaymentRequestID] = (() => TryPaymentReversalRequestAsync(creditCardPaymentDetails), 0, DateTime.MinValue);
            CheckPaymentReversals();
        }

        /// <summary>
        /// One pass sends a void for every due entry in turn while holding the semaphore. It
        /// removes an entry on success, on "Request id not found", or after the maximum number of
        /// attempts, and logs each outcome. After releasing the semaphore, it waits until the
        /// earliest remaining entry is due and calls itself again, so the retries go on without any
        /// further sale activity.
        /// </summary>
        private async void CheckPaymentReversals()
        {
            await _ReversalSemaphore.WaitAsync();
            try
            {
                foreach (var pendingReversal in _PendingReversals)
                {
                    string reversalRequestID = pendingReversal.Key;
                    (Func<Task<(string saleRequestId, bool reversalSucceeded, string reversalResponse)>> reversalRequestFunc, int attemptsMade, DateTime nextAttemptTime) = pendingReversal.Value;

                    // The comparison is strictly earlier than now in UTC; an entry added with
                    // DateTime.MinValue is always due.
                    if (nextAttemptTime < DateTime.UtcNow)
                    {
                        // Give 10s + web service timeout (n * 60s) for each reversal attempt.
                        int delayUntilNextAttempt_seconds = 10 + (_ReversalTimeout_seconds * ++attemptsMade);

                        // Written back before the request is awaited. Otherwise a later pass, or a
                        // timer firing during the up to 60 s request, would still see the entry as
                        // due.
                        _PendingReversals[reversalRequestID] = (reversalRequestFunc, attemptsMade, DateTime.UtcNow.AddSeconds(delayUntilNextAttempt_seconds));
                        (string saleRequestId, bool reversalSucceeded, string reversalResponse) = await reversalRequestFunc();

                        string logMessage;
                        if (reversalSucceeded)
                        {
                            _PendingReversals.TryRemove(reversalRequestID, out _);
                            logMessage = "Reversal was succeeded on attempt " + attemptsMade;
                        }
                        else if (reversalResponse == "Request id not found")
                        {
                            _PendingReversals.TryRemove(reversalRequestID, out _);
                            logMessage = "Server reported [Sale] Request id not found: No further reversals attemtps necessary (sale was never approved).";
                        }
                        else if (attemptsMade > _PaymentReversalMaxAttempts)
                        {
                            _PendingReversals.TryRemove(reversalRequestID, out _);
                            logMessage = "Reversal FAILED after surpassing the maximum attempts: " + _PaymentReversalMaxAttempts + ". Aborting reversal and initiating interac key refresh....";

                            // If we can't reverse a foreign fund amount, then it is highly likely Interac TMAC or one of its sub-keys (if master and session) are out of sync.
                            await RefreshInteracKeysAsync();
                        }
                        else
                        {
                            logMessage = "Reversal failed on attempt " + attemptsMade + ". Retry in " + delayUntilNextAttempt_seconds + " seconds...";
                        }

                        // The sale request id comes from the closure's payment details, not from
                        // the new RequestId that each void generates, so all attempts for one sale
                        // log under the same id.
                        Logger.LogError(EventName, "Reversal response (for sale request id " + saleRequestId + ")", new Dictionary<string, object>()
                        {
                            { "Data", logMessage }
                        });
                    }
                }
            }
            finally
            {
                _ReversalSemaphore.Release();
            }

            // Checked after the semaphore is released, so entries that are still pending,
            // including ones added by other callers, get a timer.
            if (!_PendingReversals.IsEmpty)
            {
                // Sleep until the earliest next attempt is due.
                DateTime nextReversalTime = _PendingReversals.Values.Min(x => x.nextAttemptTime);
                // Math.Max clamps overdue entries to zero; an entry that came due 5 s ago gives
                // Task.Delay(0), so it is retried immediately.
                double delay_MilliSeconds = Math.Max(0, (nextReversalTime - DateTime.UtcNow).TotalMilliseconds);
                // The delay must fit in an int of milliseconds, about 24.8 days. If it does not,
                // no timer is set, and the queue is checked again only on the next sale or
                // reversal request.
                if (delay_MilliSeconds < int.MaxValue) // Task.Delay max-value.
                {
                    await Task.Delay((int)delay_MilliSeconds);
                    // Starts a new, un-awaited pass instead of looping, so each pass that finds
                    // pending entries schedules its own follow-up.
                    CheckPaymentReversals();
                }
            }
        }

        /// <summary>
        /// Never throws, because all errors are caught. It returns the original sale id, whether
        /// the void succeeded, and text that is the reply Message on success, or the raw body or
        /// exception message on failure. The void references the sale through VoidRequestId, and
        /// the amount, tip and job fields are sent empty.
        /// </summary>
        private async Task<(string saleRequestId, bool reversalSucceeded, string reversalResponse)> TryPaymentReversalRequestAsync(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            try
            {
                // Re-generate a new RequestID each time the request is attempted
                string paymentRequestID = CreditCardPaymentDetails.GenerateRequestID();

                XElement header = new XElement("Header");
                header.Add(new XElement("DeviceId", _PaymentTerminalID));
                header.Add(new XElement("DriverId", _DriverNumber));
                header.Add(new XElement("RequestId", paymentRequestID));
                header.Add(new XElement("RequestType", "Dispatch"));
                header.Add(new XElement("Token", _Token));

                XElement transactionDetail = new XElement("TransactionDetail");
                transactionDetail.Add(new XElement("PaymentType", creditCardPaymentDetails.PaymentMethod.ToString()));
                transactionDetail.Add(new XElement("CurrencyCode", _CurrencyCode));
                transactionDetail.Add(new XElement("EntryMode", GetEntryMode(creditCardPaymentDetails)));
                transactionDetail.Add(new XElement("TransactionType", "Void"));
                transactionDetail.Add(new XElement("IndustryType", "Retail"));
                transactionDetail.Add(new XElement("VoidRequestId", creditCardPaymentDetails.PaymentRequestID));
                transactionDetail.Add(new XElement("CardNumber", creditCardPaymentDetails.CardNumber));
                transactionDetail.Add(new XElement("CardType"));
                transactionDetail.Add(new XElement("CcvData"));
                transactionDetail.Add(new XElement("ExpiryDate"));

                // EMV support.
                transactionDetail.Add(new XElement("PinData", creditCardPaymentDetails.PIN_KSN));
                transactionDetail.Add(new XElement("Track1Data", creditCardPaymentDetails.Track1Data));
                transactionDetail.Add(new XElement("Track2Data", creditCardPaymentDetails.Track2Data));
                transactionDetail.Add(new XElement("Track3Data", creditCardPaymentDetails.Track3Data));
                transactionDetail.Add(new XElement("EmvData", creditCardPaymentDetails.EmvData));
                // For a debit card, the void carries the same STAN, RRN, MAC and check digit
                // values that were sent with the original sale.
                if (creditCardPaymentDetails.IsInteracDebit)
                {
                    transactionDetail.Add(new XElement("StanNo", creditCardPaymentDetails.MAC_StanNumber));
                    transactionDetail.Add(new XElement("RRN", creditCardPaymentDetails.MAC_RRN));
                    transactionDetail.Add(new XElement("CalculatedMACValue", creditCardPaymentDetails.MAC_CalculatedMACValue));
                    transactionDetail.Add(new XElement("CheckDigit", creditCardPaymentDetails.MAC_CheckDigit));
                }
                transactionDetail.Add(new XElement("RapidConnectAuthId"));
                transactionDetail.Add(new XElement("CreatedBy"));
                transactionDetail.Add(new XElement("TransNote"));
                transactionDetail.Add(new XElement("KeyId"));
                transactionDetail.Add(new XElement("FlagFall"));
                transactionDetail.Add(new XElement("Fare"));
                transactionDetail.Add(new XElement("Extras"));
                transactionDetail.Add(new XElement("Fee"));

                transactionDetail.Add(new XElement("GateFee"));
                transactionDetail.Add(new XElement("Others"));
                transactionDetail.Add(new XElement("Surcharge"));
                transactionDetail.Add(new XElement("Taxes"));
                transactionDetail.Add(new XElement("Tip"));
                transactionDetail.Add(new XElement("Tolls"));
                transactionDetail.Add(new XElement("TransactionAmount"));
                transactionDetail.Add(new XElement("FleetId", _FleetId));
                transactionDetail.Add(new XElement("VehicleNumber", _CarNumber));
                transactionDetail.Add(new XElement("JobNumber"));

                transactionDetail.Add(new XElement("StreetAddress"));
                transactionDetail.Add(new XElement("ZipCode"));
                transactionDetail.Add(new XElement("PickUpLat"));
                transactionDetail.Add(new XElement("PickUpLng"));
                transactionDetail.Add(new XElement("PickUpAdd"));
                transactionDetail.Add(new XElement("DropOffLat"));
                transactionDetail.Add(new XElement("DropOffLng"));
                transactionDetail.Add(new XElement("DropOffAdd"));

                XElement paymentRequest = new XElement("PaymentRequest");
                paymentRequest.Add(header);
                paymentRequest.Add(transactionDetail);

                string requestXmlBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + paymentRequest
                    .ToString(SaveOptions.DisableFormatting);

                string url = _AuthorizationServiceUrl + "Payment/SendPayment";
                WebResponseData webResponseData = await SendPostRequestAsync(requestXmlBuffer, url, timeout: 60000);
                if (webResponseData.Succeeded)
                {
                    // PaymentResponse, Header and Status are required. A missing one causes a
                    // NullReferenceException that the outer catch turns into a failed attempt,
                    // which the queue will retry.
                    XElement xmlResponse = XDocument.Parse(webResponseData.Data).Descendants("PaymentResponse").FirstOrDefault();
                    XElement responseHeader = xmlResponse.Descendants("Header").FirstOrDefault();
                    XElement status = responseHeader.Descendants("Status").FirstOrDefault();
                    XElement message = responseHeader.Descendants("Message").FirstOrDefault();

                    // Exact, case-sensitive match, unlike the login reply, which accepts "Success"
                    // in any letter case.
                    if (status.Value == "Success")
                    {
                        // Update Interac MAC key
                        XElement transactionDetails = xmlResponse.Descendants("TransactionDetails").FirstOrDefault();
                        if (transactionDetails != null)
                        {
                            // decimal.TryParse uses the current culture and leaves zero when the
                            // text is missing or does not parse. Its return value is deliberately
                            // ignored.
                            _ = decimal.TryParse(transactionDetails.Element("TransactionAmount")?.Value.Trim(), out decimal transactionAmount);
                            // Missing card, processing code, STAN and reference fields become
                            // empty strings, while missing key fields stay null. The response code
                            // is always "00" for a reversal that succeeded.
                            InteracReversalParameters interacReversal = new InteracReversalParameters()
                            {
                                PAN = transactionDetails.Element("CardNumber")?.Value.Trim() ?? "",
                                ProcessingCode = transactionDetails.Element("ProcessingCode")?.Value.Trim() ?? "",
                                TransactionAmount = transactionAmount,
                                StanNumber = transactionDetails.Element("StanNo")?.Value.Trim() ?? "",
                                RRN = transactionDetails.Element("TransRefNo")?.Value.Trim() ?? "",
                                ResponseCode = "00",
                                TMAC = transactionDetails.Element("TMAC")?.Value.Trim(),
                                TKME = transactionDetails.Element("TKME")?.Value.Trim(),
                                TKPE = transactionDetails.Element("TKPE")?.Value.Trim(),
                                CheckDigit = transactionDetails.Element("CheckDigit")?.Value.Trim(),
                                ExpectedMACValue = transactionDetails.Element("MacData")?.Value.Trim()
                            };
                            AppState.Devices.SendInterac_x81_Reversal(interacReversal); // <== TMAC Keys.
                        }
                        // Message is required here. Without it, message.Value throws, and the
                        // catch reports this successful void as a failed attempt.
                        return (creditCardPaymentDetails.PaymentRequestID, true, message.Value);
                    }
                    else
                    {
                        // Interpolating the Status XElement writes its markup, for example
                        // "<Status>Failed</Status>", not just its text.
                        Logger.LogError(EventName, $"Reversal failed, Status: {status}.", new Dictionary<string, object>()
                        {
                            { "Data", webResponseData.Data }
                        });

                        // Try to extract updated TMAC if there is any.
                        XElement transactionDetails = xmlResponse.Descendants("TransactionDetails").FirstOrDefault();
                        // Unlike login and the key refresh, this pushes the key set to the device
                        // without checking that every value is present.
                        if (transactionDetails != null)
                        {
                            InteracMACParameters macKeys = new()
                            {
                                TMAC = transactionDetails.Element("TMAC")?.Value.Trim(),
                                TKME = transactionDetails.Element("TKME")?.Value.Trim(),
                                TKPE = transactionDetails.Element("TKPE")?.Value.Trim(),
                                CheckDigit = transactionDetails.Element("CheckDigit")?.Value.Trim(),
                                ExpectedMACValue = transactionDetails.Element("MacData")?.Value.Trim()
                            };
                            Logger.LogError(EventName, $"REVERSAL FAILURE: Attempting SetInteracKeys with {status}, Parameters: {macKeys.KeyLog}");
                            AppState.Devices.SetInteracKeys(macKeys, false); // <== TMAC Keys.
                        }
                        else if (STUPID_VALLEREL_Unexpected_error_occurred.Equals(message?.Value, StringComparison.OrdinalIgnoreCase))
                        {
                            Logger.LogError(EventName, "REVERSAL FAILURE: Received Vallerel's stupid 'Unexpected error occurred' message: Attempting to mitigate with RefreshInteracKeysAsync()...");
                            await RefreshInteracKeysAsync();
                        }

                        // The full reply body is returned, and CheckPaymentReversals compares it
                        // as a whole against "Request id not found".
                        return (creditCardPaymentDetails.PaymentRequestID, false, webResponseData.Data);
                    }
                }
                else
                {
                    // Nothing in the reply is parsed here; the failure text goes back to the
                    // queue, which retries until the attempt limit.
                    Logger.LogError(EventName, "REVERSAL FAILURE: WebResponse reported failure.", new Dictionary<string, object>()
                    {
                        {"Data", webResponseData.Data }
                    });
                    return (creditCardPaymentDetails.PaymentRequestID, false, webResponseData.Data);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "REVERSAL FAILURE: Exception", ex);
                return (creditCardPaymentDetails.PaymentRequestID, false, ex.Message);
            }
        }

        /// <summary>
        /// The request is built outside the try, so a null AuthorizationResult or a null meter
        /// location throws to the caller instead of becoming a failed result. Only sending the
        /// request and parsing the reply are turned into results.
        /// </summary>
        public override async Task<SaveTransactionDetailsResult> TrySaveTransactionDetailsAsync(JobData jobData,
            CreditCardPaymentDetails creditCardPaymentDetails)
        {
            // Any entry method not listed here, MSR included, is sent as "Unknown" with method
            // "0". The codes are Inserted/3, Keyed/1, EMVContactless as Swiped/2 and TAP as
            // Waved/4, which do not match the names that GetEntryMode sends for a sale.
            string entrymode = "Unknown";
            string entrymethod = "0";
            switch (creditCardPaymentDetails.EntryMethod)
            {
                case CreditCardPaymentDetails.EntryMethodType.EMVContact:
                    entrymode = "Inserted";
                    entrymethod = "3";
                    break;
                case CreditCardPaymentDetails.EntryMethodType.Keyed:
                    entrymode = "Keyed";
                    entrymethod = "1";
                    break;
                case CreditCardPaymentDetails.EntryMethodType.EMVContactless:
                    entrymode = "Swiped";
                    entrymethod = "2";
                    break;
                case CreditCardPaymentDetails.EntryMethodType.TAP:
                    entrymode = "Waved";
                    entrymethod = "4";
                    break;
            }

            // Re-generate a new RequestID each time the request is attempted
            string paymentRequestID = CreditCardPaymentDetails.GenerateRequestID();

            // Unlike the sale and void headers, this one also carries FleetId and VehicleNo.
            XElement header = new XElement("Header");
            header.Add(new XElement("DeviceId", _PaymentTerminalID));
            header.Add(new XElement("DriverId", _DriverNumber));
            header.Add(new XElement("FleetId", _FleetId));
            header.Add(new XElement("RequestId", paymentRequestID));
            header.Add(new XElement("RequestType", "Dispatch"));
            header.Add(new XElement("Token", _Token));
            header.Add(new XElement("VehicleNo", _CarNumber));

            XElement transactionDetail = new XElement("TransactionDetail");
            transactionDetail.Add(new XElement("AID", creditCardPaymentDetails.AuthorizationResult.AID));
            transactionDetail.Add(new XElement("AcquirerMerchantID", creditCardPaymentDetails.AuthorizationResult.MID));
            transactionDetail.Add(new XElement("AcquirerResponseCode", creditCardPaymentDetails.AuthorizationResult.ResponseType));
            transactionDetail.Add(new XElement("AuthorizationCode", creditCardPaymentDetails.AuthorizationResult.AuthorisationCode));

            // No full card data is sent when saving: CardNumber and all three track fields are
            // empty, and PANSequenceNum carries the truncated PAN from the authorization.
            transactionDetail.Add(new XElement("CardNumber", ""));
            // CardType, CreatedBy and the DCC fields are fixed literals, the same for every card.
            transactionDetail.Add(new XElement("CardType", "MasterCard"));
            transactionDetail.Add(new XElement("CashAmount", "0.0"));
            transactionDetail.Add(new XElement("CcvData"));
            transactionDetail.Add(new XElement("CreatedBy", "Android"));
            transactionDetail.Add(new XElement("DCCAmount", "0.0"));
            transactionDetail.Add(new XElement("DCCCurrency", "BPH"));
            transactionDetail.Add(new XElement("DCCCurrencyExponent", "01"));
            // The DateTime element carries the card expiry in MMYY form, the same value sent as
            // ExpiryDate below.
            transactionDetail.Add(new XElement("DateTime", creditCardPaymentDetails.ExpiryDateMMYY));
            transactionDetail.Add(new XElement("DonationAmount", "0.0"));

            transactionDetail.Add(new XElement("eCardVerificationMethod", creditCardPaymentDetails.AuthorizationResult.CardVerificationMethod));
            transactionDetail.Add(new XElement("PickUpLat", jobData.MeterOnLocation.Latitude));
            transactionDetail.Add(new XElement("PickUpLng", jobData.MeterOnLocation.Longitude));
            transactionDetail.Add(new XElement("PickUpAdd"));
            transactionDetail.Add(new XElement("DropOffLat", jobData.MeterOffLocation.Latitude));
            transactionDetail.Add(new XElement("DropOffLng", jobData.MeterOffLocation.Longitude));
            transactionDetail.Add(new XElement("DropOffAdd"));
            transactionDetail.Add(new XElement("EmvData"));
            transactionDetail.Add(new XElement("EntryMethod", entrymethod));
            transactionDetail.Add(new XElement("EntryMode", entrymode));
            transactionDetail.Add(new XElement("ExpiryDate", creditCardPaymentDetails.ExpiryDateMMYY));
            transactionDetail.Add(new XElement("Extras", jobData.Extras));
            transactionDetail.Add(new XElement("FXExponentApplied", "0"));
            transactionDetail.Add(new XElement("FXRateApplied", "0"));
            transactionDetail.Add(new XElement("Fare", jobData.Fare));
            transactionDetail.Add(new XElement("Fee", "0.0"));
            transactionDetail.Add(new XElement("FlagFall", jobData.FlagFall));
            transactionDetail.Add(new XElement("GateFee", "0.0"));
            transactionDetail.Add(new XElement("GemsReceiptID", creditCardPaymentDetails.ReceiptNumber));

            transactionDetail.Add(new XElement("GratuityAmount", creditCardPaymentDetails.RequestedTip));
            transactionDetail.Add(new XElement("ICCApplicationFileName", creditCardPaymentDetails.ICCApplicationFileName));
            transactionDetail.Add(new XElement("ICCApplicationPreferredName", creditCardPaymentDetails.ICCApplicationPreferredName));
            transactionDetail.Add(new XElement("IndustryType"));
            transactionDetail.Add(new XElement("IsDCCTxn", "0"));
            transactionDetail.Add(new XElement("IsLoyaltyTxn", "0"));
            transactionDetail.Add(new XElement("JobNumber", jobData.JobNumber));
            transactionDetail.Add(new XElement("KeyId"));
            transactionDetail.Add(new XElement("MerchantAddress1", creditCardPaymentDetails.MerchantAddress1));
            transactionDetail.Add(new XElement("MerchantAddress2", creditCardPaymentDetails.MerchantAddress2));
            transactionDetail.Add(new XElement("MerchantName", creditCardPaymentDetails.MerchantName));
            transactionDetail.Add(new XElement("MessageHost", creditCardPaymentDetails.MessageHost));

            transactionDetail.Add(new XElement("Others", "0.0"));
            transactionDetail.Add(new XElement("PANSequenceNum", creditCardPaymentDetails.AuthorizationResult.TruncatedPAN));
            transactionDetail.Add(new XElement("PaymentType", creditCardPaymentDetails.PaymentMethod.ToString()));
            transactionDetail.Add(new XElement("PinData"));
            transactionDetail.Add(new XElement("RapidConnectAuthId"));
            transactionDetail.Add(new XElement("ReceiptNumber", creditCardPaymentDetails.ReceiptNumber));
            transactionDetail.Add(new XElement("RedeemedAmount", "0.0"));
            transactionDetail.Add(new XElement("Reference"));
            transactionDetail.Add(new XElement("Revision", ""));
            // The job number is sent both as JobNumber and, as text, as SessionId.
            transactionDetail.Add(new XElement("SessionId", jobData.JobNumber.ToString()));
            transactionDetail.Add(new XElement("StartDate", creditCardPaymentDetails.StartDate));
            transactionDetail.Add(new XElement("StreetAddress"));
            transactionDetail.Add(new XElement("Surcharge", creditCardPaymentDetails.CardFee));
            transactionDetail.Add(new XElement("Taxes", "0"));
            transactionDetail.Add(new XElement("TerminalIdentity", creditCardPaymentDetails.AuthorizationResult.TID));
            transactionDetail.Add(new XElement("Tolls", jobData.Toll));
            // TotalTransactionAmount is the amount the processor reported, while TransactionAmount
            // below is the requested payment without tip and card fee.
            transactionDetail.Add(new XElement("TotalTransactionAmount", creditCardPaymentDetails.AuthorizationResult.TransactedCardAmount));

            transactionDetail.Add(new XElement("Track1Data", ""));
            transactionDetail.Add(new XElement("Track2Data", ""));
            transactionDetail.Add(new XElement("Track3Data", ""));

            transactionDetail.Add(new XElement("TransNote",
                "Auth: " + creditCardPaymentDetails.AuthorizationResult.AuthorisationCode));
            transactionDetail.Add(new XElement("TransactionAmount",
                creditCardPaymentDetails.RequestedPaymentExTipExCardFee));
            transactionDetail.Add(new XElement("TransactionID",
                creditCardPaymentDetails.AuthorizationResult.TransactionId));
            transactionDetail.Add(new XElement("TransactionStatus", creditCardPaymentDetails.TransactionStatus));
            transactionDetail.Add(new XElement("TransactionType", "0"));
            transactionDetail.Add(new XElement("ZipCode"));

            // AuthorizationCode was already added near the top of TransactionDetail, so the
            // request carries two AuthorizationCode elements with the same value.
            transactionDetail.Add(new XElement("AuthorizationCode",
                creditCardPaymentDetails.AuthorizationResult.AuthorisationCode));

            XElement paymentRequest = new XElement("PaymentRequest");
            paymentRequest.Add(header);
            paymentRequest.Add(transactionDetail);

            string requestXmlBuffer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + paymentRequest
                .ToString(SaveOptions.DisableFormatting);

            string url = _AuthorizationServiceUrl + "SemiIntigratedTxn/SaveTxnRequestResponse";

            try
            {
                // A transport failure is reported as a decline with the response text, and an
                // exception as a decline with its message.
                WebResponseData webResponseData = await SendPostRequestAsync(requestXmlBuffer, url);
                if (webResponseData.Succeeded)
                {
                    return ParseSaveTransactionDetailsResult(webResponseData.Data);
                }
                else
                {
                    return new SaveTransactionDetailsResult
                    {
                        IsAuthorized = false,
                        DeclinedReason = webResponseData.Data
                    };
                }
            }
            catch (Exception ex)
            {
                return new SaveTransactionDetailsResult
                {
                    IsAuthorized = false,
                    DeclinedReason = ex.Message
                };
            }
        }

        /// <summary>
        /// Sale entry modes: MSR becomes Swiped, and the two EMV methods map to their own names.
        /// Keyed, TAP and any other method fall to the default and are sent as Keyed.
        /// </summary>
        private string GetEntryMode(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            switch (creditCardPaymentDetails.EntryMethod)
            {
                case CreditCardPaymentDetails.EntryMethodType.MSR:
                    return EntryModeType.Swiped.ToString();
                case CreditCardPaymentDetails.EntryMethodType.EMVContact:
                    return EntryModeType.EmvContact.ToString();
                case CreditCardPaymentDetails.EntryMethodType.EMVContactless:
                    return EntryModeType.EmvContactless.ToString();
                default:
                    return EntryModeType.Keyed.ToString();
            }
        }

        /// <summary>
        /// Never throws, because any parse failure becomes a decline with a generic reason. It
        /// requires PaymentResponse, Header and Status, and approves only on an exact "Success". It
        /// reads card type, ids, amount, MID and TID, the EMV response and a new MAC key set from
        /// TransactionDetails, and every one of these may be null.
        /// </summary>
        private AuthorizationResult ParseAuthorizationResult(string xmlResponse)
        {
            AuthorizationResult authorizationResult;

            try
            {
                XElement xmlResponseRoot = XDocument.Parse(xmlResponse).Descendants("PaymentResponse").FirstOrDefault();
                XElement responseHeader = xmlResponseRoot.Descendants("Header").FirstOrDefault();
                XElement status = responseHeader.Descendants("Status").FirstOrDefault();
                XElement message = responseHeader.Descendants("Message").FirstOrDefault();

                if (status.Value == "Success")
                {
                    // Authorization passed means TransactionDetails will be NOT be NULL.
                    XElement transactionDetails = xmlResponseRoot.Descendants("TransactionDetails").FirstOrDefault();
                    if (transactionDetails == null)
                    {
                        // Substituting an empty element lets every lookup below return null
                        // instead of throwing, so a "Success" reply with no details still yields
                        // an approval with empty fields.
                        transactionDetails = new XElement("TransactionDetails");
                    }

                    string transactionId = transactionDetails.Element("TransactionId")?.Value;
                    string authId = transactionDetails.Element("AuthId")?.Value;
                    string cardType = transactionDetails.Element("CardType")?.Value ?? "";
                    string transactedCardAmount = transactionDetails.Element("TransactionAmount")?.Value;
                    string cardNumber = transactionDetails.Element("CardNumber")?.Value;
                    string mid = transactionDetails.Element("MID")?.Value;
                    string tid = transactionDetails.Element("TID")?.Value;
                    string emvResponse = transactionDetails.Element("EmvResponse")?.Value;

                    InteracMACParameters macKeys = new()
                    {
                        TMAC = transactionDetails.Element("TMAC")?.Value.Trim(),
                        TKME = transactionDetails.Element("TKME")?.Value.Trim(),
                        TKPE = transactionDetails.Element("TKPE")?.Value.Trim(),
                        CheckDigit = transactionDetails.Element("CheckDigit")?.Value.Trim(),
                        ExpectedMACValue = transactionDetails.Element("MacData")?.Value.Trim(),
                    };

                    // Card types are cut to four characters, so "MasterCard" becomes "Mast", while
                    // a shorter type such as "Visa" is left unchanged.
                    if (cardType.Length > 4)
                    {
                        cardType = cardType.Substring(0, 4);
                    }

                    // Uses the current culture; missing or unparseable text leaves the amount at
                    // zero without failing the approval.
                    _ = decimal.TryParse(transactedCardAmount, out decimal transactedCardAmount_dec);

                    // ResponseType is always "1" for an approval, and
                    // TrySaveTransactionDetailsAsync later sends it as AcquirerResponseCode.
                    // NewMACKey is attached even when some key values are null.
                    authorizationResult = new AuthorizationResult
                    {
                        IsAuthorized = true,
                        CardType = cardType,
                        TransactionId = transactionId,
                        AuthorisationCode = authId,
                        TransactedCardAmount = transactedCardAmount_dec,
                        // Assume approved if no exception has been encountered.
                        ResponseType = "1",
                        TruncatedPAN = LastFour(cardNumber),
                        MID = mid,
                        TID = tid,
                        EmvResponse = emvResponse,
                        NewMACKey = macKeys,
                    };
                }
                else
                {
                    // A null Message leaves DeclinedReason null, so TryAuthorizeCardAsync's marker
                    // comparison cannot match.
                    authorizationResult = new AuthorizationResult
                    {
                        IsAuthorized = false,
                        DeclinedReason = message?.Value
                    };
                }
            }
            catch (Exception ex)
            {
                // The generic reason set below never equals the unclear-error marker, so an
                // unparseable sale reply is reported as a decline and queues no reversal.
                Logger.LogException(EventName, $"AuthorizationMelbemexSybeno.ParseAuthorizationResult", ex);

                authorizationResult = new AuthorizationResult
                {
                    IsAuthorized = false,
                    DeclinedReason = "Authorization failed. Invalid data was returned from payment service."
                };
            }

            return authorizationResult;
        }

        /// <summary>
        /// Needs the same PaymentResponse, Header and Status structure. An exact "Success" counts
        /// as saved, and the transaction details are looked up but not used in the result. Any
        /// other status returns the Message text; when Message is missing, the dereference throws,
        /// and the catch returns the generic reason instead.
        /// </summary>
        private SaveTransactionDetailsResult ParseSaveTransactionDetailsResult(string xmlResponse)
        {
            try
            {
                XElement xmlResponseRoot = XDocument.Parse(xmlResponse).Descendants("PaymentResponse").FirstOrDefault();
                XElement responseHeader = xmlResponseRoot.Descendants("Header").FirstOrDefault();
                XElement status = responseHeader.Descendants("Status").FirstOrDefault();
                XElement message = responseHeader.Descendants("Message").FirstOrDefault();

                if (status.Value == "Success")
                {
                    XElement transactionDetails = xmlResponseRoot.Descendants("TransactionDetails").FirstOrDefault();
                    if (transactionDetails == null)
                    {
                        transactionDetails = new XElement("TransactionDetails");
                    }

                    string transactionId = transactionDetails.Element("TransactionId")?.Value;

                    return new SaveTransactionDetailsResult
                    {
                        IsAuthorized = true,
                        Succeeded = true,
                        DeclinedReason = ""
                    };
                }
                else
                {
                    // Message is required on this path, unlike in ParseAuthorizationResult, where
                    // a missing Message only leaves a null reason.
                    return new SaveTransactionDetailsResult
                    {
                        IsAuthorized = false,
                        Succeeded = false,
                        DeclinedReason = message.Value
                    };
                }
            }
            catch (Exception ex)
            {
                // Parse failures and missing required elements both end here, and the caller gets
                // the same generic reason text that the authorization parser uses.
                Logger.LogException(EventName, $"AuthorizationMelbemexSybeno.ParseSaveTransactionDetailsResult", ex);

                return new SaveTransactionDetailsResult
                {
                    IsAuthorized = false,
                    Succeeded = false,
                    DeclinedReason = "Authorization failed. Invalid data was returned from payment service."
                };
            }
        }
    }
}
