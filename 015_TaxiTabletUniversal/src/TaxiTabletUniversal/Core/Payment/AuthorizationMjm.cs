/*
 * Sends card purchase and balance-inquiry requests to an MJM iPayment endpoint as flat XML and
 * turns the XML reply into authorization or balance results. Both public operations go through
 * SendMJMRequestAsync, which builds a PaymentRequest element from the card details and shared
 * AppState (vehicle, driver, GPS position, culture) and posts it with the inherited
 * SendPostRequestAsync. Replies are read from the root element of the returned document, and
 * ResponseCode "00" marks approval. Both parse paths share ParseMjmRemainingBalance for the
 * balance text.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using System.Text.RegularExpressions;

namespace TaxiTabletUniversal.Core.Payment
{
    public class AuthorizationMjm : AuthorizationService
    {
        /// <summary>
        /// Compared with the reply's ResponseCode text; a missing element gives null and so counts
        /// as not authorized.
        /// </summary>
        private const string _AuthorizedResponseCode = "00";
        private readonly string _AuthorizationServiceUrl; // MJM iPayment Url
        private readonly string _SourceID;

        public override bool IsManualEntrySupported => true;

        public override bool IsCardExpirySupported => true;

        public override bool IsBalanceCheckSupported => true;

        public override bool IsBalanceCheckRequired => true;

        /// <summary>
        /// parameters[0] = Authorization URL.
        /// parameters[1] = Source ID.
        /// </summary>
        /// <param name="parameters"></param>
        public AuthorizationMjm(params string[] parameters)
        {
            // When parameters is null, both fields keep their default null; a missing second
            // parameter sends an empty SourceID element.
            if (parameters != null)
            {
                _AuthorizationServiceUrl = parameters.Length > 0 ? parameters[0] : "TODO:";
                _SourceID = parameters.Length > 1 ? parameters[1] : "";
            }
        }

        public override async Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            try
            {
                // Send the request (for MJM, returns out transaction and/or the remaining balance)
                var response = await SendMJMRequestAsync(jobNumber, creditCardPaymentDetails, TransactionType.INQ);
                // On a failed post, the raw response data becomes the declined reason as it
                // stands.
                if (response.Succeeded)
                {
                    // Parse out the response value
                    XElement paymentResponse = XDocument.Parse(response.Data).Elements().FirstOrDefault();
                    return ParseMjmBalanceInquiryResult(paymentResponse);
                }
                else
                {
                    return new BalanceInquiryResult() { IsAuthorized = false, DeclinedReason = response.Data };
                }
            }
            catch (Exception)
            {
                // Any exception, whether from the network, XML parsing or result building, gives
                // an unauthorized result with no reason and no balance.
                return new BalanceInquiryResult() { IsAuthorized = false, DeclinedReason = "" };
            }
        }

        public override async Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            try
            {
                // Send the request (for MJM, returns transaction and/or remaining balance)
                // We aren't using jobNumber but instead using the jobData.JobNumber.  It may be 0 to start with.
                var response = await SendMJMRequestAsync(jobData.JobNumber, creditCardPaymentDetails, TransactionType.PUR);
                if (response.Succeeded)
                {
                    // Unlike the inquiry path, this checks for a missing root element and reports
                    // it as an error rather than throwing.
                    XElement paymentResponse = XDocument.Parse(response.Data).Elements().FirstOrDefault();
                    if (paymentResponse != null)
                    {
                        // Parse out the response for the MJM API.
                        var result = ParseMjmAuthorizationResult(paymentResponse);

                        // update the JobNumber if not set
                        if (result.JobNumber == 0)
                        {
                            result.JobNumber = jobData.JobNumber;
                        }

                        return result;
                    }
                    else
                    {
                        return new AuthorizationResult() { IsAuthorized = false, IsError = true, DeclinedReason = "Null Payment Response received from MJM." };
                    }
                }
                else
                {
                    return new AuthorizationResult() { IsAuthorized = false, IsError = true, DeclinedReason = "Invalid Payment Response: " + response.Data };
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported as errors carrying the exception message, so callers can
                // tell them apart from a plain decline.
                return new AuthorizationResult() { IsAuthorized = false, IsError = true, DeclinedReason = ex.Message };
            }
        }

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
        }

        private async Task<WebResponseData> SendMJMRequestAsync(ulong jobNumber, CreditCardPaymentDetails creditCardPaymentDetails, TransactionType transactionType)
        {
            DateTime now = DateTime.Now;
            // PUR sends request type 1; INQ, or any other type, sends 2.
            int iReqNo = transactionType == TransactionType.PUR ? 1 : 2;
            string iTrackInfo = creditCardPaymentDetails.Track2Data;
            // Only digits from the car number are kept, so "TX-12" gives "12"; a number with no
            // digits falls back to "0000".
            string iVehicleID = Regex.Replace(AppState.Vehicle.CarNumber, "[^0-9]", "").Truncate(4); // numbers only
            if (iVehicleID.Length == 0)
            {
                iVehicleID = "0000";
            }

            var dbData = new XElement("PaymentRequest");

            // Local time is sent, with the date as day, month and two-digit year and the time as
            // 24-hour hours, minutes and seconds.
            dbData.Add(new XElement("TransDate", now.ToString("ddMMyy")));
            dbData.Add(new XElement("TransTime", now.ToString("HHmmss")));
            dbData.Add(new XElement("SourceID", _SourceID));
            dbData.Add(new XElement("CardNumber", creditCardPaymentDetails.CardNumber));
            dbData.Add(new XElement("ExpDate", creditCardPaymentDetails.ExpiryDateMMYY));
            dbData.Add(new XElement("RequestType", iReqNo));
            // The requested decimal payment is sent as an amount in cents, converted with the
            // current culture.
            dbData.Add(new XElement("Amount", Money.DecimalToCents(creditCardPaymentDetails.RequestedPayment, AppState.CurrentCulture)));
            dbData.Add(new XElement("DriverID", AppState.Vehicle.DriverNumber));
            dbData.Add(new XElement("VehicleID", iVehicleID));
            // Latitude and longitude are joined as "lat, lon" in one element.
            dbData.Add(new XElement("GPS", String.Join(", ", 
                AppState.Location.Current.GpsLocation.Latitude, 
                AppState.Location.Current.GpsLocation.Longitude
                )));
            dbData.Add(new XElement("Address", ""));
            dbData.Add(new XElement("TripID", jobNumber));
            dbData.Add(new XElement("Passengers", 1));
            dbData.Add(new XElement("TrackInfo", iTrackInfo));

            // DisableFormatting sends the request as a single line with no indentation.
            string requestContent = dbData.ToString(SaveOptions.DisableFormatting);
            var targetUri = _AuthorizationServiceUrl;

            // Posted as text/xml with a 30,000 ms timeout; the result is returned without
            // inspection, leaving success checks to the callers.
            WebResponseData response = await SendPostRequestAsync(requestContent, targetUri, null, "text/xml", 1000 * 30);

            return response;
        }

        private BalanceInquiryResult ParseMjmBalanceInquiryResult(XElement paymentResponse)
        {
            // Only an exact "00" counts as authorized; the server message is kept only for
            // declines.
            bool authorised = paymentResponse.Element("ResponseCode")?.Value == _AuthorizedResponseCode;
            string message = paymentResponse.Element("ResponseMessage")?.Value;

            return new BalanceInquiryResult()
            {
                IsAuthorized = authorised,
                CardBalance = ParseMjmRemainingBalance(paymentResponse),
                DeclinedReason = authorised ? "" : message
            };
        }

        private AuthorizationResult ParseMjmAuthorizationResult(XElement paymentResponse)
        {
            bool authorised = paymentResponse.Element("ResponseCode")?.Value == _AuthorizedResponseCode;
            // The TryParse result is ignored, so tripId is 0 whenever TripID is missing or
            // unparsable.
            ulong.TryParse(paymentResponse.Element("TripID")?.Value, out ulong tripId);
            string message = paymentResponse.Element("ResponseMessage")?.Value;
            string transDate = paymentResponse.Element("TransDate")?.Value;
            string transTime = paymentResponse.Element("TransTime")?.Value;
            string approvalCode = paymentResponse.Element("ApprovalCode")?.Value;
            string transAmount = paymentResponse.Element("ApprovalAmount")?.Value;
            string cardnumber = paymentResponse.Element("CardNumber")?.Value;

            decimal transactedAmount = 0m;
            // ApprovalAmount is read as cents, so "1250" becomes 12.50; a missing or unparsable
            // value leaves 0.
            if (decimal.TryParse(transAmount, out decimal ta))
            {
                transactedAmount = ta / 100m;
            }

            return new AuthorizationResult()
            {
                IsAuthorized = authorised,
                DeclinedReason = message,
                CardType = "MJM",
                JobNumber = tripId,
                TransactionId = approvalCode,
                AuthorisationDate = transDate + transTime,
                AuthorisationCode = approvalCode,
                TruncatedPAN = cardnumber,
                TransactedCardAmount = transactedAmount,
                BalanceRemaining = ParseMjmRemainingBalance(paymentResponse)
            };
        }

        private string ParseMjmRemainingBalance(XElement paymentResponse)
        {
            string message = paymentResponse.Element("ResponseMessage")?.Value;
            // The balance is shown only when the message is blank or exactly "Approval"; any other
            // message is returned in place of the balance.
            if (string.IsNullOrWhiteSpace(message) || message == "Approval")
            {
                string balance = paymentResponse.Element("Balance")?.Value;
                // An unparsable or missing Balance leaves b at 0, so the text still reads "Bal: "
                // followed by a zero amount.
                decimal.TryParse(balance, out decimal b);

                return "Bal: " + Money.CentsToCurrencyString(b, AppState.CurrentCulture, false);
            }
            else
            {
                return message;
            }
        }
    }
}
