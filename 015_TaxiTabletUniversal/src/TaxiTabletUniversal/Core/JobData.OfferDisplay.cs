using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Shared;
using MvvmCross;

namespace TaxiTabletUniversal.Core
{
    public partial class JobData
    {
        #region Meter/Pay time text

        /// <summary>
        /// Gets the job start to end text.
        /// </summary>
        /// <value>The job start to end text.</value>
        public string JobStartToEndText
        {
            get
            {
                if (IsMeterFinished)
                {
                    // The end shows only the time, because the trip is assumed to end on the same
                    // day as meter on.
                    return MeterOnDateTime.ToString("MMM dd : HH:mm") + "—" + MeterOffDateTime.ToString("HH:mm");
                }

                if (IsMeterStarted)
                {
                    return MeterOnDateTime.ToString("MMM dd : HH:mm");
                }

                // Before the meter starts, this falls back to the scheduled start.
                return JobStartDateTime.ToString("MMM dd : HH:mm");
            }
        }

        /// <summary>
        /// Gets the job request time text.
        /// </summary>
        /// <value>The job request time text.</value>
        public string JobRequestTimeText
        {
            get
            {
                return JobRequestDateTime.ToString("HH:mm");
            }
        }

        /// <summary>
        /// Gets the job start text.
        /// </summary>
        /// <value>The job start text.</value>
        public string JobStartText
        {
            get
            {
                if (!IsMeterStarted)
                {
                    return "";
                }

                return MeterOnDateTime.ToString("MMM dd - HH:mm");
            }
        }

        /// <summary>
        /// Gets the job end text.
        /// </summary>
        /// <value>The job end text.</value>
        public string JobEndText
        {
            get
            {
                if (!IsMeterFinished)
                {
                    return "";
                }

                return MeterOffDateTime.ToString("MMM dd - HH:mm");
            }
        }

        /// <summary>
        /// Gets the job start time text.
        /// </summary>
        /// <value>The job start time text.</value>
        public string JobStartTimeText
        {
            get
            {
                return JobStartDateTime.ToString("HH:mm");
            }
        }

        /// <summary>
        /// Gets the job end time text.
        /// </summary>
        /// <value>The job end time text.</value>
        public string JobEndTimeText
        {
            get
            {
                if (!IsMeterFinished)
                {
                    return "";
                }

                return MeterOffDateTime.ToString("HH:mm");
            }
        }

        /// <summary>
        /// Gets the job start day and time text.
        /// </summary>
        /// <value>The job start day and time text.</value>
        public string JobStartDayAndTimeText
        {
            get
            {
                return JobStartDateTime.ToString("ddd HH:mm");
            }
        }

        /// <summary>
        /// Gets the job end day and time text.
        /// </summary>
        /// <value>The job end day and time text.</value>
        public string JobEndDayAndTimeText
        {
            get
            {
                if (!IsMeterFinished)
                {
                    return "";
                }

                return MeterOffDateTime.ToString("ddd HH:mm");
            }
        }

        /// <summary>
        /// Gets the job start to end day time text.
        /// </summary>
        /// <value>The job start to end day time text.</value>
        public string JobStartToEndDayTimeText
        {
            get
            {
                // The scheduled start is always used here, even after the meter started. The
                // meter-off time is appended only after finish.
                return JobStartDateTime.ToString("ddd HH:mm") + (IsMeterFinished ? "—" + MeterOffDateTime.ToString("HH:mm") : "");
            }
        }

        #endregion Meter/Pay time text

        /// <summary>
        /// Gets a value indicating whether accept sent.
        /// </summary>
        /// <value><c>true</c> if accept sent; otherwise, <c>false</c>.</value>
        public bool AcceptSent
        {
            get;
            internal set;
        }

        /// <summary>
        /// Provide the duration of the trip, in seconds (maximum 40 days)
        /// </summary>
        /// <value>Duration of the trip.</value>
        public int JobDurationSeconds
        {
            get
            {
                var meterOff = MeterOffDateTime;
                var meterOn = MeterOnDateTime;

                // Subtracting DateTime values gives a TimeSpan. The cast truncates the fraction of
                // a second, so 90.9 s becomes 90. Neither time is checked here, so an unset
                // MeterOffDateTime (DateTime.MinValue) gives a large negative value.
                int durationSeconds = (int)(meterOff - meterOn).TotalSeconds;

                return durationSeconds;
            }
        }

        /// <summary>
        /// Gets the job distance meters.
        /// </summary>
        /// <value>The job distance meters.</value>
        public double JobDistanceMeters
        {
            get
            {
                double fareDetailsDistanceMeters = 0.0;

                MeterFares fare = MeterFareData;
                if (fare != null && fare.TotalDistanceMeters > 0)
                {
                    fareDetailsDistanceMeters = (double)fare.TotalDistanceMeters;
                }
                else if (IsMeterFinished)
                {
                    fareDetailsDistanceMeters = MeterOffOdometerReading - MeterOnOdometerReading;
                }
                else if (IsMeterStarted && !IsComplete)
                {
                    // Note that the platform will be sending this back using PreMeteredDistance parameter in various fare calc algorithms
                    fareDetailsDistanceMeters = AppState.Location.OdometerMeters - MeterOnOdometerReading;
                }
                else
                {
                    // Not ready to be sampled yet
                    fareDetailsDistanceMeters = 0.0;
                }

                // This clamps to zero because odometer differences can go negative, for example
                // when the odometer is reset or readings are missing. Meter fare distance, when
                // present, takes priority over the odometer.
                return Math.Max(fareDetailsDistanceMeters, 0);
            }
        }

        /// <summary>
        /// Gets the job duration minute.
        /// </summary>
        /// <value>The job duration minute.</value>
        public double JobDuration_Min
        {
            get
            {
                double totalTimeMinutes;

                // For this booking type, time counts from when charging started, not from meter
                // on. If charging never started, the result is 0.
                if (IsTAXA435Booking)
                {
                    // Only LP400 supports charge / ChargingTime

                    if (HasMeterStartedCharging)
                    {
                        if (IsMeterFinished)
                        {
                            totalTimeMinutes = (MeterOffDateTime - MeterStartChargingDateTime).TotalMinutes;
                        }
                        else if (IsMeterStarted && !IsComplete)
                        {
                            // This uses local DateTime.Now, so it must be compared with local
                            // meter timestamps. Mixing in UTC would shift the result by the UTC
                            // offset.
                            totalTimeMinutes = (DateTime.Now - MeterStartChargingDateTime).TotalMinutes;
                        }
                        else
                        {
                            // Not ready to be sampled yet
                            totalTimeMinutes = 0.0;
                        }
                    }
                    else
                    {
                        // No time to charge, must have bee a cancel
                        totalTimeMinutes = 0;
                    }
                }
                else if (IsMeterFinished)
                {
                    totalTimeMinutes = (MeterOffDateTime - MeterOnDateTime).TotalMinutes;
                }
                else if (IsMeterStarted && !IsComplete)
                {
                    totalTimeMinutes = (DateTime.Now - MeterOnDateTime).TotalMinutes;
                }
                else
                {
                    // Not ready to be sampled yet
                    totalTimeMinutes = 0.0;
                }

                return totalTimeMinutes;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this meter is started.
        /// </summary>
        /// <value><c>true</c> if this is meter started; otherwise, <c>false</c>.</value>
        public bool IsMeterStarted
        {
            get
            {
                // DateTime.MinValue marks "not set" for all the meter timestamps, so a default
                // DateTime reads as not started.
                return MeterOnDateTime > DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is meter finished.
        /// </summary>
        /// <value><c>true</c> if this is meter finished; otherwise, <c>false</c>.</value>
        public bool IsMeterFinished
        {
            get
            {
                return MeterOffDateTime > DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this has meter started charging.
        /// </summary>
        /// <value><c>true</c> if this instance has meter started charging; otherwise, <c>false</c>.</value>
        public bool HasMeterStartedCharging
        {
            get
            {
                return MeterStartChargingDateTime > DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this meter is running.
        /// </summary>
        /// <value><c>true</c> if this is meter running; otherwise, <c>false</c>.</value>
        public bool IsMeterRunning
        {
            get
            {
                return IsMeterStarted && !IsMeterFinished;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in payment state.
        /// </summary>
        /// <value><c>true</c> if this instance is in payment state; otherwise, <c>false</c>.</value>
        public bool IsInPaymentState
        {
            get
            {
                // Just because the partner hasnt debriefed does not mean !IsInPaymentState.
                // IsHold with overdebrief must still move to the payment state.
                return JobStatus == ClientProtocol.Payload.JobStatusType.PickedUp &&
                       (IsMeterFinished || !string.IsNullOrEmpty(PayingRideShareId));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is departed.
        /// </summary>
        /// <value><c>true</c> if this instance is departed; otherwise, <c>false</c>.</value>
        public bool IsDeparted
        {
            get
            {
                return JobDepartDateTime > DateTime.MinValue;
            }
        }

        #region Payment

        /// <summary>
        /// Gets a value indicating whether this instance is payment pending.
        /// </summary>
        /// <value><c>true</c> if this instance is payment pending; otherwise, <c>false</c>.</value>
        public bool IsPaymentPending
        {
            get
            {
                // Both conditions are needed: a pending amount alone does not count until the
                // meter finishes.
                return IsMeterFinished && PendingPayment > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is credit card payment pending.
        /// </summary>
        /// <value><c>true</c> if this instance is credit card payment pending; otherwise, <c>false</c>.</value>
        public bool IsCreditCardPending
        {
            get
            {
                return PendingCreditCard is not null;
            }
        }

        public bool IsAccountPending
        {
            get
            {
                return PendingAccount is not null;
            }
        }

        public bool SupportsNonCashPaymentMethods
        {
            get
            {
                // Any one source is enough: RCCI, a pending card or account, a payment device, or
                // manual entry in either authorization service.
                return IsRcciPresent ||
                       IsCreditCardPending ||
                       IsAccountPending ||
                       AppState.Devices.IsPaymentDeviceSupported ||
                       AppState.CityFleetSettings.RideCardAuthorizationService.IsManualEntrySupported ||
                       AppState.CityFleetSettings.ManualAuthorizationService.IsManualEntrySupported;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this pending account payment can be calculated and confirmed.
        /// </summary>
        /// <value><c>true</c> if this instance is account payment pending; otherwise, <c>false</c>.</value>
        public bool IsAccountPaymentPending
        {
            get
            {
                // Reflects the computed amount, so it becomes true only once the conditions in
                // that calculation are met.
                return PendingAccountPaymentExTip > 0;
            }
        }

        /// <summary>
        /// Returns 0 unless there is a pending account, the meter has finished or a driver account
        /// number is present, and something remains due. The result excludes any tip, which is
        /// added on top by the caller.
        /// </summary>
        public decimal PendingAccountPaymentExTip
        {
            get
            {
                // NOTE: Tip must be added later to this fee so that the tip
                // is additional to account minus CustomersFirst

                decimal accountFare = 0;

                var account = PendingAccount;

                if (account is not null)
                {
                    // Wait for booking from cab to know whether the presence of the account/driver number
                    if (IsDriverAddedAccountNumberPresent || IsMeterFinished)
                    {
                        // Only charge account after meter has finished to display an accurate fare
                        if (RemainderDue_Share > 0)
                        {
                            decimal accountPercentRatio = account.AccountPercentRatio;
                            // A ratio of zero, a negative ratio or one above 1 is treated as the
                            // whole fare. This keeps the charge within 0..RemainderDue_Share
                            // before CustomerPaysFirst is taken off.
                            if (accountPercentRatio <= 0 || accountPercentRatio > 1)
                            {
                                // Use 1 100% when ratio not setup correctly
                                accountPercentRatio = 1;
                            }

                            // Calculate total customer must pay
                            accountFare = Math.Round(RemainderDue_Share * accountPercentRatio, 2);

                            // Subtract what the customer pays first in percentage or fixed amount
                            accountFare -= account.CustomerPaysFirst;

                            // Account cannot be negative, same as calling Math.Max(0, x)
                            accountFare = Math.Max(0, accountFare);

                            // Account cannot be greater than what is due.
                            // Total Due   = Initial Customer First + Account Fare remainder
                            // How does driver pay customer if $0 is due from customer
                            accountFare = Math.Min(accountFare, RemainderDue_Share);

                            // A zero or negative MaximumChargeAmount means no cap.
                            if (account.MaximumChargeAmount > 0)
                            {
                                // Apply caps on account
                                accountFare = Math.Min(accountFare, account.MaximumChargeAmount);
                            }

                            // The minimum is applied last, so it wins over both the cap and the
                            // remainder due. A MinimumChargeAmount of 20 with 12 due returns 20.
                            accountFare = Math.Max(accountFare, account.MinimumChargeAmount);
                        }
                    }
                }

                return accountFare;
            }
        }

        public bool IsBaseAssignedAccountNumberPresent
        {
            get
            {
                return JobPacket.IsAccountNumberPresent;
            }

        }

        public bool IsDriverAddedAccountNumberPresent
        {
            get
            {
                return !string.IsNullOrWhiteSpace(DriverAddedAccountNumber);
            }
        }

        public bool IsMissingAccountDetails
        {
            get
            {
                // When the account details have been swiped/entered, the job goes to pending payment.
                if ((IsBaseAssignedAccountNumberPresent || IsDriverAddedAccountNumberPresent) && !IsAccountPending)
                {
                    // Pending account details stop this from reporting missing details. Otherwise
                    // the details count as missing until a card swipe is recorded.
                    return AccountCardSwipes.IsEmpty;
                }
                return false;
            }
        }
        /// <summary>
        /// Gets the account number. Base assigned Account number always prevails over driver added account number.
        /// </summary>
        /// <value>The account number.</value>
        public string AccountNumber
        {
            get
            {
                // A base-assigned number takes priority. The null-coalesce means this never
                // returns null when the driver number is absent.
                return JobPacket.IsAccountNumberPresent ? JobPacket.AccountNumber : DriverAddedAccountNumber ?? "";
            }
        }
        public string AccountUserId
        {
            get
            {
                // Not used for ride share
                if (IsBaseAssignedAccountNumberPresent)
                {
                    // Empty unless the account number came from the base.
                    return JobPacket.AccountUserId;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the account.
        /// </summary>
        /// <value>The name of the account.</value>
        public string AccountName
        {
            get
            {
                // When the fleet does the account authorisation
                var accountName = JobPacket.AccountName;

                // Fleet-supplied name first, then the pending account's name. Whitespace-only
                // fleet names are treated as absent.
                if (string.IsNullOrWhiteSpace(accountName))
                {
                    // When partner does the account authorisation
                    accountName = PendingAccount?.AccountName ?? string.Empty;
                }

                return accountName;
            }
        }

        public string AccountNameTerse
        {
            // Screen truncates long account names
            get { return AccountName.Ellipsize(16); }
        }



        /// <summary>
        /// Account Number - Only show first X and last X characters
        /// </summary>
        /// <value>The terse account number.</value>
        public string AccountNumberTerse
        {
            get
            {
                var account = AccountNumber;

                // Numbers of 8 characters or fewer are shown in full. Longer ones keep 4 at each
                // end, so "1234567890" becomes "1234…7890", which is 9 characters.
                if (account.Length > 8)
                {
                    // Only show first X and last X characters
                    account = account.Substring(0, 4) + '…' + account.Substring(account.Length - 4, 4);
                }

                return account;
            }
        }

        /// <summary>
        /// Gets the account number and name if either IsBaseAssignedAccountNumberPresent
        /// or IsAccountPending.</summary>
        /// <value>The account number and name.</value>
        public string AccountNumberAndName
        {
            get
            {
                // Base-assigned accounts take precedence. Pending-account naming is used only when
                // no base number exists.
                if (IsBaseAssignedAccountNumberPresent)
                {
                    // Base assigned
                    var number = AccountNumber;
                    if (!string.IsNullOrWhiteSpace(JobPacket.AccountName))
                    {
                        number += $" ({JobPacket.AccountName})";
                    }
                    return number;
                }

                // May be null
                var pendingAccount = PendingAccount;
                // Reads PendingAccount once into a local, so the null check and the name lookup
                // see the same instance.
                if (IsAccountPending && pendingAccount != null)
                {
                    // Driver added
                    var number = AccountNumber;
                    var name = pendingAccount?.AccountName;
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        number += $" ({name})";
                    }
                    return number;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the order number.
        /// </summary>
        /// <value>The order number.</value>
        public string OrderNumber
        {
            get
            {
                return JobPacket.OrderNumber;
            }
        }

        #endregion Payment

        /// <summary>
        /// POC template selected using lookup of functions in DefaultPayLine open the end of trip.
        /// </summary>
        public bool HasPOCTemplate
        {
            get
            {
                return !POCTemplate.IsEmpty;
            }
        }

        /// <summary>
        /// Has a sum total of the all fares applied during this fleet trip, from the meter .
        /// </summary>
        public bool HasMeterFareData
        {
            get
            {
                return MeterFareData is not null;
            }
        }

        /// <summary>
        /// Has a detail of the trip, trip legs, overdebrief legs, and trip points for meter stats
        /// and turn-by-turn flag down verbage.
        /// </summary>
        public bool HasMeterTripDetails
        {
            get
            {
                return MeterTripDetails is not null;
            }
        }

        /// <summary>
        /// Identifies that the fare calculation was skipped or the meter was not on,
        /// or no fare was associated with the fare.
        /// </summary>
        public bool IsMeterFareNullOrNullByPrice
        {
            get
            {
                // No meter fare data counts as a null fare.
                return MeterFareData?.IsNullFareByPrice ?? true;
            }
        }

        /// <summary>
        /// Identifies that the fare calculation was skipped or the meter was not on,
        /// and no distance was associated with the fare.
        /// </summary>
        public bool IsMeterFareNullOrNullByDistance
        {
            get
            {
                return MeterFareData?.IsNullFareByDistance ?? true;
            }
        }

        /// <summary>
        /// Fare details know to apply. If HasPOCTemplate the number at the end of debrief uses
        /// POC, otherwise falls back to FareDetails.
        /// </summary>
        public bool HasFareData
        {
            get
            {
                // True when either a POC template or meter fare data is present.
                return HasPOCTemplate || HasMeterFareData;
            }
        }

        /// <summary>
        /// Convenience to detect that this is a normal booking, not a global or local broadcast.
        /// </summary>
        public bool IsAssignedBooking
        {
            get
            {
                return JobPacket.IsAssignedCar || JobPacket.IsAssignedDriver;
            }
        }

        /// <summary>Job offers should always display some text informing the driver as to why they are seeing the job offer.
        /// When the job received is assigned specifically to the taxi or driver this text is displayed, otherwise it is 'New Trip'.
        /// </summary>
        public string JobOfferAssignedMessage
        {
            get
            {
                // First Message
                if (IsAutoAcceptBooking)
                    return AppState.Language.You_have_won_this_trip;
                if (IsAssignedBooking)
                    return AppState.Language.Assigned_Booking;
                else
                    return AppState.Language.New_Trip;
            }
        }

        public string JobOfferMoreMessage
        {
            get
            {
                // When enabled in Partner Settings, shows "Network Booking" to indicate an app booking
                if (AppState.CityFleetSettings.BookVia13cabsAppSupported && IsIvtCnp)
                {
                    return AppState.Language.Network_Booking;
                }

                // This returns a single space, not an empty string, when there is no message.
                return " ";
            }
        }

        /// <summary>
        /// Gets the job offer conditions text.
        /// </summary>
        /// <value>The job offer conditions text.</value>
        public string JobOfferConditionsText
        {
            get
            {
                return string.Join(" / ", JobPacket.JobOfferDisplayedConditions.GetDescriptions());
            }
        }

        /// <summary>
        /// Gets a value indicating whether the job offer shows the conditions and payment options line.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the job offer shows the conditions and payment options line; otherwise, <c>false</c>.
        /// </value>
        public bool ShowJobOfferConditionsPaymentOptionsLine
        {
            get
            {
                // The conditions text counts as present when it has any characters, including when
                // a single condition joins with no separator.
                return JobOfferConditionsText.Any() ||
                       IsJobOfferShowFixedPrice ||
                       IsJobOfferShowTip;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show fleet name.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show fleet name; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowFleetName
        {
            get
            {
                return JobPacket.IsJobOfferShowFleetName;
            }
        }

        /// <summary>
        /// Gets the job offer job fleet text.
        /// </summary>
        /// <value>The job fleet text.</value>
        public string JobFleetText
        {
            get
            {
                // This indexes fleet settings by the packet's fleet sequence number. An unknown
                // number fails the lookup instead of returning empty text.
                return AppState.ConfigModules.FleetsSettings[JobPacket.FleetSequenceNumber].FleetName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show fixed price.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show fixed price; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowFixedPrice
        {
            get
            {
                return JobPacket.IsJobOfferShowFixedPrice;
            }
        }

        /// <summary>
        /// Gets the price in uppercase text.
        /// </summary>
        /// <value>The price in uppercase text.</value>
        public string PriceInUppercaseText
        {
            get
            {
                // TT-3851 Added uppercase method but in language
                return AppState.Language.Price.ToUpper();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show pay back.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show pay back; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowPayBack
        {
            get
            {
                return JobPacket.IsJobOfferShowPayBack && JobPacket.PayBackLevel > 0;
            }
        }

        /// <summary>
        /// Gets the job offer pay back.
        /// </summary>
        /// <value>The job offer pay back.</value>
        public string JobOfferPayBackLevel
        {
            get
            {
                // Empty text when hidden, so a zero level never shows.
                return IsJobOfferShowPayBack ? JobPacket.PayBackLevel.ToString() : "";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show ring back.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show ring back; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowRingBack
        {
            get
            {
                return JobPacket.IsJobOfferShowRingBack && JobPacket.RingBacks > 0;
            }
        }

        /// <summary>
        /// Gets the job offer ring backs.
        /// </summary>
        /// <value>The job offer ring backs.</value>
        public string JobOfferRingBacks
        {
            get
            {
                // Empty text when hidden, so zero ring backs never show.
                return IsJobOfferShowRingBack ? JobPacket.RingBacks.ToString() : "";
            }
        }

        /// <summary>
        /// Indicates if there is a non zero reward plot present
        /// </summary>
        public bool IsRewardPlot
        {
            get
            {
                return JobPacket.IsRewardPlotPresent;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is show reward plot.
        /// </summary>
        /// <value><c>true</c> if this instance is show reward plot; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowRewardPlot
        {
            get
            {
                return IsRewardPlot && JobPacket.IsJobOfferShowRewardPlot;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show pickup time.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show pickup time; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowPickupTime
        {
            get
            {
                return JobPacket.IsJobOfferShowPickupTime;
            }
        }

        /// <summary>
        /// Indicates if the job offer should list passengers.
        /// </summary>
        public bool HasJobOfferPassengers
        {
            get
            {
                // Uses the placeholder pickup when there is none, so that case depends on its
                // default passenger count.
                return FirstPickupLocation.NumberOfPassengers > 0;
            }
        }

        /// <summary>
        /// Gets the job passenger number.
        /// </summary>
        /// <value>The job passenger number.</value>
        public string JobOfferPassengers
        {
            get
            {
                return HasJobOfferPassengers ? FirstPickupLocation.NumberOfPassengers.ToString() : "";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show icons line.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show icons line; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowIconsLine
        {
            get
            {
                // The icons line shows if any one of these is present.
                return HasCustomerRating ||
                       HasJobOfferPassengers ||
                       IsJobOfferShowRewardPlot ||
                       IsJobOfferShowPayBack ||
                       IsJobOfferShowRingBack;
            }
        }

        /// <summary>
        /// Gets the fixed price text.
        /// </summary>
        /// <value>The fixed price text.</value>
        public string FixedPriceText
        {
            get
            {
                // Empty when there is no fixed price. Otherwise this uses the current culture's
                // currency format.
                return IsFixedPrice ?
                       FixedPrice.DecimalToCurrencyString(AppState.CurrentCulture) :
                       "";
            }
        }

        /// <summary>
        /// Gets the fixed price additional text.
        /// </summary>
        /// <value>The fixed price additional text.</value>
        public string FixedPriceAdditionalText
        {
            get
            {
                // TT-3634
                return
                    (!AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToFixedPriceFares &&
                     !AppState.ConfigModules.VehicleSettings.MeterSettings.AddLeviesToFixedPriceFares) ?
                        AppState.Language.Fixed_Price_JobOffer_Include_All_Message :
                        AppState.Language.Fixed_Price_JobOffer_Add_Extras_Message;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show tip.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show tip; otherwise, <c>false</c>.</value>
        public bool IsJobOfferShowTip
        {
            get
            {
                if (!JobPacket.IsTipDisplayedOnJobOffer)
                    return false;

                return JobPacket.IsPercentageTipPresent || JobPacket.IsFixedTipPresent;
            }
        }

        /// <summary>
        /// Gets the job offer percentage tip.
        /// </summary>
        /// <value>The job offer percentage tip.</value>
        public string JobOfferTipText
        {
            get
            {
                if (IsJobOfferShowTip)
                {
                    if (JobPacket.IsFixedTipPresent)
                    {
                        return JobPacket.FixedTip.DecimalToCurrencyString(AppState.CurrentCulture);
                    }

                    if (JobPacket.IsPercentageTipPresent)
                    {
                        // TT-3634
                        return JobPacket.PercentageTip.ToString() + " % ";
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has changed.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                // A UTC update time left at DateTime.MinValue means the job has never been
                // updated.
                return JobUpdatedDateTimeUtc != DateTime.MinValue;
            }
        }

        /// <summary>
        /// Will return false for base job packets with no locations.
        /// </summary>
        /// <param name="currentAccessLocation"></param>
        /// <returns></returns>
        public bool TryGetCurrentAccessLocation([NotNullWhen(returnValue: true)] out JobLocation? currentAccessLocation)
        {
            if (JobPacket.SupportsAccessLocations)
            {
                // Before the meter starts, the first valid pickup is returned even if it has been
                // performed. Arriving does not move this on to the next location.
                if (IsTAXA435Booking && !IsMeterStarted)
                {
                    // Ignore perform on arrive, so accept, press arrive, press dialog, get message, wait on hide soft meter page for meter on.
                    // When driver accepts a new booking and presses ARRIVED, JobPerformLog is saved so it gets sent on next message update
                    // until the meter starts (or driver presses DEPART and meter waiting is not required). NOCH-1893 TT-7229
                    currentAccessLocation = JobPacket.JobLocations.FirstOrDefault(x => x.IsPickup && !x.IsNoJob);
                }
                else
                {
                    currentAccessLocation = JobPacket.JobLocations.FirstOrDefault(x => !x.IsAutoGenerated && !x.IsPerformed && !x.IsNoJob);

                }
            }
            else
            {
                currentAccessLocation = null;
            }

            return currentAccessLocation != null;
        }
        /// <summary>
        /// Gets the current next pickup.
        /// </summary>
        /// <value>The next pickup.</value>
        public JobLocation? CurrentOrNextAccessJobPickupLocation
        {
            get
            {
                // The first pickup that is not yet performed. It returns null once all pickups are
                // done.
                return JobPacket.JobLocations.FirstOrDefault(x => x.IsPickup && !x.IsPerformed && !x.IsNoJob);
            }
        }

        public JobLocation? FirstAccessJobValidPickupLocation
        {
            get
            {
                return JobPacket.JobLocations.FirstOrDefault(x => x.IsPickup && !x.IsNoJob);
            }
        }

        public JobLocation? FirstAccessJobArrivedPickupLocation
        {
            get
            {
                return JobPacket.JobLocations.FirstOrDefault(x => x.IsPickup && x.IsArrived && !x.IsNoJob);
            }
        }


        public JobLocation? PreviousAccessJobPickupLocation
        {
            // The latest pickup that has been both arrived at and performed.
            get { return JobPacket.JobLocations.LastOrDefault(x => x.IsPickup && x.IsArrived && x.IsPerformed && !x.IsNoJob); }
        }

        public bool HasETA
        {
            // An ETA counts as present only when the UTC time has been set.
            get { return TurnByTurnETAFirstPickupUtc > DateTime.MinValue; }
        }

        /// <summary>
        /// Determines whether this instance is hide softmeter fare display.
        /// </summary>
        /// <returns><c>true</c> if this instance is hide softmeter fare display; otherwise, <c>false</c>.</returns>
        public bool IsHideSoftmeterFareDisplay
        {
            get
            {
                return JobPacket.IsHideSoftmeterFareDisplay;
            }
        }

        public bool IsIvtCnp
        {
            get
            {
                // The driver still has to proceed with arrival, so hide drivers fixed/ride card views and
                // DON'T show the extras lead into the completion page.
                return IsRcciPresent && IsRcciVerifiedAutomatically && !string.IsNullOrEmpty(JobPacket.RCCIToken);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is base fixed price hide fare.
        /// </summary>
        /// <value><c>true</c> if this instance is base fixed price hide fare; otherwise, <c>false</c>.</value>
        public bool IsBaseFixedPriceHideFare
        {
            get
            {
                // TT-7418 Hide driver fixed price job offer and soft meter when driver accepts CNP job but allow driver fixed price and driver card fare selection in service/payment page
                return IsHideSoftmeterFareDisplay &&
                       IsBaseFixedPrice &&
                       !IsDriverFixedPrice &&
                       !IsRcciPresent;
            }
        }

        /// <summary>
        /// Certain CNP agreements absorb the tolls or Ride Share fare systems that total toll and fees separetly.
        /// </summary>
        public bool BreakdownExtrasFromFixedPrice
        {
            get
            {
                // A driver-set fare always breaks out extras. Otherwise this needs a visible fixed
                // price paid through RCCI.
                return (!IsHideSoftmeterFareDisplay && IsFixedPrice && IsRcciPresent) || IsDriverSetFare;
            }
        }

        /// <summary>
        /// Mult hire full trip financial calculations on a single booking.
        /// </summary>
        public bool IsMultiHireEndTripPaidInFull
        {
            get
            {
                // Check pending payment (and recalcs)
                // Check account payment
                // Check credit card payment
                // Check cash payment
                //possible only in intermediate actions
                return !IsMultiHire ||
                       !IsMeterFinished || //can not say yet, not enough info

                       // Has the end of trip been paid in full and accepted
                       IsPaidInFull;
            }
        }

        #region Multi-hire not supported

        /// <summary>
        /// When the driver presses PICKED UP, it should never show navigation view for the next dropoff since the passenger is not there
        /// The next navigation dialog displayed should be to the next stop in the same job.
        /// </summary>
        public bool ShownNavigationToPickup { get; set; }

        /// <summary>
        /// Reset when the driver presses DEPART to navigate to the first dropoff when using Launch navigation for next stop after a pickup
        /// </summary>
        public bool ShownNavigationToRestOfLocations { get; set; }

        #endregion Multi-hire not supported

        #region Displaying pickups and dropoff locations on offer or in action

        /// <summary>
        /// Gets the first pickup location, or creates a false pickup if not present.
        /// </summary>
        /// <value>The first pickup location.</value>
        public JobLocation FirstPickupLocation
        {
            get
            {
                // A placeholder location is created when there is no pickup, so callers never get
                // null here. Its NumberOfPassengers and address values are whatever a fresh
                // JobLocation holds.
                return JobPacket.JobLocations.Where(x => x.IsPickup).FirstOrDefault() ?? new JobLocation(this);
            }
        }

        /// <summary>
        /// Gets the pickup locations.
        /// </summary>
        /// <value>The pickup locations.</value>
        public List<JobLocation> PickupLocations
        {
            get
            {
                return JobPacket.JobLocations.Where(x => x.IsPickup).ToList();
            }
        }

        /// <summary>
        /// Gets the pickup location leg number text.
        /// </summary>
        /// <value>The pickup location leg number text.</value>
        public string PickupLocationLegNumberText
        {
            get
            {
                var jobLegNumber = FirstPickupLocation.JobLegNumber;

                // A null leg number shows as empty text.
                return null == jobLegNumber ? "" : jobLegNumber;
            }
        }

        /// <summary>
        /// Gets the pickup location button color.
        /// </summary>
        /// <value>The pickup location button color.</value>
        public System.Drawing.Color PickupLocationButtonColor
        {
            get
            {
                return FirstPickupLocation.ButtonColor;
            }
        }

        /// <summary>
        /// Gets the pickup location drop off type text.
        /// </summary>
        /// <value>The pickup location drop off type text.</value>
        public string PickupLocationDropoffTypeText
        {
            get
            {
                // A null type shows as empty text.
                return FirstPickupLocation.PickupDropoffType == null ? "" : FirstPickupLocation.PickupDropoffType;
            }
        }

        /// <summary>
        /// Full un-abbreviated address array.
        /// </summary>
        /// <value>The full address.</value>
        public string PickupLocationFullAddress
        {
            get
            {
                // A null address shows as empty text.
                return FirstPickupLocation.FullAddress == null ? "" : FirstPickupLocation.FullAddress;
            }
        }

        /// <summary>
        /// Determines whether the pickup location address should be displayed on the job offer. Handles abbreviated messages.
        /// </summary>
        /// <returns><c>true</c> if this instance is pickup location show address; otherwise, <c>false</c>.</returns>
        public bool PickupLocationShowAddress
        {
            // Out odf these 3 items has been set to true when a job has been abbreviated
            get
            {
                return JobPacket.IsJobOfferShowFullPickupAddress ||
                       JobPacket.IsJobOfferShowSuburb ||
                       JobPacket.IsJobOfferShowStreetSuburb;
            }
        }

        /// <summary>
        /// Gets the pickup location address.
        /// </summary>
        /// <value>The pickup location address.</value>
        public string PickupLocationAddress
        {
            get
            {
                // The null check never fails because FirstPickupLocation is never null. Full
                // address wins over street/suburb, which wins over suburb, when more than one flag
                // is set.
                if (PickupLocationShowAddress && FirstPickupLocation is not null)
                {
                    if (JobPacket.IsJobOfferShowFullPickupAddress)
                    {
                        return FirstPickupLocation.FullAddress;
                    }

                    if (JobPacket.IsJobOfferShowStreetSuburb)
                    {
                        return FirstPickupLocation.StreetSuburb;
                    }

                    if (JobPacket.IsJobOfferShowSuburb)
                    {
                        // Some fleets include the full address as well every time to accommodate address specific plotting
                        return FirstPickupLocation.Suburb;
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// Pickup area number and name or null if no pickup area is configured.
        /// Used to display plot on job offer when the area is displayed,
        /// JobPacket.IsAreaNumberShownAsTwoDigits and the number is adjusted if Adjust PLot number with 1.is 2 digit numbers.
        /// Either the pickup area can be plotted by the dispatcher to this taxi,
        /// or the fixed point can be changed to this point.
        /// </summary>
        public string PickupAreaNumberAndName
        {
            // First check in configuration for the area number sent with the pickup
            // second, if the dispatcher changes/fixes the location
            get
            {
                // The dispatched area number is tried first. If it is unknown, the area is
                // recalculated from the first pickup's coordinates.
                if (!AppState.ConfigModules.TryGetAreaVector(JobPacket.PickupAreaNumber, out AreaVector areaVector))
                {
                    // TT-7229 When auto accepting new booking and pickup location has been changed, offer area vector is incorrect. Need to recalc area info.
                    if (FirstPickupLocation is not null && 
                        AppState.ConfigModules.TryGetAreaVector(FirstPickupLocation.GetLatLon(), out areaVector, excludeAreaOnlyVectors: true)) 
                    {
                        return areaVector!.NumberAndName;
                    }

                    return "";
                }

                return areaVector.NumberAndName;
            }
        }

        /// <summary>
        /// Last drop off area number and name or null if no drop off area is configured.
        /// Used to display plot on job offer when the area is displayed,
        /// JobPacket.IsAreaNumberShownAsTwoDigits and the number is adjusted if Adjust PLot number with 1.is 2 digit numbers.
        /// Either the drop off area can be plotted by the dispatcher to this taxi,
        /// or the fixed point can be changed to this point.
        /// </summary>
        public string LastDropoffAreaNumberAndName
        {
            // First check in configuration for the area number sent with the pickup
            // second, if the dispatcher changes/fixes the location
            get
            {
                {
                    // Same order as the pickup area: the last destination area number first, then
                    // a lookup from the last dropoff's coordinates.
                    if (!AppState.ConfigModules.TryGetAreaVector(JobPacket.LastDestinationAreaNumber, out AreaVector areaVector))
                    {
                        if (LastDropoffLocation != null &&
                            AppState.ConfigModules.TryGetAreaVector(LastDropoffLocation.GetLatLon(), out areaVector, excludeAreaOnlyVectors: true))
                        {
                            return areaVector!.NumberAndName;
                        }

                        return "";
                    }

                    return areaVector.NumberAndName;
                }
            }
        }

        /// <summary>
        /// Gets or sets pickup area when starting the meter. 
        /// Capture this number whilst the taxi drives to area to check if the taxi was plotted in the correct area (and in what order). If the user was plotted, but did not actually stand in the plot, the area number here would not equal BookingPacket.PickupAreaNumber. 
        /// Alternatively, if an operator moved the pickup because they could not locate the passenger, the area number here would not agree with the area number in the plot dialog/message.
        /// </summary>
        /// <value>The area number of the pickup location from same source as Meter off area.</value>
        public AreaVector? MeterOnArea
        {
            // Could use PickupAreaNumber but not so accurate as actual pickup point
            // Same source as Meter off location, areas are not core data in the job packet

            get
            {
                // This always recalculates from the meter-on position rather than trusting the
                // packet's area number.
                var found = AppState.ConfigModules.TryGetAreaVector(MeterOnLocation.LatLong, out AreaVector areaVector, excludeAreaOnlyVectors: true);

                return found ? areaVector : null;
            }
        }

        /// <summary>
        /// Gets the area of the last location when the meter is finished.
        /// </summary>
        /// <value>The area of the last location from same source as Meter on area.</value>
        public AreaVector? MeterOffArea
        {
            // Could use last destination area number but not so accurate as actual pickup point
            // Same source as Meter on area, areas are not core data in the job packet

            get
            {
                var found = AppState.ConfigModules.TryGetAreaVector(MeterOffLocation.LatLong, out AreaVector areaVector, excludeAreaOnlyVectors: true);

                return found ? areaVector : null;
            }
        }

        /// <summary>
        /// Gets or sets pickup area when starting the meter. 
        /// Capture this number whilst the taxi drives to area to check if the taxi was plotted in the correct area (and in what order). If the user was plotted, but did not actually stand in the plot, the area number here would not equal BookingPacket.PickupAreaNumber. 
        /// Alternatively, if an operator moved the pickup because they could not locate the passenger, the area number here would not agree with the area number in the plot dialog/message.
        /// </summary>
        /// <value>The area number of the pickup location from same source as Meter off area.</value>
        public short MeterOnAreaNumber => MeterOnArea?.Number ?? 0;

        /// <summary>
        /// Gets or sets the area number of the last location when the meter is finished.
        /// </summary>
        /// <value>The area number of the  last location from same source as Meter on area.</value>
        public short MeterOffAreaNumber => MeterOffArea?.Number ?? 0;

        /// <summary>
        /// Gets the area name of the pickup location when starting the meter.
        /// </summary>
        /// <value>The area name of the pickup location from same source as Meter off area.</value>
        public string MeterOnAreaName => MeterOnArea?.Name ?? "";

        /// <summary>
        /// Gets the area name of the last location when the meter is finished.
        /// </summary>
        /// <value>The area name of the last location from same source as Meter on area.</value>
        public string MeterOffAreaName => MeterOffArea?.Name ?? "";





        /// <summary>
        /// Determines whether this instance is pickup area visible on offer.
        /// </summary>
        /// <returns><c>true</c> if this instance is pickup area visible on offer; otherwise, <c>false</c>.</returns>
        public bool IsPickupAreaVisibleOnOffer
        {
            get
            {
                return JobPacket.IsJobOfferShowAreaNumberAndName;
            }
        }

        /// <summary>
        /// Determines whether this instance is pickup navigation unavailable.
        /// </summary>
        /// <returns><c>true</c> if this instance is pickup navigation unavailable; otherwise, <c>false</c>.</returns>
        public bool PickupLocationIsNavigationUnavailable
        {
            get
            {
                return FirstPickupLocation.IsNavigationUnavailable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has current distance to pickup.
        /// </summary>
        /// <value><c>true</c> if this instance has current distance to pickup; otherwise, <c>false</c>.</value>
        public bool HasCurrentDistanceToPickup
        {
            get
            {
                // This uses the same distance-to-pickup flag as the pickup to destination
                // distance.
                return JobPacket.IsJobOfferShowDistanceToPickup &&
                       (TurnByTurnDistanceToFirstPickup_m > 0 || FirstPickupLocation.IsNavigationAvailable);
            }
        }

        /// <summary>
        /// Gets the picked up text.
        /// </summary>
        /// <value>The picked up text.</value>
        public string PickedUpText
        {
            get
            {
                return AppState.Language.Picked_Up;
            }
        }

        /// <summary>
        /// Gets the current distance to pickup text.
        /// </summary>
        /// <value>The current distance to pickup text.</value>
        public string CurrentDistanceToPickupText
        {
            get
            {
                // A turn-by-turn distance above zero is preferred. Otherwise this falls back to
                // the straight-line distance from the current GPS fix to the pickup, which is
                // shorter than the road distance.
                if (TurnByTurnDistanceToFirstPickup_m > 0)
                {
                    return FriendlyFormatter.SharedInstance.Format("distance", TurnByTurnDistanceToFirstPickup_m);
                }

                if (HasCurrentDistanceToPickup)
                {
                    var curPos = AppState.Location.Current.GpsLocation;
                    var pickupPos = FirstPickupLocation.LocationMIF.ToLatLon();
                    double metersBetween = LatLon.GetDistanceMeters(curPos.Latitude, curPos.Longitude, pickupPos.Lat, pickupPos.Lon);

                    return FriendlyFormatter.SharedInstance.Format("distance", metersBetween);
                }

                return "";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has account name.
        /// </summary>
        /// <value><c>true</c> if this instance has account name; otherwise, <c>false</c>.</value>
        public bool HasAccountName
        {
            get
            {
                // When the fleet service does the payment authorisation
                return !string.IsNullOrEmpty(AccountName);
            }
        }

        #endregion Displaying pickups and dropoff locations

        #region Dropoff locations

        /// <summary>
        /// Gets the last dropoff location.
        /// </summary>
        /// <value>The last dropoff location.</value>
        public JobLocation LastDropoffLocation
        {
            get
            {
                // The last destination in list order, or null when there is none.
                return JobPacket.JobLocations.
                       Where(x => x.IsDestination).
                       LastOrDefault();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is show destination.
        /// </summary>
        /// <value><c>true</c> if this instance is show destination; otherwise, <c>false</c>.</value>
        public bool ShowDestinationImmediately
        {
            get
            {
                return JobPacket.IsShowDestinationImmediately;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is show destination.
        /// </summary>
        /// <value><c>true</c> if this instance is show destination; otherwise, <c>false</c>.</value>
        public bool ShowDestination
        {
            // When destination has been forced displayed with dispatch protocol override
            get
            {
                // Destination display needs both the flag and at least one destination location.
                return ShowDestinationImmediately && LastDropoffLocation is not null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show dest suburb.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show dest suburb; otherwise, <c>false</c>.</value>
        public bool JobOfferShowDestSuburb
        {
            get
            {
                return JobPacket.IsJobOfferShowDestinationSuburb && LastDropoffLocation != null;
            }
        }

        /// <summary>
        /// Determines whether this instance is dropoff area visible on offer.
        /// </summary>
        /// <returns><c>true</c> if this instance is dropoff area visible on offer; otherwise, <c>false</c>.</returns>
        public bool IsDropoffAreaVisibleOnOffer
        {
            get
            {
                // The dropoff area is shown only when the destination suburb is also shown.
                return JobPacket.IsJobOfferShowAreaNumberAndName && JobOfferShowDestSuburb;
            }
        }

        /// <summary>
        /// Gets the job offer last dropoff location suburb.
        /// </summary>
        /// <value>The job offer last dropoff location suburb.</value>
        public string JobOfferLastDropoffLocationSuburb
        {
            get
            {
                if (!JobOfferShowDestSuburb)
                {
                    // Return empty string to avoid layout expanding job offer
                    return "";
                }

                // When suburb display is off, this returns an empty string instead of a null.
                return LastDropoffLocation?.Suburb ?? "";
            }
        }

        /// <summary>
        /// Gets the last dropoff location leg number text.
        /// </summary>
        /// <value>The last dropoff location leg number text.</value>
        public string LastDropoffLocationLegNumberText
        {
            get
            {
                return LastDropoffLocation?.JobLegNumber ?? "";

            }
        }

        /// <summary>
        /// Gets the last dropoff location button color.
        /// </summary>
        /// <value>The last dropoff location button color.</value>
        public System.Drawing.Color LastDropoffLocationButtonColor
        {
            get
            {
                // With no dropoff, a brand colour and the literal "Dropoff" fill the offer so the
                // layout stays stable.
                return LastDropoffLocation == null ? ViewModels.BaseViewModel.Color_BrandBlue : LastDropoffLocation.ButtonColor;
            }
        }

        /// <summary>
        /// Gets the last dropoff location drop off type text.
        /// </summary>
        /// <value>The last dropoff location drop off type text.</value>
        public string LastDropoffLocationDropoffTypeText
        {
            get
            {
                return LastDropoffLocation == null ? "Dropoff" : LastDropoffLocation.PickupDropoffType;
            }
        }

        #endregion Dropoff locations

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show distance between pickup and final destination.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show distance between pickup and final destination; otherwise, <c>false</c>.</value>
        public bool ShowDistanceBetweenPickupAndFinalDestination
        {
            get
            {
                // Gated by the distance-to-pickup flag as well. Both ends must allow a rough
                // straight-line distance.
                return JobPacket.IsJobOfferShowDistanceToPickup &&
                       FirstPickupLocation.CanUseForRoughDistanceCalculation &&
                       LastDropoffLocation != null &&
                       LastDropoffLocation.CanUseForRoughDistanceCalculation;
            }
        }

        /// <summary>
        /// Gets the distance between pickup and final destination.
        /// </summary>
        /// <value>The distance between pickup and final destination.</value>
        public string DistanceBetweenPickupAndFinalDestination
        {
            get
            {
                if (ShowDistanceBetweenPickupAndFinalDestination)
                {
                    if (LastDropoffLocation is JobLocation destination)
                    {
                        var pickupPos = FirstPickupLocation.LocationMIF.ToLatLon();
                        var destinationPos = destination.LocationMIF.ToLatLon();
                        // This is a straight-line distance between the two points, not a route
                        // distance.
                        double metersBetween = LatLon.GetDistanceMeters(pickupPos, destinationPos);

                        return FriendlyFormatter.SharedInstance.Format("distance", metersBetween);
                    }
                }

                return "";
            }
        }

        #region Pickup location map image

        /// <summary>
        /// Gets a value indicating whether this instance is show pickup location on map.
        /// </summary>
        /// <value><c>true</c> if this instance is show pickup location on map; otherwise, <c>false</c>.</value>
        public bool ShowPickupLocationOnMap
        {
            get
            {
                return JobPacket.IsJobOfferShowPickupLocationMap;
            }
        }

        #endregion Pickup location map image

        #region Reject penalty

        /// <summary>
        /// Gets the reject penalty seconds using either JobPacket.RejectPenaltySeconds or the configuration values.
        /// </summary>
        /// <value>The reject penalty seconds.</value>
        public int RejectPenaltySeconds
        {
            get
            {
                // A positive packet value overrides the platform settings. Zero or a negative
                // value falls back to the extended or standard penalty.
                if (JobPacket.RejectPenaltySeconds > 0)
                {
                    return JobPacket.RejectPenaltySeconds;
                }

                // JobPacket has no penalty set, so use the platform setting
                if (JobOfferExtended)
                    return AppState.ConfigModules.VehicleSettings.PlotSettings.ExtendedRejectPenalty;
                else
                    return AppState.ConfigModules.VehicleSettings.PlotSettings.StandardRejectPenalty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is job offer show reject penalty.
        /// </summary>
        /// <value><c>true</c> if this instance is job offer show reject penalty; otherwise, <c>false</c>.</value>
        public bool JobOfferShowRejectPenalty
        {
            get
            {
                // Shown when any penalty applies: time, deplot or zero time.
                return JobPacket.IsJobOfferShowRejectPenalty &&
                       (RejectPenaltySeconds > 0 ||
                        JobPacket.IsDeplotOnReject ||
                        JobPacket.IsZeroTimeOnReject);
            }
        }

        /// <summary>
        /// Abbreviated jobs have reject deffered to after a TO or CLEAR command or after the job has been edited in detail 
        /// </summary>
        public bool IsAbbreviatedJob
        {
            get
            {
                return JobPacket.IsAbbreviatedJobPacket;
            }
        }

        /// <summary>
        /// Gets the job offer reject penalty text using either the HH:mm from RejectPenalty, or Deplot, or Zero Time
        /// </summary>
        /// <value>The job offer reject penalty text.</value>
        public string JobOfferRejectPenaltyText
        {
            get
            {
                var rejectPenalty = RejectPenaltySeconds;

                // Time takes priority over deplot, which takes priority over zero time. Only one
                // penalty is shown.
                if (rejectPenalty > 0)
                {
                    // Seconds become a TimeSpan, so 90 shows as about 1:30, with hours added only
                    // when present.
                    return (new TimeSpan(0, 0, rejectPenalty)).ToStringWithHoursIfPresent();
                }

                if (JobPacket.IsDeplotOnReject)
                {
                    return AppState.Language.Deplot;
                }

                if (JobPacket.IsZeroTimeOnReject)
                {
                    return AppState.Language.Zero_Time;
                }

                return string.Empty;
            }
        }

        #endregion Reject penalty

        #region Gold Star Customer

        /// <summary>
        /// Gets a value indicating whether this instance has customer rating.
        /// </summary>
        /// <returns><c>true</c> if this instance has customer rating; otherwise, <c>false</c>.</returns>
        public bool HasCustomerRating
        {
            get
            {
                // A rating of zero counts as no rating, even when the flag is set.
                return JobPacket.HasCustomerRating && JobPacket.CustomerRating > 0;
            }
        }

        /// <summary>
        /// The star for a slot is empty when the rating is at or below startRating, half when it is one
        /// more, and full otherwise. For example, with a rating of 3, star 1 (slot 0) is full and
        /// star 2 (slot 2) is half.
        /// </summary>
        private string GetCustomerRatingImage(int startRating)
        {
            if (JobPacket.HasCustomerRating)
            {
                if (JobPacket.CustomerRating <= startRating)
                {
                    return "res:gold_star_empty";
                }

                if (JobPacket.CustomerRating == startRating + 1)
                {
                    return "res:gold_star_half";
                }
            }

            return "res:gold_star_full";
        }

        public string CustomerRatingImage1
        {
            // The slots step by 2, so each star covers two rating points.
            get { return GetCustomerRatingImage(0); }
        }

        public string CustomerRatingImage2
        {
            get { return GetCustomerRatingImage(2); }
        }

        #endregion Gold Star Customer
    }
}
