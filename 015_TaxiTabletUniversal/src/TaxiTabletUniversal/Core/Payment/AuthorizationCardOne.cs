/*
 * Authorizes cards against the CardOne web service. It builds a flat CASInfo XML message from
 * card, trip, vehicle and GPS data, then posts it as text/xml to a URL rewritten to use https. The
 * reply's fields are then mapped into an AuthorizationResult. Balance inquiries are answered
 * locally as unsupported, with no network call.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol;

namespace TaxiTabletUniversal.Core.Payment
{
    public class AuthorizationCardOne : AuthorizationService
    {
        public override bool IsManualEntrySupported => true;
        public override bool IsCardExpirySupported => false;

        private readonly string _AuthorizationServiceUrl;
        private readonly string _FleetID;

        public AuthorizationCardOne(params string[] parameters) : base()
        {
            if (parameters != null)
            {
                _AuthorizationServiceUrl = parameters.Length > 0 ? Regex.Replace(parameters[0], "http:", "https:", RegexOptions.IgnoreCase) : "TODO:";
                _FleetID = parameters.Length > 1 ? parameters[1] : "";
            }
            else
            {
                _AuthorizationServiceUrl = "";
                _FleetID = "";
            }
        }

        /// <summary>
        /// Returns an already completed task, so callers get the refusal without any request being
        /// sent.
        /// </summary>
        public override Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            return (new BalanceInquiryResult()
            {
                IsAuthorized = false,
                DeclinedReason = "Balance Inquiry Service is not supported."
            }).ToTask();
        }

        /// <summary>
        /// On a transport failure the result sets IsError and uses the response text as the reason.
        /// Any exception, including malformed reply XML, gives an unauthorized result with an empty
        /// reason and IsError left unset.
        /// </summary>
        public override async Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            AuthorizationResult result;

            try
            {
                var authorizationResult = await SendCardOneRequestAsync(jobData, creditCardPaymentDetails, MessageType.Authorization);

                if (authorizationResult.Succeeded)
                {
                    var paymentResult = XDocument.Parse(authorizationResult.Data);
                    result = ParseCardOneAuthorizationResult(paymentResult, creditCardPaymentDetails.CardNumberLast4);

                    // Overwrites the date set during parsing with the current time, taken after
                    // parsing finishes.
                    result.AuthorisationDate = DateTime.Now.ToString(AuthorisationDateFormat);
                    result.TruncatedPAN = creditCardPaymentDetails.CardNumberLast4;
                }
                else
                {
                    result = new AuthorizationResult { IsAuthorized = false, IsError = true, DeclinedReason = authorizationResult.Data };
                }
            }
            catch (Exception)
            {
                result = new AuthorizationResult { IsAuthorized = false, DeclinedReason = "" };
            }

            return result;
        }

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
        }

        /// <summary>
        /// Amounts are sent in cents, dates as MMddyy and times as HHmmss. MsgType and TransType
        /// carry enum member names passed through AddSpacesToCamelCaseString. Coordinates are
        /// degrees times one million truncated to int, so latitude 51.5 becomes 51500000 and
        /// longitude -114.25 becomes -114250000.
        /// </summary>
        private async Task<WebResponseData> SendCardOneRequestAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails, MessageType messageType)
        {
            // Read once so TransDate and TransTime describe the same instant even if the clock
            // rolls over midnight during building.
            var transDateTime = DateTime.Now;

            XNamespace aw = @"http://services.framework/wcf/";
            var request =
                new XElement(aw + "CASInfo",
                    new XElement(aw + "Amount", creditCardPaymentDetails.RequestedPaymentCents),
                    new XElement(aw + "CardNum", creditCardPaymentDetails.CardNumber),
                    new XElement(aw + "DriverID", AppState.Vehicle.DriverNumber),
                    new XElement(aw + "FleetID", _FleetID),
                    new XElement(aw + "IsPreliminaryMode", @"false"),
                    new XElement(aw + "MeterAmount", creditCardPaymentDetails.RequestedPaymentExTipExCardFeeCents),
                    new XElement(aw + "MeterONDate", jobData.MeterOnDateTime.ToString("MMddyy")),
                    new XElement(aw + "MeterONGPSLat", (int)(jobData.MeterOnLocation.Latitude * 1000000)),
                    new XElement(aw + "MeterONGPSLong", (int)(jobData.MeterOnLocation.Longitude * 1000000)),
                    new XElement(aw + "MeterONTime", jobData.MeterOnDateTime.ToString("HHmmss")),
                    new XElement(aw + "MsgType", TaxiTabletUniversal.Core.ClientProtocol.StringParser.AddSpacesToCamelCaseString(messageType.ToString())),
                    new XElement(aw + "SwipeGPSLat", (int)(AppState.Location.Current.GpsLocation.Latitude * 1000000)),
                    new XElement(aw + "SwipeGPSLong", (int)(AppState.Location.Current.GpsLocation.Longitude * 1000000)),
                    new XElement(aw + "Tip", creditCardPaymentDetails.RequestedTipCents),
                    new XElement(aw + "TransDate", transDateTime.ToString("MMddyy")),
                    new XElement(aw + "TransTime", transDateTime.ToString("HHmmss")),
                    new XElement(aw + "TransType", TaxiTabletUniversal.Core.ClientProtocol.StringParser.AddSpacesToCamelCaseString(TransType.Normal.ToString())),
                    new XElement(aw + "TripID", jobData.JobNumber),
                    new XElement(aw + "VehicleID", AppState.Vehicle.CarNumber)
                );
            // Only the CASInfo element is sent, with no XML declaration or envelope, and its
            // children appear in the order built above.
            var requestXml = request.ToString(SaveOptions.DisableFormatting);

            // The WebResponseData is returned unchanged; the caller decides from Succeeded whether
            // Data is reply XML or an error text.
            return await SendPostRequestAsync(requestXml, _AuthorizationServiceUrl, null, @"text/xml", 30000);
        }

        private BalanceInquiryResult ParseCardOneBalanceInquiryResult(XElement paymentResponse)
        {
            var isSuccess = false;
            var code = paymentResponse.Element("ResponseCode");
            if (code != null)
            {
                int.TryParse(code.Value, out int intCode);
                isSuccess = intCode == 0;
            }

            decimal.TryParse(paymentResponse.Element("Balance").Value, out decimal balance);
            return new BalanceInquiryResult
            {
                IsAuthorized = isSuccess,
                DeclinedReason = paymentResponse.Element("ResponseMessage").Value,
                CardBalance = "Bal: " + Money.CentsToCurrencyString(balance, AppState.CurrentCulture)
            };
        }

        /// <summary>
        /// Looks up children in the root element's own namespace, so a reply whose children use
        /// another namespace yields nulls and falls back to defaults. Approval requires IsApproved
        /// to equal "true", ignoring case. A reply with IsDuplicate "true" reports JobNumber 0.
        /// </summary>
        private AuthorizationResult ParseCardOneAuthorizationResult(XDocument paymentResponse, string truncatedPAN)
        {
            XNamespace aw = paymentResponse.Root.Name.Namespace; 
            var rootElement = paymentResponse.Root;

            var isSuccess = string.Compare(rootElement.Element(aw + "IsApproved")?.Value, "true", StringComparison.OrdinalIgnoreCase) == 0;
            ulong.TryParse(rootElement.Element(aw + "TripID")?.Value, out ulong tripID);
            var approvalCode = rootElement.Element(aw + "ApprovalCode")?.Value;
            var totalAmount = rootElement.Element(aw + "TotalAmount")?.Value;
            var balance = rootElement.Element(aw + "Balance")?.Value;
            var progType = rootElement.Element(aw + "ProgType")?.Value;

            if (string.Equals("true", rootElement.Element(aw + "IsDuplicate")?.Value, StringComparison.OrdinalIgnoreCase))
                tripID = 0;

            decimal totalAmountDec = 0;
            if (decimal.TryParse(totalAmount, out decimal totalint))
                totalAmountDec = totalint / 100.0M; // Convert to dollars

            string remainingBalance;
            // RideCard balances are ride counts ("3" gives "3 rides"), DebitCard balances are
            // cents shown as currency, and any other program type, or an unparsable balance, gives
            // an empty string.
            if (string.Equals(progType, "RideCard", StringComparison.OrdinalIgnoreCase))
            {
                if (int.TryParse(balance, out int bal))
                    remainingBalance = bal + " rides";
                else remainingBalance = "";
            }
            else if (string.Equals(progType, "DebitCard", StringComparison.OrdinalIgnoreCase))
            {
                if ((int.TryParse(balance, out int bal)))
                    remainingBalance = Money.CentsToCurrencyString(bal, AppState.CurrentCulture);
                else remainingBalance = "";
            }
            else remainingBalance = "";

            // On decline the ApprovalCode text doubles as the reason. The same value also fills
            // TransactionId and AuthorisationCode.
            return new AuthorizationResult
            {
                IsAuthorized = isSuccess,
                DeclinedReason = isSuccess ? "" : approvalCode,
                CardType = "CardOne",
                JobNumber = tripID,
                TransactionId = approvalCode,
                AuthorisationDate = DateTime.Now.ToString(AuthorisationDateFormat),
                AuthorisationCode = approvalCode,
                TruncatedPAN = truncatedPAN,
                TransactedCardAmount = totalAmountDec,
                BalanceRemaining = remainingBalance
            };
        }

        /// <summary>
        /// The member name, not its number, is what goes into the MsgType element.
        /// </summary>
        private enum MessageType
        {
            Authorization = 1,
            BalanceCheck = 2,
            Login = 3,
            Logout = 4,
            Void = 5,
            AuthorizeFullAmountOnly = 6
        }

        /// <summary>
        /// As with MessageType, the name of the member is what gets sent in TransType.
        /// </summary>
        private enum TransType
        {
            Normal = 1,
            RedFlag = 2,
        }
    }
}
