/*
 * Checks client funds and authorizes trip charges against an external ACE web service using HTTP
 * Basic credentials. In both calls the client ID is the last six characters of the card number,
 * parsed as an integer. TryBalanceInquiryAsync sends a GET for the client and maps its fund status
 * to a balance text and a decision on whether charging may proceed. TryAuthorizeCardAsync posts
 * the trip's car, driver, times, riders and meter charge, then maps the returned error code to a
 * decline reason. Both go through GetRequestAsync or PostRequestAsync, which either route through
 * a configured waypoint URL or call the service directly, and both log only results that are not
 * authorized.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace TaxiTabletUniversal.Core.Payment
{
    /// <summary>
    /// Authorization service for ACE cards; every setting comes from positional constructor
    /// parameters and is read-only afterwards.
    /// </summary>
    public class AuthorizationACE : AuthorizationService
    {
        /// <summary>
        /// Event name attached to each LogError entry this class writes.
        /// </summary>
        private const string EventName = "AuthorizationACE";

        /// <summary>
        /// Manual entry and balance checks are offered; card expiry is not collected.
        /// </summary>
        public override bool IsManualEntrySupported => true;
        public override bool IsCardExpirySupported => false;
        public override bool IsBalanceCheckSupported => true;

        /// <summary>
        /// When this value starts with http, requests are routed through it instead of going
        /// straight to the service URL.
        /// </summary>
        private readonly string _WhitelistedWaypointUrl;
        private readonly string _ACEServiceUrl;
        private readonly string _UserName;
        private readonly string _Password;
        private readonly string _SourceName;

        /// <summary>
        /// Parameters come in this order: waypoint URL, ACE service URL, user name, password,
        /// source name. A missing service URL becomes the literal EMPTY, and every other missing
        /// value becomes an empty string.
        /// </summary>
        public AuthorizationACE(params string[] parameters)
        {
            _WhitelistedWaypointUrl = parameters.Length > 0 ? parameters[0] : "";
            _ACEServiceUrl = parameters.Length > 1 ? parameters[1] : "EMPTY";
            _UserName = parameters.Length > 2 ? parameters[2] : "";
            _Password = parameters.Length > 3 ? parameters[3] : "";
            _SourceName = parameters.Length > 4 ? parameters[4] : "";
        }

        /// <summary>
        /// Reply to the client lookup; fundStatus selects the balance text and whether
        /// TryBalanceInquiryAsync allows charging.
        /// </summary>
        private struct ClientResponse
        {
            public int fundStatus { get; set; }
            public decimal fundRemaining { get; set; }
            public string lastName { get; set; }
            public string firstName { get; set; }
        }

        /// <summary>
        /// Trip posted to the service; Newtonsoft writes these properties under their exact
        /// lower-case names.
        /// </summary>
        private struct TripRequest
        {
            public int clientId { get; set; }
            public int taxiCabNum { get; set; }
            public int taxiCabDriver { get; set; }
            public string startTripDate { get; set; }
            public string endTripDate { get; set; }
            public int riders { get; set; }
            public decimal meterCharge { get; set; }
        }

        /// <summary>
        /// Reply to the trip post. errorCode 0 or 14 means authorized, and payableAmount must also
        /// be above zero for the approval to stand.
        /// </summary>
        private struct TripResponse
        {
            public string authorizationNumber { get; set; }
            public decimal payableAmount { get; set; }
            public int errorCode { get; set; }
        }

        /// <summary>
        /// Checks run in order: a numeric car number, then a card number, then the web call. Every
        /// path builds exactly one AuthorizationResult, and a result that is not authorized is
        /// logged once at the end.
        /// </summary>
        public override async Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            AuthorizationResult authorisationResult;
            // ACE needs an integer cab number, so a car number such as 12A declines before
            // anything is sent.
            if (!int.TryParse(AppState.Vehicle.CarNumber, out var carNumber))
            {
                authorisationResult = new AuthorizationResult
                {
                    IsAuthorized = false,
                    IsError = true,
                    JobNumber = jobData.JobNumber,
                    DeclinedReason = $"Invalid Car #: {AppState.Vehicle.CarNumber}. ACE requires a numeric car number."
                };
            }
            else if (string.IsNullOrWhiteSpace(creditCardPaymentDetails.CardNumber))
            {
                authorisationResult = new AuthorizationResult
                {
                    IsAuthorized = false,
                    IsError = true,
                    JobNumber = jobData.JobNumber,
                    DeclinedReason = $"Card number required."
                };
            }
            else
            {
                // Declared outside the try so the catch block can put the request and response
                // text into ErrorDetails.
                string? requestJson = null;
                (bool success, string response) = (false, null);
                try
                {
                    var url = _ACEServiceUrl + "/acetrip/v1/trip";

                    // Basic authentication value: user:password encoded as ISO-8859-1 bytes, then
                    // as Base64.
                    var credentialsString = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(_UserName + ":" + _Password));
                    var headers = new (string header, string value)[]
                    {
                        ("Authorization", "Basic " + credentialsString),
                        ("Source-Name", _SourceName),
                        ("Correlation-ID", "123456"),
                    };

                    // The client ID is the last six characters, so card 4111112223334444 gives
                    // 334444; a card of six or fewer characters is used whole.
                    var aceNumber = creditCardPaymentDetails.CardNumber.Length <= 6 ?
                        creditCardPaymentDetails.CardNumber : creditCardPaymentDetails.CardNumber.Substring(creditCardPaymentDetails.CardNumber.Length - 6);
                    // A non-numeric value leaves clientId at 0, and the request is still sent with
                    // that value.
                    _ = int.TryParse(aceNumber, out var clientId);

                    // Trip times are formatted without a zone offset. Riders is at least 1, even
                    // when the pickup records zero passengers.
                    var requestObject = new TripRequest
                    {
                        clientId = clientId,
                        taxiCabNum = carNumber,
                        taxiCabDriver = AppState.Vehicle.DriverNumber,
                        startTripDate = jobData.MeterOnDateTime.ToString("yyyy-MM-ddTHH:mm:ss"),
                        endTripDate = jobData.MeterOffDateTime.ToString("yyyy-MM-ddTHH:mm:ss"),
                        riders = Math.Max(1, jobData.FirstPickupLocation.NumberOfPassengers),
                        meterCharge = creditCardPaymentDetails.RequestedPayment,
                    };
                    requestJson = global::Newtonsoft.Json.JsonConvert.SerializeObject(requestObject);

                    (success, response) = await PostRequestAsync(url, requestJson, headers);
                    // Anything other than a successful reply that deserializes ends in the Web
                    // Service Error branch, including exceptions caught inside PostRequestAsync.
                    if (success && JsonSerializer.TryDeserialize<TripResponse>(response, out var responseObject, out var ex))
                    {
                        // Code 0 gives no decline reason; any unlisted code falls to the generic
                        // text.
                        string? errorMessage = responseObject.errorCode switch
                        {
                            0 => null,
                            10 => "Null Client ID, Client is not Active, or Card is expired",
                            12 => "Client does not have funds remaining for a trip",
                            14 => "Duplicate Trips exist",
                            20 => "Null Taxi Company code or taxi company does not exist in database",
                            30 => "Null Taxi Cab Number",
                            40 => "Null Taxi Driver Num",
                            50 => "Null Start or End Date",
                            52 => "Trip Start > Trip End",
                            54 => "Trip Start > Oracle Time + 10 mins",
                            56 => "Trip is incorrectly backdated",
                            58 => "Trip lasts longer than the specified transaction window",
                            60 => "Null Number of Riders",
                            62 => "Num Riders not between 1 and Rate.max_riders_num",
                            70 => "Null Meter Charge",
                            72 => "Meter Charge less than User Fee Discount Amt or meter charge > maximum meter charge amt",
                            74 => $"{Money.DecimalToCurrencyString(creditCardPaymentDetails.RequestedPayment, AppState.CurrentCulture)} is less than the minimum allowed charge for the ACE program",
                            80 => "System Parameters are missing",
                            90 => "Main trip insert failed",
                            99 => "Unexpected Error",
                            _ => "Unspecified card error",
                        };
                        // Code 14, duplicate trips, is still treated as approved, and the request
                        // and reply are logged below.
                        var isAuthorized = responseObject.errorCode == 0 || responseObject.errorCode == 14;
                        authorisationResult = new AuthorizationResult
                        {
                            IsAuthorized = isAuthorized,
                            CardType = "ACE",
                            JobNumber = jobData?.JobNumber ?? 0,
                            TruncatedPAN = LastFour(aceNumber),
                            AuthorisationDate = DateTime.Now.ToString(AuthorisationDateFormat),
                            AuthorisationCode = responseObject.authorizationNumber,
                            TransactedCardAmount = responseObject.payableAmount,
                            DeclinedReason = errorMessage,
                        };
                        if (responseObject.errorCode == 14)
                        {
                            Logger.LogError(EventName, "Error Code 14 (Duplicate Trips exist): We are accepting this as an approved authorization response.",
                                new Dictionary<string, object?> { { "Data", ("Request JSON:\n" + requestJson + "\n\nResponse:\n" + response) } });
                        }
                        // An approval whose payable amount is zero or less becomes a decline
                        // without IsError. The amount goes into the reason, and the full exchange
                        // goes into ErrorDetails.
                        if (authorisationResult.IsAuthorized && authorisationResult.TransactedCardAmount <= 0)
                        {
                            authorisationResult.IsAuthorized = false;
                            authorisationResult.DeclinedReason = "Authorized for $" + authorisationResult.TransactedCardAmount.ToString("C", AppState.CurrentCulture);
                            authorisationResult.ErrorDetails = $"Request JSON: {requestJson}\nResponse: {response}";
                        }
                    }
                    else
                    {
                        authorisationResult = new AuthorizationResult
                        {
                            IsAuthorized = false,
                            IsError = true,
                            JobNumber = jobData.JobNumber,
                            DeclinedReason = "Web Service Error.",
                            ErrorDetails = $"Request JSON: {requestJson}\nResponse: {response}"
                        };
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the try block becomes an error result that keeps the
                    // request JSON and any response for diagnosis.
                    authorisationResult = new AuthorizationResult
                    {
                        IsAuthorized = false,
                        IsError = true,
                        JobNumber = jobData.JobNumber,
                        DeclinedReason = "Exception",
                        ErrorDetails = ex.ToString() + $"\nRequest JSON: {requestJson}\nResponse: {response}",
                    };
                }
            }
            // Both service declines and local validation failures are logged here, with
            // ErrorDetails attached as data.
            if (!authorisationResult.IsAuthorized)
            {
                // We log failures here, but we don't log success since the UI responsible for making the decision to
                //  finalize or reverse will log this as well, and that will differentiate between the above success level logs.
                Logger.LogError(EventName, "Authorize card failed with reason '" + authorisationResult.DeclinedReason, 
                    new Dictionary<string, object?> { { "Data", authorisationResult.ErrorDetails } });
            }
            return authorisationResult;
        }

        /// <summary>
        /// Checks for a card number, then sends a GET for the client. The outcome is a
        /// BalanceInquiryResult whose CardBalance carries the fund text.
        /// </summary>
        public override async Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            BalanceInquiryResult balanceCheckResult;
            if (string.IsNullOrWhiteSpace(creditCardPaymentDetails.CardNumber))
            {
                balanceCheckResult = new BalanceInquiryResult
                {
                    IsAuthorized = false,
                    IsError = true,
                    DeclinedReason = $"Card number required."
                };
            }
            else
            {
                // Declared outside the try so the error details can show the final request URI,
                // query string included.
                var url = _ACEServiceUrl + "/aceclient/v1/client";
                (bool success, string response) = (false, null);
                try
                {
                    var credentialsString = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(_UserName + ":" + _Password));
                    var headers = new (string header, string value)[]
                    {
                        ("Authorization", "Basic " + credentialsString),
                        ("Source-Name", _SourceName),
                        ("Correlation-ID", "123456"),
                    };

                    // Same client ID rule as trip authorization: the last six characters, or 0
                    // when they are not numeric.
                    _ = int.TryParse(creditCardPaymentDetails.CardNumber.Length <= 6 ? creditCardPaymentDetails.CardNumber :
                        creditCardPaymentDetails.CardNumber.Substring(creditCardPaymentDetails.CardNumber.Length - 6), out var clientId);

                    // Leading zeros are lost when the ID is parsed, so a card ending 012345 is
                    // sent as clientid=12345.
                    url += "?clientid=" + clientId.ToString();

                    (success, response) = await GetRequestAsync(url, headers);
                    if (success && JsonSerializer.TryDeserialize<ClientResponse>(response, out var responseObject, out var ex))
                    {
                        // Statuses 1, -1, -2 and -3 allow charging and show the remaining funds.
                        // Statuses 0, 80, 85, 99 and any other value refuse, with their text used
                        // as the decline reason.
                        var (cardBalanceString, canCharge) = responseObject.fundStatus switch
                        {
                            0 => ("No funds remaining on card", false),
                            1 => ($"Sufficient Funds: {Money.DecimalToCurrencyString(responseObject.fundRemaining, AppState.CurrentCulture)}", true),
                            -1 => ($"Last Trip: {Money.DecimalToCurrencyString(responseObject.fundRemaining, AppState.CurrentCulture)}", true),
                            -2 => ($"2nd Last Trip: {Money.DecimalToCurrencyString(responseObject.fundRemaining, AppState.CurrentCulture)}", true),
                            -3 => ($"Subsidy Exceeded: Last Trip: {Money.DecimalToCurrencyString(responseObject.fundRemaining, AppState.CurrentCulture)}", true),
                            80 => ("Invalid account number", false),
                            85 => ("Card is inactive or expired", false),
                            99 => ("Cannot validate card: Unknown database Error", false),
                            _ => ("Unspecified card error", false),
                        };
                        // IsError stays false here, so a refusal from the service is a decline
                        // rather than an error.
                        balanceCheckResult = new BalanceInquiryResult
                        {
                            IsAuthorized = canCharge,
                            DeclinedReason = canCharge ? "" : cardBalanceString,
                            CardBalance = cardBalanceString,
                        };
                    }
                    else
                    {
                        balanceCheckResult = new BalanceInquiryResult
                        {
                            IsAuthorized = false,
                            IsError = true,
                            DeclinedReason = "Web Service Error.",
                            ErrorDetails = $"Request URI: {url}\nResponse: {response}"
                        };
                    }
                }
                catch (Exception ex)
                {
                    balanceCheckResult = new BalanceInquiryResult
                    {
                        IsAuthorized = false,
                        IsError = true,
                        DeclinedReason = "Exception",
                        ErrorDetails = ex.ToString() + $"\nRequest URI: {url}\nResponse: {response}",
                    };
                    // Exceptions are logged here with their details and logged again by the
                    // failure check below.
                    Logger.LogException(balanceCheckResult.ErrorDetails, "Error on balance in quiry", ex);
                }
            }
            // Uses the same failure message as authorization; ErrorDetails is not set for a
            // decline that comes from a valid reply.
            if (!balanceCheckResult.IsAuthorized)
            {
                // We log failures here, but we don't log success since the UI responsible for making the decision to
                //  finalize or reverse will log this as well, and that will differentiate between the above success level logs.
                Logger.LogError(EventName, "Authorize card failed with reason '" + balanceCheckResult.DeclinedReason,
                    new Dictionary<string, object?> { { "Data", balanceCheckResult.ErrorDetails } });
            }
            return balanceCheckResult;
        }

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            // No reversal needed for any of the ACE card.
        }

        /// <summary>
        /// Returns the success flag and the body text. A thrown exception becomes (false, message),
        /// so callers treat it like a failed reply.
        /// </summary>
        private async Task<(bool, string)> GetRequestAsync(string url, (string header, string value)[] headers)
        {
            try
            {
                WebResponseData result;
                // The check ignores case, so HTTP and https prefixes both route through the
                // waypoint. Otherwise, including when no waypoint parameter was given, the service
                // URL is called directly.
                if (_WhitelistedWaypointUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    result = await SendRoutedGetRequestAsync(_WhitelistedWaypointUrl, url, headers);

                }
                else
                {
                    result = await SendGetRequestAsync(url, headers, "text/xml", 30 * 1000);
                }

                return (result.Succeeded, result.Data);
            }
            catch (Exception ex)
            {
                return (false, "AuthroizationACE.SendRequest Ex.:" + ex.ToString());
            }
        }

        /// <summary>
        /// Same routing rule as GetRequestAsync, posting postData with a UTF-8 JSON content type.
        /// </summary>
        private async Task<(bool, string)> PostRequestAsync(string url, string postData, (string header, string value)[] headers)
        {
            try
            {
                const string JsonType = "application/json;charset=\"utf-8\"";
                WebResponseData result;
                if (_WhitelistedWaypointUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    result = await SendRoutedPostRequestAsync(postData, _WhitelistedWaypointUrl, url, headers, JsonType);
                }
                else
                {
                    result = await SendPostRequestAsync(postData, url, headers, JsonType, 30 * 1000);
                }
                return (result.Succeeded, result.Data);
            }
            catch (Exception ex)
            {
                return (false, "AuthroizationACE.SendRequest Ex.:" + ex.ToString());
            }
        }
    }
}
