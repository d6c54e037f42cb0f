/*
 * Translates between the Fusion payment model objects and the nested string-keyed dictionaries
 * exchanged with the satellite payment terminal, in both directions. Outgoing requests are built
 * by the public To* methods, which pair a header dictionary from ResolveMessageHeader with a
 * payload dictionary made by a chain of private Resolve* methods, each flattening one model level
 * and filling defaults for missing values. Incoming dictionaries go through the Parse* methods,
 * which accept either a body wrapped under SaleToPOIResponse or a flat body with header, payload
 * and ExtraResponseData at the top level. They rebuild model objects by a JSON
 * serialize-then-deserialize round trip. Failures found by these checks come back as a
 * SaleToPOIMessage, usually a failed PaymentResponse from CreateDefaultResponse carrying a reason
 * text. The only outside state read is AppState.CityFleetSettings, when the metered-fare flag is
 * built.
 */
using DataMeshGroup.Fusion.Model;
using DataMeshGroup.Fusion.Model.Transit;
using MvvmCross.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Extensions
{
    /// <summary>
    /// Static extension for convert and parsing work of fusion satellite version(3.1-dmg) to pos request/response model.
    /// </summary>
    public static class FusionSatelliteExtensions
    {
        /// <summary>
        /// Written into every outgoing header by ResolveMessageHeader when the MessageHeader has a
        /// null or empty ProtocolVersion.
        /// </summary>
        private const string DefaultProtocolVersion = "3.1-dmg";
        /// <summary>
        /// Sent as OperatorLanguage in every SaleData dictionary; the model's own language value is
        /// not read.
        /// </summary>
        private const string DefaultOperatorLanguage = "en";
        private const string DefaultSaleReferenceId = "";
        /// <summary>
        /// Nullable amounts that are missing are written as this text rather than left out, so the
        /// terminal always receives a number string.
        /// </summary>
        private const string DefaultAmount = "0";
        private const string DefaultValue = "0";
        private const string DefaultPosExtraErrorMessage = "Undetermine error message";
        private const bool DefaultRestricted = false;

        /// <summary>
        /// Key of the wrapped request shape; the matching response key marks the wrapped form that
        /// the Parse* methods check first.
        /// </summary>
        private const string SaleToPOIRequestKey = "SaleToPOIRequest";
        private const string SaleToPOIResponseKey = "SaleToPOIResponse";
        /// <summary>
        /// MessageHeaderKey and PaymentResponseKey are public; the other keys stay private to this
        /// class.
        /// </summary>
        public const string MessageHeaderKey = "MessageHeader";
        private const string MessagePayloadKey = "MessagePayload";
        private const string PaymentRequestKey = "PaymentRequest";
        public const string PaymentResponseKey = "PaymentResponse";
        private const string AbortRequestKey = "AbortRequest";
        private const string EventNotificationKey = "EventNotification";
        private const string TransactionStatusRequestKey = "TransactionStatusRequest";
        private const string TransactionStatusResponseKey = "TransactionStatusResponse";

        /// <summary>
        /// Each payment request and each sale item carries this key with an empty list.
        /// </summary>
        private const string CustomFieldsKey = "CustomFields";
        /// <summary>
        /// Holds the IsMeteredFare flag that ToPaymentRequest computes from the job and fleet
        /// settings.
        /// </summary>
        private const string ExtraRequestDataKey = "ExtraRequestData";
        private const string LastRequestKey = "LastRequest";
        private const string IsMeteredFareKey = "IsMeteredFare";
        /// <summary>
        /// Top-level key of a flat response whose PosExtraItem may carry an error code that
        /// overrides any payload.
        /// </summary>
        private const string ExtraResponseDataKey = "ExtraResponseData";

        #region Public Extension Methods

        public static Dictionary<string, object> Map(this Dictionary<string, object> source)
        {
            return null;
        }

        /// <summary>
        /// Converting payment request model to last request items.
        /// </summary>
        /// <param name="request">message payload</param>
        /// <param name="serviceId">service request unique id</param>
        /// <param name="ignorePaymentIndex">ignoring payment index</param>
        /// <param name="job">job</param>
        /// <returns>LastRequestItem</returns>
        public static LastRequestItem ToLastRequest(this MessagePayload request, string serviceId, bool ignorePaymentIndex, JobData job)
        {
            // Only a PaymentRequest is mapped; any other payload type, or a null request, falls to
            // the default case and yields null.
            switch (request)
            {
                case PaymentRequest paymentRequest:
                    // Fields missing along the SaleData chain stay null, while the numeric and
                    // time fields fall back to fixed values: StreetHailReference and JobNumber 0,
                    // RequestedAmount 0, RequestedTimeStamp the current local time. PaymentIndex
                    // is the job's FinalizedPaymentsCount, or -1 when there is no job or the
                    // caller asks to ignore the index; for example, a job with 2 finalized
                    // payments and ignorePaymentIndex false gives 2. JobNumber is cast to ulong
                    // after its null fallback.
                    return new LastRequestItem
                    {
                        OperatorId = paymentRequest.SaleData?.OperatorID,
                        DeviceId = paymentRequest.SaleData?.SaleTerminalData?.DeviceID,
                        BusinessId = paymentRequest.SaleData?.SponsoredMerchant?.BusinessID,
                        SiteId = paymentRequest.SaleData?.SponsoredMerchant?.SiteID,
                        ShiftNumber = paymentRequest.SaleData?.ShiftNumber,
                        TripId = paymentRequest.SaleData?.SaleTransactionID?.TransactionID,
                        StreetHailReference = job?.StreetHailRef ?? 0,
                        JobNumber = (ulong)(job?.JobNumber ?? 0),
                        MessageCategory = MessageCategory.Payment.ToString(),
                        ServiceId = serviceId,
                        RequestedTimeStamp = paymentRequest.SaleData?.SaleTransactionID?.TimeStamp ?? DateTime.Now.ToLocalTime(),
                        RequestedAmount = paymentRequest?.PaymentTransaction?.AmountsReq?.RequestedAmount ?? 0,
                        PaymentIndex = (job != null && !ignorePaymentIndex) ? job.FinalizedPaymentsCount : -1
                    };
                // Returning null lets callers in ToPaymentRequest store a null LastRequest through
                // the null-conditional chain.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converting payment request model to dictionary.
        /// </summary>
        /// <param name="request">Future payment request payload</param>
        /// <param name="serviceId">service request unique id</param>
        /// <param name="ignorePaymentIndex">ignoring payment index</param>
        /// <param name="job">job</param>
        /// <returns>Dictionary&lt;string, object&gt;</returns>
        public static Dictionary<string, object> ToPaymentRequest(this PaymentRequest request, string serviceId, bool ignorePaymentIndex, JobData job)
        {
            // Builds the flat request shape: LastRequest, ExtraRequestData, MessageHeader and
            // PaymentRequest sit side by side at the top level, with no SaleToPOIRequest wrapper.
            // A null request gives null LastRequest and PaymentRequest entries, but the header and
            // the extra data are still built.
            return new Dictionary<string, object>
            {
                { LastRequestKey, request?.ToLastRequest(serviceId, ignorePaymentIndex, job)?.ToPropertyDictionary() },
                { ExtraRequestDataKey, new Dictionary<string, object>
                    {
                        {
                            IsMeteredFareKey,
                            job != null
                            && (!job.IsDriverFixedPrice || AppState.CityFleetSettings.IsAllowTssOnDriverFixedPrice)
                            && (!job.IsUpfrontDepositPaymentRequest || !AppState.CityFleetSettings.IsNotAllowTssOnUpfrontDeposit)
                        }
                    }
                },
                { MessageHeaderKey, new MessageHeader
                    {
                        MessageClass = MessageClass.Service,
                        MessageCategory = MessageCategory.Payment,
                        MessageType = MessageType.Request,
                        ServiceID = serviceId
                    }.ResolveMessageHeader()
                },
                { PaymentRequestKey, request?.ResolvePaymentRequest() },
            };
        }

        /// <summary>
        /// Converting payment request model to dictionary.
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="serviceId">service request unique id</param>
        /// <returns>Dictionary&lt;string, object&gt;</returns>
        public static Dictionary<string, object> ToPaymentRequest(this SaleToPOIMessage message, string serviceId)
        {
            // Unlike the overload above, this shape nests header and payload under
            // SaleToPOIRequest and sends no LastRequest or ExtraRequestData. A payload that is not
            // a PaymentRequest turns into a null PaymentRequest entry through the as-cast.
            return new Dictionary<string, object>
            {
                {
                    SaleToPOIRequestKey, new Dictionary<string, object>
                    {
                        { MessageHeaderKey, new MessageHeader
                            {
                                MessageClass = MessageClass.Service,
                                MessageCategory = MessageCategory.Payment,
                                MessageType = MessageType.Request,
                                ServiceID = serviceId
                            }.ResolveMessageHeader()
                        },
                        { PaymentRequestKey, (message.MessagePayload as PaymentRequest)?.ResolvePaymentRequest() }
                    }
                }
            };
        }

        /// <summary>
        /// Converting abort request into dictionary.
        /// </summary>
        /// <param name="request">abort request payload</param>
        /// <param name="serviceId">service request unique id</param>
        /// <returns>Dictionary&lt;string, object&gt;</returns>
        public static Dictionary<string, object> ToAbortRequest(this AbortRequest request, string serviceId)
        {
            // Flat shape with an Abort header; a null request still produces the header with a
            // null AbortRequest entry.
            return new Dictionary<string, object>
            {
                { MessageHeaderKey, new MessageHeader
                    {
                        MessageClass = MessageClass.Service,
                        MessageCategory = MessageCategory.Abort,
                        MessageType = MessageType.Request,
                        ServiceID = serviceId
                    }.ResolveMessageHeader()
                },
                { AbortRequestKey, request?.ResolveAbortRequest() },
            };
        }

        /// <summary>
        /// Converting transaction status request into dictionary.
        /// </summary>
        /// <param name="request">transaction status request payload</param>
        /// <param name="serviceId">service request unique id</param>
        /// <returns>Dictionary&lt;string, object&gt;</returns>
        public static Dictionary<string, object> ToTransactionStatusRequest(this TransactionStatusRequest request, string serviceId)
        {
            // Flat shape with a TransactionStatus header; the payload carries only the message
            // reference being asked about.
            return new Dictionary<string, object>
            {
                { MessageHeaderKey, new MessageHeader
                    {
                        MessageClass = MessageClass.Service,
                        MessageCategory = MessageCategory.TransactionStatus,
                        MessageType = MessageType.Request,
                        ServiceID = serviceId
                    }.ResolveMessageHeader()
                },
                { TransactionStatusRequestKey, request?.ResolveTransactionStatusRequest() },
            };
        }

        /// <summary>
        /// Parsing payment response from dictionary.
        /// </summary>
        /// <param name="source">payment response dictionary</param>
        /// <returns>SaleToPOIMessage</returns>
        public static SaleToPOIMessage ParsePaymentResponse(this Dictionary<string, object> source)
        {
            // The wrapped form is tried first; once a non-null SaleToPOIResponse is present, the
            // flat-form checks below are never reached, even if this branch fails.
            if (source.TryGetValue(SaleToPOIResponseKey, out object value) && value != null)
            {
                // Round-tripping through JSON turns whatever object graph the value holds into a
                // dictionary of JSON objects, so each section can be picked out by key.
                var temporary = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new Dictionary<string, JObject>());

                // A missing section makes GetItem return null, which serializes to a JSON null and
                // deserializes to a null header, so the checks below fail.
                var messageHeader = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(temporary?.GetItem(MessageHeaderKey)), new MessageHeader());
                if (messageHeader != null)
                {
                    var paymentResponse = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(temporary?.GetItem(PaymentResponseKey)), new PaymentResponse());
                    if (paymentResponse != null)
                    {
                        return new SaleToPOIMessage
                        {
                            MessageHeader = messageHeader,
                            MessagePayload = paymentResponse
                        };
                    }
                }

                // In the wrapped form, a missing header or payload yields an empty
                // SaleToPOIMessage rather than a failure response, so the caller sees null header
                // and payload.
                return new SaleToPOIMessage();
            }

            // An ExtraResponseData error code is checked before any payload, so a nonzero code
            // wins even when a valid PaymentResponse is also present; for example ErrorCode 5 with
            // no message gives a failure whose text is DefaultPosExtraErrorMessage. A null or zero
            // code moves on.
            var extraResponse = source.ParseExtraResponse();
            if (extraResponse?.ErrorCode != null && extraResponse.ErrorCode != 0)
            {
                return CreateDefaultResponse<PaymentResponse>(extraResponse?.ErrorMessage ?? DefaultPosExtraErrorMessage);
            }

            // Only a header key that is present but null counts as corrupted. When the key is
            // absent, TryGetValue leaves value null; the header then deserializes to null below
            // and the result is the "Invalid payment response" failure.
            if (source.TryGetValue(MessageHeaderKey, out value) && value == null)
            {
                return CreateDefaultResponse<PaymentResponse>("Corrupted payment response");
            }

            if (source.TryGetValue(PaymentResponseKey, out var paymentValue) && paymentValue != null)
            {
                // Reuses value, which now holds the top-level MessageHeader entry from the check
                // above, not the SaleToPOIResponse entry.
                var messageHeader = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new MessageHeader());
                if (messageHeader != null)
                {
                    var paymentResponse = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(paymentValue), new PaymentResponse());
                    if (paymentResponse != null)
                    {
                        return new SaleToPOIMessage
                        {
                            MessageHeader = messageHeader,
                            MessagePayload = paymentResponse
                        };
                    }
                }

                // Reached when the payload key is present but the header or payload deserializes
                // to null.
                return CreateDefaultResponse<PaymentResponse>("Invalid payment response");
            }

            // Reached when the flat form has no non-null PaymentResponse entry at all.
            return CreateDefaultResponse<PaymentResponse>("Error on parsing payment response");
        }

        /// <summary>
        /// Parsing abort payment response from dictionary.
        /// </summary>
        /// <param name="source">payment response dictionary</param>
        /// <returns>SaleToPOIMessage</returns>
        public static SaleToPOIMessage ParseAbortResponse(this Dictionary<string, object> source)
        {
            // Same layout as ParsePaymentResponse, except that the wrapped form expects an
            // EventNotification as the payload instead of a PaymentResponse.
            if (source.TryGetValue(SaleToPOIResponseKey, out object value) && value != null)
            {
                var temporary = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new Dictionary<string, JObject>());

                var messageHeader = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(temporary?.GetItem(MessageHeaderKey)), new MessageHeader());
                if (messageHeader != null)
                {
                    var eventNotification = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(temporary?.GetItem(EventNotificationKey)), new EventNotification());
                    if (eventNotification != null)
                    {
                        return new SaleToPOIMessage
                        {
                            MessageHeader = messageHeader,
                            MessagePayload = eventNotification
                        };
                    }
                }

                return new SaleToPOIMessage();
            }

            // Error codes in ExtraResponseData take precedence here too; the resulting failure is
            // shaped as a PaymentResponse.
            var extraResponse = source.ParseExtraResponse();
            if (extraResponse?.ErrorCode != null && extraResponse.ErrorCode != 0)
            {
                return CreateDefaultResponse<PaymentResponse>(extraResponse?.ErrorMessage ?? DefaultPosExtraErrorMessage);
            }

            if (source.TryGetValue(MessageHeaderKey, out value) && value == null)
            {
                return CreateDefaultResponse<PaymentResponse>("Corrupted abort payment response");
            }

            // In the flat form, a PaymentResponse entry is tried before an EventNotification. When
            // the PaymentResponse entry is present and non-null, the EventNotification entry is
            // never looked at, even if parsing fails.
            if (source.TryGetValue(PaymentResponseKey, out var paymentValue) && paymentValue != null)
            {
                var messageHeader = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new MessageHeader());
                if (messageHeader != null)
                {
                    var paymentResponse = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(paymentValue), new PaymentResponse());
                    if (paymentResponse != null)
                    {
                        return new SaleToPOIMessage
                        {
                            MessageHeader = messageHeader,
                            MessagePayload = paymentResponse
                        };
                    }
                }

                return CreateDefaultResponse<PaymentResponse>("Invalid abort payment response");
            }

            // Reached only without a usable PaymentResponse entry; if the header or notification
            // here deserializes to null, control falls through to the generic parsing error below.
            if (source.TryGetValue(EventNotificationKey, out var eventNotificationValue) && eventNotificationValue != null)
            {
                var messageHeader = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new MessageHeader());
                if (messageHeader != null)
                {
                    var eventNotification = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(eventNotificationValue), new EventNotification());
                    if (eventNotification != null)
                    {
                        return new SaleToPOIMessage
                        {
                            MessageHeader = messageHeader,
                            MessagePayload = eventNotification
                        };
                    }
                }
            }

            return CreateDefaultResponse<PaymentResponse>("Error on parsing abort payment response");
        }

        /// <summary>
        /// Parsing transaction status response from dictionary.
        /// </summary>
        /// <param name="source">payment response dictionary</param>
        /// <returns>SaleToPOIMessage</returns>
        public static SaleToPOIMessage ParseTransactionStatusResponse(this Dictionary<string, object> source)
        {
            // Same layout as ParsePaymentResponse, with TransactionStatusResponse as the expected
            // payload in both the wrapped and the flat forms.
            if (source.TryGetValue(SaleToPOIResponseKey, out object value) && value != null)
            {
                var temporary = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new Dictionary<string, JObject>());

                var messageHeader = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(temporary?.GetItem(MessageHeaderKey)), new MessageHeader());
                if (messageHeader != null)
                {
                    var transactionStatusResponse = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(temporary?.GetItem(TransactionStatusResponseKey)), new TransactionStatusResponse());
                    if (transactionStatusResponse != null)
                    {
                        return new SaleToPOIMessage
                        {
                            MessageHeader = messageHeader,
                            MessagePayload = transactionStatusResponse
                        };
                    }
                }

                return new SaleToPOIMessage();
            }

            // A nonzero ExtraResponseData error code short-circuits before the transaction status
            // payload is read.
            var extraResponse = source.ParseExtraResponse();
            if (extraResponse?.ErrorCode != null && extraResponse.ErrorCode != 0)
            {
                return CreateDefaultResponse<PaymentResponse>(extraResponse?.ErrorMessage ?? DefaultPosExtraErrorMessage);
            }

            if (source.TryGetValue(MessageHeaderKey, out value) && value == null)
            {
                return CreateDefaultResponse<PaymentResponse>("Corrupted transaction status response");
            }

            // A present, non-null TransactionStatusResponse entry always ends in either a rebuilt
            // message or the "Invalid" failure; it never reaches the final generic error.
            if (source.TryGetValue(TransactionStatusResponseKey, out var transactionStatusValue) && transactionStatusValue != null)
            {
                var messageHeader = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new MessageHeader());
                if (messageHeader != null)
                {
                    var transactionStatusResponse = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(transactionStatusValue), new TransactionStatusResponse());
                    if (transactionStatusResponse != null)
                    {
                        return new SaleToPOIMessage
                        {
                            MessageHeader = messageHeader,
                            MessagePayload = transactionStatusResponse
                        };
                    }
                }

                return CreateDefaultResponse<PaymentResponse>("Invalid transaction status response");
            }

            return CreateDefaultResponse<PaymentResponse>("Error on parsing transaction status response");
        }

        /// <summary>
        /// Parsing extra response from dictionary.
        /// </summary>
        /// <param name="source">payment response dictionary</param>
        /// <returns>PosExtraItem</returns>
        public static PosExtraItem ParseExtraResponse(this Dictionary<string, object> source)
        {
            // Returns null both when the key is missing or null and when deserialization gives
            // null, so callers test the result and its ErrorCode with null-conditional access.
            if (source.TryGetValue(ExtraResponseDataKey, out object value) && value != null)
            {
                var temporary = JsonConvert.DeserializeAnonymousType(JsonConvert.SerializeObject(value), new PosExtraItem());
                if (temporary != null)
                {
                    return temporary;
                }
            }

            return null;
        }

        #endregion

        #region Private Extension Methods

        /// <summary>
        /// Lookup that returns null for a missing key instead of throwing KeyNotFoundException, so
        /// the Parse* methods can pass the result straight to serialization.
        /// </summary>
        private static JObject GetItem(this Dictionary<string, JObject> source, string key)
        {
            if (!source.TryGetValue(key, out JObject result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Header fields are copied one for one, except ProtocolVersion, which falls back to
        /// DefaultProtocolVersion when empty.
        /// </summary>
        private static Dictionary<string, object> ResolveMessageHeader(this MessageHeader source)
        {
            return new Dictionary<string, object>
            {
                { "MessageClass", source.MessageClass },
                { "MessageCategory", source.MessageCategory },
                { "MessageType", source.MessageType },
                { "ProtocolVersion", !string.IsNullOrEmpty(source.ProtocolVersion) ? source.ProtocolVersion : DefaultProtocolVersion },
                { "ServiceID", source.ServiceID }
            };
        }

        /// <summary>
        /// SaleData is read without a null check: ResolveSaleData reads its members directly, so a
        /// PaymentRequest without SaleData throws a NullReferenceException. The other three
        /// sections become null entries when absent.
        /// </summary>
        private static Dictionary<string, object> ResolvePaymentRequest(this PaymentRequest source)
        {
            return new Dictionary<string, object>
            {
                { CustomFieldsKey, new List<Dictionary<string, object>>() },
                { "SaleData", source.SaleData.ResolveSaleData() },
                { "PaymentTransaction", source.PaymentTransaction?.ResolvePaymentTransaction() },
                { "PaymentData", source.PaymentData?.ResolvePaymentData() },
                { "ExtensionData", source.ExtensionData?.ResolveExtensionData() }
            };
        }

        private static Dictionary<string, object> ResolveAbortRequest(this AbortRequest source)
        {
            return new Dictionary<string, object>
            {
                { "AbortReason", source.AbortReason },
                { "MessageReference", source.MessageReference?.ResolveMessageReference() }
            };
        }

        private static Dictionary<string, object> ResolveTransactionStatusRequest(this TransactionStatusRequest source)
        {
            return new Dictionary<string, object>
            {
                { "MessageReference", source.MessageReference?.ResolveMessageReference() }
            };
        }

        /// <summary>
        /// SaleTransactionID, SaleTerminalData and SponsoredMerchant become null entries when
        /// absent, while SaleReferenceID becomes an empty string.
        /// </summary>
        private static Dictionary<string, object> ResolveSaleData(this SaleData source)
        {
            return new Dictionary<string, object>
            {
                { "OperatorID", source.OperatorID },
                { "OperatorLanguage", DefaultOperatorLanguage },
                { "ShiftNumber", source.ShiftNumber },
                { "SaleTransactionID", source.SaleTransactionID?.ResolveSaleTransactionId() },
                { "SaleReferenceID", !string.IsNullOrEmpty(source.SaleReferenceID) ? source.SaleReferenceID : DefaultSaleReferenceId},
                { "SaleTerminalData", source.SaleTerminalData?.ResolveSaleTerminalData() },
                { "SponsoredMerchant", source.SponsoredMerchant?.ResolveSponsoredMerchant() }
            };
        }

        /// <summary>
        /// TimeStamp is converted to local time before sending; a DateTime of Unspecified kind is
        /// treated as UTC by ToLocalTime and shifted by the device's offset.
        /// </summary>
        private static Dictionary<string, object> ResolveSaleTransactionId(this TransactionIdentification source)
        {
            return new Dictionary<string, object>
            {
                { "TimeStamp", source.TimeStamp.ToLocalTime() },
                { "TransactionID", source.TransactionID },
            };
        }

        private static Dictionary<string, object> ResolveSaleTerminalData(this SaleTerminalData source)
        {
            // SaleCapabilities is sent as an empty list when absent, while SaleProfile is sent as
            // null.
            return new Dictionary<string, object>
            {
                { "TerminalEnvironment", source.TerminalEnvironment },
                { "SaleCapabilities", source.SaleCapabilities != null ? source.SaleCapabilities.ResolveSaleCapabilities() : new List<string>() },
                { "DeviceID", source.DeviceID },
                { "SaleProfile", source.SaleProfile?.ResolveSaleProfile() },
            };
        }

        /// <summary>
        /// Each capability enum value is sent by its ToString name; the caller guarantees the list
        /// is not null.
        /// </summary>
        private static List<string> ResolveSaleCapabilities(this List<SaleCapability> source)
        {
            var results = new List<string>();
            foreach (var item in source)
            {
                results.Add(item.ToString());
            }

            return results;
        }

        private static Dictionary<string, object> ResolveSaleProfile(this SaleProfile source)
        {
            // ServiceProfiles uses the same empty-list fallback and name conversion as
            // SaleCapabilities.
            return new Dictionary<string, object>
            {
                { "GenericProfile", source.GenericProfile },
                { "ServiceProfiles", source.ServiceProfiles != null ? source.ServiceProfiles.ResolveServiceProfiles() : new List<string>() },
            };
        }

        private static List<string> ResolveServiceProfiles(this List<ServiceProfile> source)
        {
            var results = new List<string>();
            foreach (var item in source)
            {
                results.Add(item.ToString());
            }

            return results;
        }

        /// <summary>
        /// Copies merchant fields as they are, nulls included, with no defaults applied.
        /// </summary>
        private static Dictionary<string, object> ResolveSponsoredMerchant(this SponsoredMerchant source)
        {
            return new Dictionary<string, object>
            {
                { "Address", source.Address },
                { "BusinessID", source.BusinessID },
                { "CommonName", source.CommonName },
                { "CountryCode", source.CountryCode },
                { "MerchantCategoryCode", source.MerchantCategoryCode },
                { "RegisteredIdentifier", source.RegisteredIdentifier },
                { "SiteID", source.SiteID }
            };
        }

        private static Dictionary<string, object> ResolvePaymentTransaction(this PaymentTransaction source)
        {
            // Either part becomes a null entry when absent; there is no empty-list fallback for
            // SaleItem.
            return new Dictionary<string, object>
            {
                { "AmountsReq", source.AmountsReq?.ResolveAmountsReq() },
                { "SaleItem", source.SaleItem?.ResolveSaleItems() }
            };
        }

        private static Dictionary<string, object> ResolveAmountsReq(this AmountsReq source)
        {
            // Every nullable amount is formatted with the invariant culture, so a decimal point is
            // always used whatever the device locale; for example 12.5 becomes "12.5", never
            // "12,5". A null amount becomes DefaultValue "0". Currency is passed through
            // unchanged.
            return new Dictionary<string, object>
            {
                { "CashBackAmount", source.CashBackAmount?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "Currency", source.Currency },
                { "MaximumCashBackAmount", source.MaximumCashBackAmount?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "MinimumAmountDeliver", source.MinimumAmountDeliver?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "MinimumSplitAmount", source.MinimumSplitAmount?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "PaidAmount", source.PaidAmount?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "RequestedAmount", source.RequestedAmount?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "SurchargeAmount", source.SurchargeAmount?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "TipAmount", source.TipAmount?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue}
            };
        }

        /// <summary>
        /// Each item gets an empty CustomFields list. ItemAmount, Quantity and UnitPrice are
        /// formatted with the invariant culture without null fallbacks, Restricted defaults to
        /// false when null, and ImageURLs and Tags are copied into new lists or replaced by empty
        /// ones.
        /// </summary>
        private static List<Dictionary<string, object>> ResolveSaleItems(this List<SaleItem> source)
        {
            var results = new List<Dictionary<string, object>>();
            foreach (var item in source)
            {
                results.Add(new Dictionary<string, object>
                {
                    { CustomFieldsKey, new List<Dictionary<string, object>>() },
                    { "ImageURLs", item.ImageURLs != null ? item.ImageURLs.ToList() : new List<string>() },
                    { "ItemAmount", item.ItemAmount.ToString(CultureInfo.InvariantCulture) },
                    { "ItemID", item.ItemID },
                    { "ProductCode", item.ProductCode },
                    { "ProductLabel", item.ProductLabel },
                    { "Quantity", item.Quantity.ToString(CultureInfo.InvariantCulture) },
                    { "Restricted", item.Restricted ?? DefaultRestricted },
                    { "SaleChannel", item.SaleChannel },
                    { "TaxCode", item.TaxCode },
                    { "UnitOfMeasure", item.UnitOfMeasure },
                    { "UnitPrice", item.UnitPrice.ToString(CultureInfo.InvariantCulture) },
                    { "Tags", item.Tags != null ? item.Tags.ToList() : new List<string>() }
                });
            }

            return results;
        }

        private static Dictionary<string, object> ResolvePaymentData(this DataMeshGroup.Fusion.Model.PaymentData source)
        {
            return new Dictionary<string, object>
            {
                { "PaymentType", source.PaymentType },
            };
        }

        private static Dictionary<string, object> ResolveExtensionData(this ExtensionData source)
        {
            return new Dictionary<string, object>
            {
                { "TransitData", source.TransitData?.ResolveTransitData() },
            };
        }

        /// <summary>
        /// IsWheelchairEnabled is passed as it is; a missing Trip becomes a null entry.
        /// </summary>
        private static Dictionary<string, object> ResolveTransitData(this TransitData source)
        {
            return new Dictionary<string, object>
            {
                { "IsWheelchairEnabled", source.IsWheelchairEnabled },
                { "Trip", source.Trip?.ResolveTrip() }
            };
        }

        private static Dictionary<string, object> ResolveTrip(this Trip source)
        {
            // Distance is an invariant-culture string, or "0" when null; Stops stays null when
            // absent rather than becoming an empty list.
            return new Dictionary<string, object>
            {
                { "TotalDistanceTravelled", source.TotalDistanceTravelled?.ToString(CultureInfo.InvariantCulture) ?? DefaultValue},
                { "Stops", source.Stops?.ResolveStops() },
            };
        }

        private static List<Dictionary<string, object>> ResolveStops(this List<Stop> source)
        {
            var results = new List<Dictionary<string, object>>();
            foreach (var item in source)
            {
                // Each stop's Timestamp is converted to local time like the sale transaction time;
                // the coordinates and identifiers are passed through unformatted.
                results.Add(new Dictionary<string, object>
                {
                    { "Latitude", item.Latitude },
                    { "Longitude", item.Longitude },
                    { "StopIndex", item.StopIndex },
                    { "StopID", item.StopID },
                    { "StopName", item.StopName },
                    { "Timestamp", item.Timestamp.ToLocalTime() },
                    { "ZoneID", item.ZoneID }
                });
            }

            return results;
        }

        private static Dictionary<string, object> ResolveMessageReference(this MessageReference source)
        {
            // Only the category and service ID of the referenced message are sent, which is all
            // the abort and transaction status requests carry.
            return new Dictionary<string, object>
            {
                { "MessageCategory", source.MessageCategory },
                { "ServiceID", source.ServiceID }
            };
        }

        /// <summary>
        /// Builds a synthetic failure so callers can treat parse errors like a refused terminal
        /// result. The reason goes into AdditionalResponse, and the header is a blank
        /// MessageHeader.
        /// </summary>
        private static SaleToPOIMessage CreateDefaultResponse<T>(string errorMessage)
            where T : MessagePayload
        {
            // The type parameter only chooses which payload class carries the Failure/Refused
            // response.
            if (typeof(T) == typeof(PaymentResponse))
            {
                return new SaleToPOIMessage
                {
                    MessageHeader = new MessageHeader(),
                    MessagePayload = new PaymentResponse
                    {
                        Response = new Response
                        {
                            Result = Result.Failure,
                            ErrorCondition = ErrorCondition.Refused,
                            AdditionalResponse = errorMessage
                        }
                    }
                };
            }

            if (typeof(T) == typeof(TransactionStatusResponse))
            {
                return new SaleToPOIMessage
                {
                    MessageHeader = new MessageHeader(),
                    MessagePayload = new TransactionStatusResponse
                    {
                        Response = new Response
                        {
                            Result = Result.Failure,
                            ErrorCondition = ErrorCondition.Refused,
                            AdditionalResponse = errorMessage
                        }
                    }
                };
            }

            // Any other payload type gets an empty message with no header, payload or error text.
            return new SaleToPOIMessage();
        }
        #endregion
    }
}
