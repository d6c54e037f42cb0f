/*
 * Talks to the ACE service over SOAP for two things: balance checks and recording a trip as a
 * payment. Each public operation builds a request body element carrying the configured
 * credentials. SendRequestAsync wraps that element in an envelope and posts it through
 * SendRoutedPostRequestAsync using both configured URLs. The reply's "...Result" element holds
 * escaped XML, which is decoded and parsed a second time to read a status code. That code is then
 * mapped to a readable message. Transport failures and exceptions come back as unauthorized
 * results instead of being thrown.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.Payment
{
    /// <summary>
    /// Derives from AuthorizationACE, so it can stand in wherever that type is held, as
    /// AuthorizationACE_NBB does. It replaces the capability flags and the balance and
    /// authorization calls with its own request formats.
    /// </summary>
    public class AuthorizationACEDepricated : AuthorizationACE
    {
        /// <summary>
        /// XML namespace of every request body element; SendRequestAsync also declares it on the
        /// envelope under the "ext" prefix, and its SOAPAction header starts with the same URI
        /// followed by the action name.
        /// </summary>
        private const string soapNamespace = "http://calgary.ca/ACE.WebService.External/ExternalInterface01";
        public override bool IsManualEntrySupported => true;
        public override bool IsCardExpirySupported => false;
        public override bool IsBalanceCheckSupported => true;

        /// <summary>
        /// The five settings below are filled only by the constructor; when it receives a null
        /// parameter array all five stay null.
        /// </summary>
        private readonly string _AuthorizationServiceUrl;
        private readonly string _ACEServiceUrl;
        private readonly string _UserId;
        private readonly string _Password;
        private readonly string _TaxiCompanyCd;

        /// <summary>
        /// Reads settings by position: [0] authorization service URL, [1] ACE service URL, [2] user
        /// id, [3] password, [4] taxi company code. A missing URL becomes "EMPTY" and any other
        /// missing value becomes an empty string, so passing two values leaves user, password and
        /// company code as "".
        /// </summary>
        public AuthorizationACEDepricated(params string[] parameters) : base()
        {
            if (parameters != null)
            {
                _AuthorizationServiceUrl = parameters.Length > 0 ? parameters[0] : "EMPTY";
                _ACEServiceUrl = parameters.Length > 1 ? parameters[1] : "EMPTY";
                _UserId = parameters.Length > 2 ? parameters[2] : "";
                _Password = parameters.Length > 3 ? parameters[3] : "";
                _TaxiCompanyCd = parameters.Length > 4 ? parameters[4] : "";
            }
        }

        /// <summary>
        /// Sends a GetRideStatus request and reads fund_status from the reply. Codes 1, -1, -2 and
        /// -3 count as authorized, and every other outcome declines. It never throws; each failure
        /// path returns an unauthorized result.
        /// </summary>
        public override async Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            try
            {
                // Only the trailing six characters identify the client: "1234567890" is sent as
                // "567890", while a number of six or fewer characters is sent whole.
                var clientID = creditCardPaymentDetails.CardNumber;
                if (clientID.Length > 6)
                    clientID = clientID.Substring(clientID.Length - 6);

                XNamespace aw = soapNamespace;
                var xElement = new XElement(aw + "GetRideStatus",
                    new XElement(aw + "userId", _UserId),
                    new XElement(aw + "password", _Password),
                    new XElement(aw + "clientId", clientID)
                );
                // Item1 reports whether the service answered; Item2 holds either the raw response
                // body or a failure message meant for the driver.
                var retVal = await SendRequestAsync(xElement, "GetRideStatus");
                if (retVal.Item1)
                {
                    // Matches on local name only, so the result element is found whatever prefix
                    // or namespace the reply puts on it.
                    var result = XDocument.Parse(retVal.Item2).Descendants()
                        .FirstOrDefault(x => x.Name.LocalName == "GetRideStatusResult");
                    if (result != null)
                    {
                        var success = false;
                        string errorCode;

                        // The result's text is itself an XML document with its markup escaped.
                        // Decoding the entities and parsing again exposes fund_status. That lookup
                        // uses an unqualified name, so it only matches an element in no namespace.
                        var inner = XDocument.Parse(WebUtility.HtmlDecode(result.Value));
                        var fund_status = inner.Descendants("fund_status").FirstOrDefault()?.Value;

                        // A missing fund_status yields null and falls to the default branch, which
                        // is treated the same as an unknown code.
                        switch (fund_status)
                        {
                            case "1":
                                errorCode = "Sufficient Funds";
                                success = true;
                                break;
                            case "-1":
                                errorCode = "Last Trip";
                                success = true;
                                break;
                            case "-2":
                                errorCode = "2nd Last Trip";
                                success = true;
                                break;
                            case "-3":
                                errorCode = "Subsidy Exceeded: Last Trip";
                                success = true;
                                break;
                            case "0":
                                errorCode = "No funds remaining on card";
                                break;
                            case "80":
                                errorCode = "Invalid account number";
                                break;
                            case "85":
                                errorCode = "Card is inactive or expired";
                                break;
                            default:
                                errorCode = "Unspecified card error";
                                break;
                        }

                        // CardBalance always carries the message, so an approved card can still
                        // show a warning such as "Last Trip". DeclinedReason stays empty unless
                        // the card was declined.
                        return new BalanceInquiryResult()
                        {
                            IsAuthorized = success,
                            DeclinedReason = success ? "" : errorCode,
                            CardBalance = errorCode,
                        };
                    }
                    // Reached when the service answered but the reply had no GetRideStatusResult
                    // element.
                    return new BalanceInquiryResult()
                    {
                        IsAuthorized = false,
                        DeclinedReason = "Unspecified card error",
                        CardBalance = "Unspecified card error"
                    };
                }
                else
                {
                    // The service could not be reached, so the text from SendRequestAsync becomes
                    // the decline reason and CardBalance is left unset.
                    return new BalanceInquiryResult()
                    {
                        IsAuthorized = false,
                        DeclinedReason = retVal.Item2
                    };
                }
            }
            catch (Exception ex)
            {
                // Parse errors in either XML layer also land here; they decline with the exception
                // message rather than propagating.
                return new BalanceInquiryResult()
                {
                    IsAuthorized = false,
                    DeclinedReason = "Payment service error: " + ex.Message
                };
            }
        }

        /// <summary>
        /// Records the trip with InsertDispatchTrip and treats the service's err_code "0" as the
        /// only approval. The amount reported back is the service's payable amount. Exceptions are
        /// logged and turned into a declined result.
        /// </summary>
        public override async Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            AuthorizationResult authorizationResult;
            try
            {
                // The car number must parse as an int before anything is sent, so "T12" is
                // declined locally with no request. The request itself still carries the original
                // string, not the parsed value.
                if (!int.TryParse(AppState.Vehicle.CarNumber, out int aceCarNumber))
                {
                    return new AuthorizationResult
                    {
                        IsAuthorized = false,
                        JobNumber = jobData.JobNumber,
                        DeclinedReason = $"Invalid Car #: {AppState.Vehicle.CarNumber}. ACE requires a numeric car number."
                    };
                }

                // A null card number is treated as empty here, so the shortening step below cannot
                // fail on null.
                var clientID = creditCardPaymentDetails.CardNumber ?? string.Empty;
                if (clientID.Length > 6)
                    clientID = clientID.Substring(clientID.Length - 6);

                XNamespace aw = soapNamespace;
                // Dates are written as year-month-day, a literal T, then hour:minute:second in
                // 24-hour time, with no time zone. Riders is always "1" and meterCharge is the
                // requested payment as text.
                var xElement = new XElement(aw + "InsertDispatchTrip",
                    new XElement(aw + "userId", _UserId),
                    new XElement(aw + "password", _Password),
                    new XElement(aw + "clientID", clientID),
                    new XElement(aw + "taxiCompanyCd", _TaxiCompanyCd),
                    new XElement(aw + "taxiCabNum", AppState.Vehicle.CarNumber),
                    new XElement(aw + "taxiCabDriver", AppState.Vehicle.DriverNumber),
                    new XElement(aw + "startTripDate", jobData.MeterOnDateTime.ToString("yyyy-MM-ddTHH:mm:ss")),
                    new XElement(aw + "endTripDate", jobData.MeterOffDateTime.ToString("yyyy-MM-ddTHH:mm:ss")),
                    new XElement(aw + "riders", "1"),
                    new XElement(aw + "meterCharge", creditCardPaymentDetails.RequestedPayment.ToString())
                );

                var retVal = await SendRequestAsync(xElement, "InsertDispatchTrip");
                if (retVal.Item1)
                {
                    var result = XDocument.Parse(retVal.Item2).Descendants()
                        .FirstOrDefault(x => x.Name.LocalName == "InsertDispatchTripResult");

                    if (result != null)
                    {
                        // Same two-layer parse as the balance check; authorization_num,
                        // payable_amt and err_code must be unqualified elements of the decoded
                        // document.
                        var inner = XDocument.Parse(WebUtility.HtmlDecode(result.Value));
                        var authorizationCode = inner.Descendants("authorization_num").FirstOrDefault()?.Value;
                        // The TryParse result is ignored. When payable_amt is missing or
                        // non-numeric, the out value is zero, so the transacted amount reported
                        // becomes 0.
                        decimal.TryParse(inner.Descendants("payable_amt").FirstOrDefault()?.Value, out decimal payable_amt);
                        var errorCode = inner.Descendants("err_code").FirstOrDefault()?.Value;

                        string declinedMessage;
                        // Each named code has its own message. Any other value, including a
                        // missing err_code (null), gives "Card error".
                        switch (errorCode)
                        {
                            case "0":
                                declinedMessage = null;
                                break;
                            case "10":
                                declinedMessage = "Null Client ID, Client is not Active, or Card is expired";
                                break;
                            case "12":
                                declinedMessage = "Client does not have funds remaining for a trip";
                                break;
                            case "14":
                                declinedMessage = "Duplicate Trips exist";
                                break;
                            case "20":
                                declinedMessage = "Null Taxi Company code or taxi company does not exist in database";
                                break;
                            case "30":
                                declinedMessage = "Null Taxi Cab Number";
                                break;
                            case "40":
                                declinedMessage = "Null Taxi Driver Num";
                                break;
                            case "50":
                                declinedMessage = "Null Start or End Date";
                                break;
                            case "52":
                                declinedMessage = "Trip Start > Trip End";
                                break;
                            case "54":
                                declinedMessage = "Trip Start > Oracle Time + 10 mins";
                                break;
                            case "56":
                                declinedMessage = "Trip is incorrectly backdated";
                                break;
                            case "58":
                                declinedMessage = "Trip lasts longer than the specified transaction window";
                                break;
                            case "60":
                                declinedMessage = "Null Number of Riders";
                                break;
                            case "62":
                                declinedMessage = "Num Riders not between 1 and Rate.max_riders_num";
                                break;
                            case "70":
                                declinedMessage = "Null Meter Charge";
                                break;
                            case "72":
                                declinedMessage = "Meter Charge less than User Fee Discount Amt or meter charge > maximum meter charge amt";
                                break;
                            case "74":
                                declinedMessage = "Amount payable <= 0";
                                break;
                            case "80":
                                declinedMessage = "System Parameters are missing";
                                break;
                            case "90":
                                declinedMessage = "Main trip insert failed";
                                break;
                            case "99":
                                declinedMessage = "Unexpected Error";
                                break;
                            default:
                                declinedMessage = "Card error";
                                break;

                        }

                        // IsAuthorized depends on declinedMessage being null, so case "0" must
                        // keep assigning null. TruncatedPAN is LastFour of the six-character
                        // client id. TransactedCardAmount is the service's payable_amt, not the
                        // requested meter charge.
                        authorizationResult = new AuthorizationResult()
                        {
                            IsAuthorized = declinedMessage == null,
                            CardType = "ACE",
                            JobNumber = jobData.JobNumber,
                            TruncatedPAN = LastFour(clientID),
                            AuthorisationDate = DateTime.Now.ToString(AuthorisationDateFormat),
                            AuthorisationCode = authorizationCode,
                            TransactedCardAmount = payable_amt,
                            DeclinedReason = declinedMessage
                        };
                    }
                    else
                    {
                        // The service answered without an InsertDispatchTripResult element; the
                        // result is declined with a generic reason and zero amount.
                        authorizationResult = new AuthorizationResult
                        {
                            IsAuthorized = false,
                            CardType = "ACE",
                            JobNumber = jobData.JobNumber,
                            TruncatedPAN = LastFour(clientID),
                            AuthorisationDate = DateTime.Now.ToString(AuthorisationDateFormat),
                            AuthorisationCode = "",
                            TransactedCardAmount = 0,
                            DeclinedReason = "Card error",
                        };
                    }
                }
                else
                {
                    // The service could not be reached; DeclinedReason is set to an empty string
                    // and the text from SendRequestAsync is not carried into the result.
                    authorizationResult = new AuthorizationResult
                    {
                        IsAuthorized = false,
                        JobNumber = jobData.JobNumber,
                        DeclinedReason = "",
                    };
                }
            }
            catch (Exception ex)
            {
                // Unlike the balance check, this path also logs the exception before returning the
                // declined result.
                authorizationResult = new AuthorizationResult
                {
                    IsAuthorized = false,
                    JobNumber = jobData.JobNumber,
                    DeclinedReason = $"Exception: {ex.Message}",
                };
                Logger.LogException(nameof(AuthorizationACEDepricated), "Error on authorize card", ex);
            }

            return authorizationResult;
        }

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
        }

        public enum RequestType
        {
            ApprovalRequest = 1,
            BalanceRequest = 2
        }

        /// <summary>
        /// Wraps a body element in a SOAP envelope containing an empty Header and a Body, sets the
        /// SOAPAction header to the namespace URI plus "/" plus the action, and posts it as UTF-8
        /// text/xml. It returns (true, response body) on success. On failure it returns (false, a
        /// fixed message), and if an exception is thrown it returns (false, the full exception
        /// text).
        /// </summary>
        private async Task<(bool, string)> SendRequestAsync(XElement xElement, string action)
        {
            try
            {
                XNamespace s = "http://schemas.xmlsoap.org/soap/envelope/";
                XNamespace aw = soapNamespace;

                var oHead = new XElement(s + "Header");
                var oBody = new XElement(s + "Body");
                oBody.Add(xElement);

                // Declaring the "x" and "ext" prefixes on the envelope makes the serializer write
                // prefixed names instead of repeating namespace declarations on child elements.
                var oEnvelope = new XElement(s + "Envelope",
                   new XAttribute(XNamespace.Xmlns + "x", s),
                   new XAttribute(XNamespace.Xmlns + "ext", aw)
                   );
                oEnvelope.Add(oHead);
                oEnvelope.Add(oBody);
                var oDocument = new XDocument(new XDeclaration("1.0", "utf-8", null), oEnvelope);
                // Serialized on a single line with no indentation.
                var requestXml = oDocument.ToString(SaveOptions.DisableFormatting);
                var customHeaders = new (string, string)[1] { ("SOAPAction", "http://calgary.ca/ACE.WebService.External/ExternalInterface01/" + action) };
                var contentType = @"text/xml;charset=""utf-8""";
                var retVal = await SendRoutedPostRequestAsync(requestXml, _AuthorizationServiceUrl, _ACEServiceUrl, customHeaders, contentType);
                return retVal.Succeeded ? (true, retVal.Data) : (false, "Failed to contact payment server");
            }
            catch (Exception ex)
            {
                return (false, $"AuthroizationACE.SendRequest Ex.:{ex}");
            }
        }
    }
}
