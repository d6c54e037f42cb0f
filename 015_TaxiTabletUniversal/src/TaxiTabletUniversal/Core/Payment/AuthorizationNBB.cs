/*
 * Talks to the NBB card service for both balance checks and authorizations, with one shared
 * request routine doing the network work. The constructor takes the service URL and credentials
 * from a positional array. Both public operations call SendRequestAsync, which builds a SOAP 1.2
 * envelope by hand, posts it, and reduces the reply to an NBBResult; the callers then map that
 * onto a BalanceInquiryResult or an AuthorizationResult. GetCardType derives a card category from
 * the card number digits. That category sets the request's CardType field, the card label in the
 * result and whether a balance is read. Vehicle and driver values are read from AppState each time
 * a request is built.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.Payment
{
    public class AuthorizationNBB : AuthorizationService
    {
        /// <summary>
        /// Used both to write the outgoing TranDate and to parse the server's ResponseDate:
        /// month/day/year with 24-hour hours and minutes, no seconds and no time zone.
        /// </summary>
        private const string _NBBDateTimeFormat = "MM/dd/yyyy HH:mm";

        private readonly string _AuthorizationServiceUrl;
        private readonly string _Username;
        private readonly string _Password;
        private readonly string _Merchant;

        public override bool  IsManualEntrySupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsCardExpirySupported 
        {
            get
            {
                return true;
            }
        }

        public override bool IsBalanceCheckSupported 
        {
            get
            {
                return true;
            }
        }

        private string _PaymentTerminalID
        {
            get
            {
                return AppState.Storage.PaymentSerialNumber;
            }
        }

        private string _DriverNumber
        {
            get
            {
                return AppState.Vehicle.DriverNumber.ToString();
            }
        }

        // Car number is included as 'vehicle ID'
        private string _CarNumber
        {
            get
            {
                return AppState.Vehicle.CarNumber;
            }
        }

        /// <summary>
        /// Parameters are positional: URL, username, password, merchant, and missing trailing
        /// entries fall back to defaults. A call with no arguments passes an empty array, not null;
        /// only an explicit null leaves all four fields null.
        /// </summary>
        public AuthorizationNBB(params string[] parameters)
        {
            if (parameters != null)
            {
                _AuthorizationServiceUrl = parameters.Length > 0 ? parameters[0] : "TODO:";
                _Username = parameters.Length > 1 ? parameters[1] : "";
                _Password = parameters.Length > 2 ? parameters[2] : "";
                _Merchant = parameters.Length > 3 ? parameters[3] : "";
            }
        }

        /// <summary>
        /// Sends a BalanceRequest, which counts as successful only when the server's ResponseCode
        /// is exactly "0"; on failure the server message or transport error text becomes
        /// DeclinedReason.
        /// </summary>
        public override async Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            BalanceInquiryResult authenticationResult;

            var result = await SendRequestAsync(jobNumber, creditCardPaymentDetails, RequestType.BalanceRequest);
            if (result.Succeeded)
            {
                // Recomputed from the same card number, so it matches the type SendRequestAsync
                // used. Client cards show "Card Active" because SendRequestAsync never reads a
                // balance for them and leaves Balance empty.
                var cardType = GetCardType(creditCardPaymentDetails.CardNumber);
                authenticationResult = new BalanceInquiryResult
                {
                    IsAuthorized = true,
                    CardBalance = cardType == CardType.ClientCard ? "Card Active" : "Bal: " + result.Balance
                };
            }
            else
            {
                authenticationResult = new BalanceInquiryResult
                {
                    IsAuthorized = false,
                    DeclinedReason = result.ResponseMsg
                };
            }

            return authenticationResult;
        }

        /// <summary>
        /// Sends an ApprovalRequest; approval needs a six-character ResponseCode and also an Amount
        /// that parses as a decimal, so an approved reply with no usable amount is still reported
        /// as declined.
        /// </summary>
        public override async Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData,
            CreditCardPaymentDetails creditCardPaymentDetails)
        {
            AuthorizationResult authorizationResult;

            var result = await SendRequestAsync(jobData.JobNumber, creditCardPaymentDetails, RequestType.ApprovalRequest);
            if (result.Succeeded)
            {
                decimal amountTransacted;
                if (decimal.TryParse(result.Amount, out amountTransacted))
                {
                    // The server's date is parsed exactly in the invariant culture, then
                    // re-emitted below in the base class's AuthorisationDateFormat, so results
                    // from every service share one date layout.
                    if (!DateTime.TryParseExact(result.ResponseDate, _NBBDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var transactionDateTime))
                    {
                        // Fallback
                        // Note: NBB returns a date there is no timezone specified (one assumes it is their local time)
                        //       Until known otherwise, we will set the date to the time this message was received by a tablet
                        transactionDateTime = DateTime.Now;
                    }

                    // TruncatedPAN is cut from the card number the server echoes back, not the one
                    // sent. Setting AuthorisationCode also fills TransactionKey, because
                    // AuthorizationResult copies it there while the key is empty. BalanceRemaining
                    // stays empty for client cards.
                    authorizationResult = new AuthorizationResult
                    {
                        IsAuthorized = true,
                        CardType = result.CardType,
                        JobNumber = jobData.JobNumber,
                        TruncatedPAN = LastFour(result.CardNumber),
                        AuthorisationDate = transactionDateTime.ToString(AuthorisationDateFormat),
                        AuthorisationCode = result.ResponseCode,
                        TransactedCardAmount = amountTransacted,
                        BalanceRemaining = result.Balance                    
                    };
                }
                else
                {
                    // Reached when the server approved but returned an Amount that is missing or
                    // unparseable.
                    authorizationResult = new AuthorizationResult
                    {
                        IsAuthorized = false,
                        JobNumber = jobData.JobNumber,
                        DeclinedReason = "Payment response did not specify amount transacted."
                    };
                }
            }
            else
            {
                authorizationResult = new AuthorizationResult
                {
                    IsAuthorized = false,
                    JobNumber = jobData.JobNumber,
                    DeclinedReason = result.ResponseMsg
                };
            }

            return authorizationResult;
        }

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            //This method is not required - payment reversals are automatically handled by their EFTSERVER software
        }

        /// <summary>
        /// The numeric values are the digits read from the card number and are sent unchanged as
        /// the integer CardType in the request.
        /// </summary>
        public enum CardType
        {
            ClientCard = 3,
            PrepaidGiftCard = 4,
            LoyaltyPointsCard = 5
        }

        /// <summary>
        /// CardType doesn't tell us if the card is a gift card or advertising card, but the cardNumber does.
        /// </summary>
        /// <param name="cardNumber"></param>
        /// <returns></returns>
        private CardType GetCardType(string cardNumber)
        {
            // Null numbers keep the ClientCard default. An empty string gives the '\0' character
            // from FirstOrDefault, which does not parse, so it stays ClientCard too.
            var cardType = CardType.ClientCard;
            if (cardNumber != null)
            {
                // For numbers longer than six characters the type digit is seventh from the end,
                // e.g. "5303750123400016" -> "0", which is not 3 to 5, so ClientCard. Shorter
                // numbers use their first character. Enum.TryParse also accepts names and any
                // integer string, so the result is also checked against the defined values.
                if (Enum.TryParse(cardNumber.Length > 6 ? cardNumber.Substring(cardNumber.Length - 7, 1) : cardNumber.FirstOrDefault().ToString(), out CardType parsedCardType)
                    && Enum.IsDefined(typeof(CardType), parsedCardType))
                {
                    cardType = parsedCardType;
                }
            }

            return cardType;
        }

        /// <summary>
        /// After a parsed reply every string field is at least "", but the failure paths set only
        /// Succeeded and ResponseMsg, leaving the rest null. Succeeded defaults to false.
        /// </summary>
        private struct NBBResult
        {
            public bool Succeeded;
            public string CardType;
            public string ResponseDate;
            public string RideID;
            public string CardNumber;
            public string ResponseCode;
            public string ResponseMsg;
            public string Amount;
            public string Balance;
        }

        /// <summary>
        /// The integer value is sent in the RequestType element, and the value also picks which
        /// success rule SendRequestAsync applies to the reply.
        /// </summary>
        public enum RequestType
        {
            ApprovalRequest = 1,
            BalanceRequest = 2
        }

        /// <summary>
        /// Builds the envelope, posts it and interprets the reply. Any exception, including
        /// malformed response XML, is caught and turned into a failed result carrying the exception
        /// message, so callers only ever check Succeeded and ResponseMsg.
        /// </summary>
        private async Task<NBBResult> SendRequestAsync(ulong jobNumber, CreditCardPaymentDetails creditCardPaymentDetails, RequestType requestType)
        {
            NBBResult result;
            try
            {
                // Computed once up front because the same value feeds the request body, the card
                // label and the balance decision when the reply is read.
                var cardTypeEnum = GetCardType(creditCardPaymentDetails.CardNumber);

                XNamespace soapEnvNamespace = "http://www.w3.org/2003/05/soap-envelope"; // required for .net, even though it does not match the prefix that is used
                XNamespace schemaNamespace = "http://www.w3.org/2001/XMLSchema";
                XNamespace schemaInstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace addressingNamespace = "http://www.w3.org/2005/08/addressing";

                #region Authentication header

                // Created with no namespace on purpose; the service namespace is added later by
                // string replacement on the serialized text.
                var headerAuthentication = new XElement("AuthenticationHeader",
                                            new XElement("Username", _Username),
                                            new XElement("Password", _Password),
                                            new XElement("Merchant", _Merchant)
                                            );

                // Both request types use this same Action; only the RequestType element in the
                // body tells approval and balance apart.
                var headerAction = new XElement(addressingNamespace + "Action", "plcrequestservices/GetPLCCardApproval");

                #endregion

                #region Request body

                // TranDate is the tablet's local clock. Amount excludes the tip, which goes
                // separately in Tip, and a null PIN is sent as "0000".
                var bodyRequest = new XElement("GetPLCCardApproval",
                    new XElement("TranDate", DateTime.Now.ToString(_NBBDateTimeFormat)),
                    new XElement("RideID", jobNumber),
                    new XElement("VehicleID", _CarNumber),
                    new XElement("DriverID", _DriverNumber),
                    new XElement("CardNumber", creditCardPaymentDetails.CardNumber),
                    new XElement("PinNumber", creditCardPaymentDetails.PIN ?? "0000"),
                    new XElement("CardType", (int)cardTypeEnum),
                    new XElement("ExpiryDate", creditCardPaymentDetails.ExpiryDateMMYY),
                    new XElement("Amount", creditCardPaymentDetails.RequestedPaymentExTip),
                    new XElement("Tip", creditCardPaymentDetails.RequestedTip),
                    new XElement("RequestType", (int)requestType)
                    );

                #endregion
                
                #region Build header

                // The wsa prefix is declared on the header so the Action element serializes with
                // that prefix instead of a generated one.
                var header = new XElement(soapEnvNamespace + "Header", new XAttribute(XNamespace.Xmlns + "wsa", addressingNamespace));
                header.Add(headerAuthentication);
                header.Add(headerAction);

                #endregion

                #region Build body

                var body = new XElement(soapEnvNamespace + "Body");
                body.Add(bodyRequest);

                #endregion

                #region Build envelope

                var envelope = new XElement(soapEnvNamespace + "Envelope",
                                                                    new XAttribute(XNamespace.Xmlns + "soap", soapEnvNamespace),
                                                                    new XAttribute(XNamespace.Xmlns + "xsd", schemaNamespace),
                                                                    new XAttribute(XNamespace.Xmlns + "xsi", schemaInstanceNamespace)
                                                                    );
                envelope.Add(header);
                envelope.Add(body);

                #endregion

                #region Build XDocument and prepare payload

                var soapDoc = new XDocument(new XDeclaration("1.0", null, null), envelope);
                // XDocument.ToString leaves out the declaration, so it is prepended by hand.
                // Disabled formatting keeps the output on one line, and the Replace calls below
                // depend on the element start tags appearing exactly as written.
                var soapDocString = soapDoc.Declaration.ToString() + soapDoc.ToString(SaveOptions.DisableFormatting);

                // Do some poor man's search and replacing to ensure that the key elements
                // are within <{NO-PREFIX}:NewOrder> node. This is to satisfy the formatting
                // required by the specs / API, where both node name and element prefix is 
                // the same. Somehow, serialization of XDocument with both known and unknown
                // namespace was erroring out, specifically with (unknown) namespace due to
                // un-declared prefix. By passing NO prefix to the default negative declaration
                // via :Xmlns = "", made both elements and sub-elements to render wait no prefix.
                //
                // In essence, the XDocument to soapDocString step is to produce the following:
                //
                // <soap:Envelope xmlns:soap="http://www.w3.org/2003/05/soap-envelope" xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
                //      <soap:Header xmlns:wsa="http://www.w3.org/2005/08/addressing">
                //          <AuthenticationHeader>
                //              <Username>username</Username>
                //              <Password>password</Password>
                //              <Merchant>merchant</Merchant>
                //          </AuthenticationHeader>
                //          <wsa:Action>plcrequestservices/GetPLCCardApproval</wsa:Action>
                //      </soap:Header>
                //      <soap:Body>
                //          <GetPLCCardApproval>
                //              <TranDate>07/13/2016 14:26</TranDate>
                //              <RideID>354457</RideID>
                //              <VehicleID>N1</VehicleID>
                //              <DriverID>C1176</DriverID>
                //              <CardNumber>5303750123400016</CardNumber>
                //              <PinNumber>0007</PinNumber>
                //              <CardType>1</CardType>
                //              <ExpiryDate>1016</ExpiryDate>
                //              <Amount>19.8</Amount>
                //              <Tip>0</Tip>
                //              <RequestType>1</RequestType>
                //          </GetPLCCardApproval>
                //      </soap:Body>
                //</soap:Envelope>
                //
                // If the formatting is not exaclty what the API expects, you get back
                // {System.ServiceModel.ProtocolException}	<s:Fault xmlns:s="http://www.w3.org/2003/05/soap-envelope"><s:Code><s:Value>s:Sender</s:Value><s:Subcode><s:Value xmlns:a="http://schemas.datacontract.org/2004/07/Microsoft.ServiceModel.Channels">a:FailedAuthentication</s:Value></s:Subcode></s:Code><s:Reason><s:Text xml:lang="en-US">Your request did not succeed because it did not use the expected addressing version '' (expected value 'http://www.w3.org/2005/08/addressing/none').</s:Text></s:Reason></s:Fault>
                var soapDocStringFormatted = soapDocString
                    .Replace("<AuthenticationHeader", "<AuthenticationHeader xmlns=\"http://nbbsolutions.com/services\"")
                    .Replace("<GetPLCCardApproval", "<GetPLCCardApproval xmlns=\"http://nbbsolutions.com/services\"");
                
                #endregion
                
                #region Send the request

                var url = _AuthorizationServiceUrl;
                // Posted as SOAP 1.2 content type; a failed post is reported below with a generic
                // message and no detail.
                var soapResult = await SendPostRequestAsync(soapDocStringFormatted, url, null, "application/soap+xml", 30000);
                
                #endregion

                if (soapResult.Succeeded)
                {
                    // The result element is found by local name anywhere under the root, so
                    // namespace prefixes in the reply do not affect the lookup.
                    XDocument output = XDocument.Parse(soapResult.Data);
                    var nbbResult = output.Root.Descendants().FirstOrDefault(x => x.Name.LocalName == "GetPLCCardApprovalResult");

                   if (nbbResult != null)
                   {
                       // The card label comes from the locally derived card type, not from the
                       // reply. Balance is read only for gift and points cards; client cards
                       // always get an empty balance.
                       result = new NBBResult
                       {
                           CardType = cardTypeEnum switch
                           {
                               CardType.PrepaidGiftCard => "NBB Gift",
                               CardType.LoyaltyPointsCard => "NBB Point",
                               _ => "NBB Corp",
                           },
                           ResponseDate = nbbResult.Descendants().FirstOrDefault(x => x.Name.LocalName == "ResponseDate")?.Value ?? "",
                           ResponseCode = nbbResult.Descendants().FirstOrDefault(x => x.Name.LocalName == "ResponseCode")?.Value ?? "",
                           ResponseMsg = nbbResult.Descendants().FirstOrDefault(x => x.Name.LocalName == "ResponseMsg")?.Value ?? "",
                           RideID = nbbResult.Descendants().FirstOrDefault(x => x.Name.LocalName == "RideID")?.Value ?? "",
                           CardNumber = nbbResult.Descendants().FirstOrDefault(x => x.Name.LocalName == "CardNumber")?.Value ?? "",
                           Amount = nbbResult.Descendants().FirstOrDefault(x => x.Name.LocalName == "Amount")?.Value ?? "",
                           Balance = cardTypeEnum != CardType.ClientCard ? nbbResult.Descendants().FirstOrDefault(x => x.Name.LocalName == "Balance")?.Value ?? "" : ""
                       };

                       if (requestType == RequestType.ApprovalRequest)
                       {
                           // Approval succeeds on any six-character code: for example "123456"
                           // succeeds, while "0" or an empty code fails.
                           result.Succeeded = result.ResponseCode != null && result.ResponseCode.Length == 6;
                       }
                       else
                       {
                           // A balance check succeeds only on the exact string "0"; any other
                           // code, including a six-character one, fails.
                           result.Succeeded = result.ResponseCode == "0";
                       }
                   }
                   else
                   {
                       // The raw reply body is kept in the message and surfaces to the driver as
                       // DeclinedReason.
                       result = new NBBResult
                       {
                           Succeeded = false,
                           ResponseMsg = "Invalid payment result:\n" + soapResult.Data
                       };
                   }
                }
                else
                {
                    result = new NBBResult
                    {
                        Succeeded = false,
                        ResponseMsg = "Failed to contact payment server"
                    };
                }
            }
            catch (Exception e)
            {
                result = new NBBResult
                {
                    Succeeded = false,
                    ResponseMsg = e.Message
                };
            }

            return result;
        }

    }
}
