/*
 * Takes fare payments through a Square point-of-sale service and records the approved result on
 * the job. InitiatePointOfSaleRequest resolves the service from the IoC container, sends the total
 * fare with a semicolon-separated vehicle/driver/job reference, and packs the job number and
 * amounts into a metadata string. HandlePointOfSaleResponse receives that metadata back, rebuilds
 * the amounts from it and applies an approved card payment to the job. The resolved service is
 * cached in _SquarePOS and shared by both paths. Failures on either path are shown as
 * notifications and logged rather than thrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    public class SquareReader : Device, 
                                IPointOfSaleDevice, IPaymentDevice
    {
        /// <summary>
        /// Carries the request values through the POS service as one underscore-joined string, e.g.
        /// job 42 with 10.50 and 2.00 becomes "42_10.50_2.00", which TryParse splits back into the
        /// same three values.
        /// </summary>
        private record ResponseMetaData (ulong JobNumber, decimal RequestedPaymentExTip, decimal RequestedTip)
        {
            public override string ToString() => JobNumber + "_" + RequestedPaymentExTip + "_" + RequestedTip;

            public static bool TryParse(string input, out ResponseMetaData metaData)
            {
                var split = input.Split('_');

                // Fewer than three parts fails; any parts after the third are ignored. On failure
                // a zeroed record is returned so the out value is never null.
                if (split.Length < 3)
                {
                    metaData = new ResponseMetaData(0, 0, 0);
                    return false;
                }

                // All three parts must parse or the whole parse fails; the value named address
                // holds the job number.
                if (ulong.TryParse(split[0], out var address)
                    && decimal.TryParse(split[1], out var requestedPaymentExTip)
                    && decimal.TryParse(split[2], out var requestedTip))
                {
                    metaData = new ResponseMetaData(address, requestedPaymentExTip, requestedTip);
                    return true;
                }

                metaData = new ResponseMetaData(0, 0, 0);
                return false;
            }
        }
        
        /// <summary>
        /// Set only after a successful resolve, so a failed resolve is retried on the next call.
        /// </summary>
        private ISquarePOS? _SquarePOS;

        public override DeviceRole DeviceRoles => DeviceRole.PointOfSale;

        /// <summary>
        /// Passed to the POS service with each payment request.
        /// </summary>
        public int RequestCode => 1333331;

        public override string DeviceName => "Square Reader";

        public bool ShowPassengerTipOptions { get; private set; }

        public SquareReader()
        {
        }

        /// <summary>
        /// Both are fixed to true rather than derived from the service state.
        /// </summary>
        public override bool IsConfigured => true;
        public override bool IsConnected => true;

        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();

            if (_ConfigurationParameters.TryGetValue(nameof(ShowPassengerTipOptions), out var paramValue))
            {
                // A missing key leaves the previous value. A blank value turns tip options on;
                // otherwise they are on only when it parses as true, so "yes" turns them off.
                ShowPassengerTipOptions = string.IsNullOrWhiteSpace(paramValue) || 
                                          bool.TryParse(paramValue, out var boolValue) && boolValue;
            }
        }

        private bool TryGetSquarePOS([NotNullWhen(true)] out ISquarePOS? squarePOS)
        {
            if (_SquarePOS is null)
            {
                // The out value is assigned here when the cache is empty; it is cached only when
                // resolution succeeds.
                if (AppState.TryResolveIoCProvider(out squarePOS))
                {
                    _SquarePOS = squarePOS;
                }
            }
            else 
            {
                squarePOS = _SquarePOS;
            }

            return squarePOS is not null;
        }

        public void InitiatePointOfSaleRequest(ulong jobNumber, decimal requestedPaymentExTip, decimal requestedTip)
        {
            if (TryGetSquarePOS(out var squarePOS))
            {
                // The charged amount includes the tip, e.g. 10.50 + 2.00 asks the reader for
                // 12.50.
                var totalFare = requestedPaymentExTip + requestedTip;
                var metaData = new ResponseMetaData(JobNumber: jobNumber,
                                RequestedPaymentExTip: requestedPaymentExTip,
                                RequestedTip: requestedTip);
                // Joined as "car;driver;job".
                object[] csvParts = [AppState.Vehicle.CarNumber, 
                    AppState.Vehicle.DriverNumber, 
                    jobNumber ];
                
                var csv = string.Join(';', csvParts);

                squarePOS.RequestPayment(RequestCode, AppState.CurrentRegion, AppState.CurrentCulture,
                    totalFare, csv, metaData.ToString());
            }
            else
            {
                AppState.Messages.DisplayImmediateNotification("Payment Failure", $"Payment error: Failed to resolve Squre point-of-sale instance.", -1);
                Logger.LogError(nameof(LogType.Payment), "Failed to resolve Squre point-of-sale instance upon payment request.");
            }
        }

        public void HandlePointOfSaleResponse(bool isOK, object data)
        {
            try
            {
                if (!TryGetSquarePOS(out var squarePOS))
                {
                    AppState.Messages.DisplayImmediateNotification("Payment Failure",
                        $"Payment error: Failed to resolve Squre point-of-sale instance.", -1);
                    Logger.LogError(nameof(LogType.Payment),
                        "Failed to resolve Squre point-of-sale instance upon payment response.");
                }
                else if (!isOK)
                {
                    // Only the error message part of the parsed failure is shown; the other parts
                    // are discarded.
                    var (_, errorMessage, _) = squarePOS.ParseFailureResponse(data);
                    AppState.Messages.DisplayImmediateNotification("Payment Failure", errorMessage, -1);
                }
                else
                {
                    var (tx, authCode, meta) = squarePOS.ParseSuccessResponse(data);

                    // The success response yields only a transaction id, auth code and metadata,
                    // so the job number and amounts must come from the metadata round trip;
                    // without it the payment cannot be applied.
                    if (!ResponseMetaData.TryParse(meta, out var metaData))
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Error_Applying_Card_Payment,
                            "Invalid meta data was returned in payment response: " + meta);
                        Logger.LogError(nameof(LogType.Payment),
                            "Square: Invalid meta data was returned in payment response: " + meta);
                    }
                    else
                    {
                        // Recomputed from the metadata, so it equals the requested total rather
                        // than an amount read from the response.
                        var amount = metaData.RequestedPaymentExTip + metaData.RequestedTip;

                        // Card fields without a source in the response are filled with fixed
                        // values; the authorisation date is local time formatted yyMMddHHmmss.
                        CreditCardPaymentDetails paymentDetails = new()
                        {
                            AuthorizationResult = new()
                            {
                                IsAuthorized = true,
                                JobNumber = metaData.JobNumber,
                                DeclinedReason = "",
                                TruncatedPAN = "0000",
                                ExpiryDate = "9912",
                                CardType = "Square",
                                AuthorisationCode = authCode,
                                TransactedCardAmount = amount,
                                TransactionId = tx,
                                AuthorisationDate = DateTime.Now.ToString("yyMMddHHmmss"),
                                ResponseType = "1",
                            },
                            EntryMethod = CreditCardPaymentDetails.EntryMethodType.Square,
                            PaymentMethod = CreditCardPaymentDetails.PaymentMethodType.Unknown,
                            IsRideCard = false,
                        };

                        // Keeps the tip separate from the fare so the job sees the same split as
                        // the original request.
                        var paymentData = new PaymentData()
                        {
                            TotalPaymentDueExTipExCardFee = metaData.RequestedPaymentExTip,
                            RequestedTip = metaData.RequestedTip,
                        };

                        paymentDetails.SetPaymentData(paymentData);

                        // When the job rejects the payment, the message it returns is shown to the
                        // user.
                        if (!AppState.Jobs.TrySetApprovedCreditCardOnJob(paymentDetails, out var sentMsg))
                        {
                            AppState.Messages.DisplayImmediateNotification(AppState.Language.Error_Applying_Card_Payment, sentMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during parsing or applying is logged and shown with its message,
                // so it never escapes to the caller.
                Logger.LogException(nameof(SquareReader), "Error on handle point of sale response", ex);
                AppState.Messages.DisplayImmediateNotification("Payment Failure", $"Payment error: Exception in handling payment response:\n{ex.Message}", -1);
            }
        }
    }
}
