/*
 * Keeps a job's billing extras and location bookkeeping in step with the job packet and the
 * price-on-completion (POC) template. Promotions are checked with the web service and then stored
 * on the JobPacket, and the same call refreshes the POC fields and payment splits. Removing an
 * account can also remove its promotion. Tolls and levies add up into automated amounts, callouts
 * and dropoff matching work over JobPacket.JobLocations, and meter trip details are retried in the
 * background until upload succeeds. RefreshCurrentState sets up per-leg JobLocationState objects
 * and the POC template before it applies defaults, discounts and fixed price, so it must run
 * before the POC update methods can take effect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.State;
using static TaxiTabletUniversal.Core.State.JobState;

namespace TaxiTabletUniversal.Core
{
    public partial class JobData
    {
        /// <summary>
        /// Undoes an account attached to the job. It clears the driver-added number and the pending
        /// account, strips that account's pickup text from the remarks, drops its promotion, resets
        /// payment splits, raises a card-swipe update with null and persists the onboard jobs.
        /// </summary>
        public void RemovePendingAccount()
        {
            // The base-assigned account is cleared only when fleet settings allow it; otherwise it
            // stays, while the driver-added account below is still cleared.
            if (IsBaseAssignedAccountNumberPresent && AppState.CityFleetSettings.AllowDriverRemoveBaseAssignedAccount)
            {
                BaseAssignedAccountHasBeenRemoved = true;
                JobPacket.ClearBaseAssignedAccountInformation();
            }
            // Reported before the number is nulled so the event carries the number being removed,
            // or an empty string when there was none.
            AppState.AppAnalytics.Report(AppAnalyticsEvent.RemoveAccount, DriverAddedAccountNumber ?? string.Empty);
            DriverAddedAccountNumber = null;
            // Both strings must be non-empty because string.Replace throws on an empty search
            // value. Replace removes every occurrence, so remarks "Gate 4 ACME pickup" with pickup
            // info "ACME pickup" become "Gate 4 ".
            string str = FirstPickupLocation.Remarks;
            string str1 = PendingAccount?.DriverPickupInfo;
            if (!string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(str1))
                FirstPickupLocation.Remarks = str.Replace(str1, "");
            // The promotion is removed only when the account brought discount information and the
            // packet still has a discount or promotion. RemovePromotion raises its change event
            // here.
            if (PendingAccount != null && PendingAccount.IsDiscountInformationPresent && JobPacket.IsDiscountOrPromotionPresent)
                RemovePromotion();
            // Cleared after the check above, because that check reads PendingAccount.
            PendingAccount = null;
            ResetPaymentSplits();
            AppState.Jobs.RaiseAccountCardSwipesUpdated(null);
            AppState.Jobs.PersistOnboardJobs();
        }

        /// <summary>
        /// Sends the code, user email, job number and job index (as strings) for validation. On
        /// NoError it applies the result through AddPromotion. The error code is returned either
        /// way, and on any other code the job is left unchanged.
        /// </summary>
        public async Task<ErrorCode> TryAddPromotionAsync(string promotionCode, string promotionCodeUserEmail)
        {
            BookingPromotionCodeRequest promotionCodeRequest = new BookingPromotionCodeRequest
            {
                BookingID = JobNumber.ToString(),
                RequestContext = JobIndex.ToString(),
                PromotionCode = promotionCode,
                PromotionCodeUserEmail = promotionCodeUserEmail
            };

            (ErrorCode error, BookingPromotionCodeResult promotion) = await AppState.CommsWeb
                .ValidatePromotionCodeAsync(promotionCodeRequest, JobNumber);

            if (error == ErrorCode.NoError)
            {
                // The job gets its own result object and new DiscountSettings holding only the
                // listed fields; any other members of the service result are not carried over.
                BookingPromotionCodeResult result = new BookingPromotionCodeResult
                {
                    DiscountDescription = promotion.DiscountDescription,
                    PromotionName = promotion.PromotionName,
                    PromotionCode = promotion.PromotionCode,
                    Discount = new DiscountSettings
                    {
                        Percentage = promotion.Discount.Percentage,
                        Value_cents = promotion.Discount.Value_cents,
                        Maximum_cents = promotion.Discount.Maximum_cents
                    },
                    Promotion = new DiscountSettings
                    {
                        Percentage = promotion.Promotion.Percentage,
                        Value_cents = promotion.Promotion.Value_cents,
                        Maximum_cents = promotion.Promotion.Maximum_cents
                    },
                };

                AddPromotion(result, promotionCode, promotionCodeUserEmail);
            }

            return error;
        }

        /// <summary>
        /// Stores the code, email and promotion on the job and packet, then recomputes the POC
        /// discount and promotion fields. When no code or email is passed, both are stored as empty
        /// strings.
        /// </summary>
        public void AddPromotion(BookingPromotionCodeResult promotion,
                   string promotionCode = "",
                   string promotionCodeUserEmail="")
        {
            DriverAddedPromotionCode = promotionCode;
            PromotionCodeUserEmail = promotionCodeUserEmail;

            JobPacket.IsDiscountOrPromotionPresent = true;
            JobPacket.BookingPromotion = promotion;

            SetDiscountOnPOC();
            SetPromotionOnPOC();
            // Splits are reset because the discount or promotion can change the total being split.
            ResetPaymentSplits();
            AppState.Jobs.RaiseCurrentJobChanged(JobChangeReason.PromotionAdded);
            AppState.AppAnalytics.Report(AppAnalyticsEvent.AddPromotion, DriverAddedPromotionCode);
        }

        /// <summary>
        /// Reports the current code before blanking it, clears the packet promotion and recomputes
        /// the POC fields. Passing false suppresses the PromotionRemoved event for callers that
        /// raise their own.
        /// </summary>
        public void RemovePromotion(bool raiseChangeEvent = true)
        {
            AppState.AppAnalytics.Report(AppAnalyticsEvent.RemovePromotion, DriverAddedPromotionCode);
            DriverAddedPromotionCode = "";
            JobPacket.ClearBookingPromotion();
            SetDiscountOnPOC();
            SetPromotionOnPOC();
            if (raiseChangeEvent)
            {
                AppState.Jobs.RaiseCurrentJobChanged(JobChangeReason.PromotionRemoved);
            }
        }

        /// <summary>
        /// Add toll event
        /// </summary>
        /// <param name="tollEvent">The toll event</param>
        /// <param name="manual">True means the toll has been added manually by driver from the perform job screen</param>
        public void AddTollEvent(TollEvent tollEvent, bool manual=false)
        {
            // AutomatedToll is set from this event's TotalPriceCents alone rather than summed over
            // TollEvents, so the most recent event's total replaces the previous value.
            TollEvents.Add(tollEvent);
            AutomatedToll = Money.DecimalFromCents((decimal)tollEvent.TotalPriceCents, AppState.CurrentCulture);

            // The announcement is made only when passenger announcements are enabled and this
            // gantry added a positive extra price. The {GantryName} and {Price} placeholders are
            // filled in, and manual tolls are prefixed with the Manual text.
            if (AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled
                && tollEvent.ExtraPriceCents > 0)
            {
                string text = AppState.Language.Toll_charge_of_x_added_for_gantry;
                text = text.Replace("{GantryName}", tollEvent.TollGantry.TextToSpeech);
                text = text.Replace("{Price}", Money.CentsToCurrencyString((decimal)tollEvent.ExtraPriceCents, AppState.CurrentCulture, false));

                string messageToSpeak = manual ? AppState.Language.Manual + " " + text : text;
                AppState.Devices.SpeakText(messageToSpeak);
            }
        }

        public void AddAutomatedLevy(LevyInfo levy)
        {
            AutomatedLeviesList.Add(levy);
            // Unlike tolls, levies are re-summed over the whole list on each add. For example,
            // levies of 150 and 200 cents give a sum of 350 cents, cast to int before conversion.
            AutomatedLevies = Money.DecimalFromCents((decimal)(int)AutomatedLeviesList.Sum(l => l.PriceCents), AppState.CurrentCulture);
        }

        /// <summary>
        /// Attempts to find a matching dropoff location based on the pick up KELA trip Id found.
        /// </summary>
        /// <param name="dropoffGroupingId"></param>
        /// <param name="jobLocation"></param>
        /// <returns></returns>
        public bool TryFindMatchingDropoffLocation(string dropoffGroupingId, [NotNullWhen(true)] out JobLocation? jobLocation)
        {
            // Matches only final destinations (not intermediate stops) whose non-empty KELATripId
            // equals the grouping id, ignoring case, so "ab12" matches "AB12". A null or empty
            // grouping id never matches. The first match in queue order wins.
            jobLocation = JobPacket.JobLocations
                .FirstOrDefault(jl => jl.IsDestination &&
                                      !jl.IsIntermediateStop &&
                                      !string.IsNullOrEmpty(jl.KELATripId) &&
                                      string.Equals(dropoffGroupingId, jl.KELATripId, StringComparison.OrdinalIgnoreCase));

            return jobLocation != null;
        }

        /// <summary>
        /// Marks every location sharing the pickup's KELATripId, ignoring case, as a no-job; this
        /// includes the pickup itself when it is in the list. It returns true if at least one was
        /// marked, and false at once when the pickup has no trip id.
        /// </summary>
        public bool MarkDropoffLocationsAsNoJobs(JobLocation pickupLocation)
        {
            bool found = false;
            if (!string.IsNullOrEmpty(pickupLocation.KELATripId))
            {
                foreach (JobLocation jobLocation in JobPacket.JobLocations
                    .Where(jl => string.Equals(pickupLocation.KELATripId, jl.KELATripId,
                                                    StringComparison.OrdinalIgnoreCase)))
                {
                    jobLocation.IsNoJob = true;
                    found = true;
                }
            }

            return found;
        }

        public (int attempts, int maxAttempts) CallOutsRemaining()
        {
            // Stays 0 when the packet uses location event messages or when no location allows a
            // callout.
            int attempt = 0;
            if(!JobPacket.HasLocationEventMessages)
            {
                // IsCallOutAllowed yields a tuple. Item1 filters, and the smallest Item2 picks the
                // location, which is the same location CallOut would target. That location's
                // CallOutAttempts is returned next to the configured per-leg maximum.
                attempt = JobPacket.JobLocations
                    .Select(x => new { calloutAllowed = x.IsCallOutAllowed(), x.CallOutAttempts })
                    .Where(x => x.calloutAllowed.Item1)
                    .OrderBy(x => x.calloutAllowed.Item2)
                    .Select(x => x.CallOutAttempts)
                    .FirstOrDefault();
            }

            return (attempt, AppState.ConfigModules.VehicleSettings.JobSettings.MaximumCustomerCalloutPerJobLeg);
        }

        public void CallOut()
        {
            if (!JobPacket.HasLocationEventMessages)
            {
                // Uses the same filter and ordering as CallOutsRemaining, so the attempt count
                // read there belongs to the location incremented here.
                var location = JobPacket.JobLocations
                    .Select(x => new { calloutAllowed = x.IsCallOutAllowed(), jobLocation = x })
                    .Where(x => x.calloutAllowed.Item1)    
                    .OrderBy(x => x.calloutAllowed.Item2)  
                    .FirstOrDefault();

                // The pattern fails when no location qualified (null). Otherwise it binds Item2 as
                // the minutes value sent with the on-approach request.
                if (location is { calloutAllowed.Item1: true, calloutAllowed.Item2: var minutes} )
                {      
                    AppState.CommsUdp.SendOnApproachRequest(JobIndex, minutes, location.jobLocation, CallOutType.CCO);
                    // Incremented only after the request is handed to the UDP layer; this method
                    // does not persist the count.
                    location.jobLocation.CallOutAttempts++;
                }
            }
        }

        /// <summary>
        /// Set to true when a full job data request starts in CheckAbbreviatedJobDataAsync.
        /// </summary>
        public bool IsRetrievingJobData { get; set; }

        /// <summary>
        /// Checks to see if we should retrieve the full job data. Limit to only check every 30 seconds
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CheckAbbreviatedJobDataAsync ()
        {
            bool retValue;
            // Throttled to one request per 30 seconds. The timestamp is updated before the await,
            // so a second call during the request also skips. For example, with the last request
            // at 10:00:00, a call at 10:00:20 returns false and a call at 10:00:31 sends.
            if (IsAbbreviatedJob && LastFullDetailRequestDateTimeUTC + TimeSpan.FromSeconds(30) < DateTime.UtcNow)
            {
                IsRetrievingJobData = true;
                LastFullDetailRequestDateTimeUTC = DateTime.UtcNow;
                var (success, fullDataJobPacket) = await AppState.CommsWeb
                    .RequestFullJobDataAsync(JobPacket.AbbreviatedJobGUID, JobNumber);
                retValue = success;
                if (success)
                {
                    // The full packet is relabelled as a modify message so that
                    // HandleOutboundPacketAsync treats it as a change to this existing job.
                    fullDataJobPacket.MessageType = MessageType.JOB_PACKET_MODIFY;
                    await AppState.CommsUdp.HandleOutboundPacketAsync(fullDataJobPacket);
                }
                else
                {
                    // On failure listeners are still told the job changed, and the method returns
                    // false.
                    AppState.Jobs.RaiseCurrentJobChanged(JobChangeReason.JobModified);
                }
            }
            else
            {
                retValue = false;
            }
            return retValue;
        }

        public void UpdateCurrentAccessJobLegIndex()
        {
            // Becomes -1 when there is no current access location.
            CurrentAccessJobLegIndex = TryGetCurrentAccessLocation(out JobLocation? currentAccessLoc)
                ? currentAccessLoc.JobLegIndex
                : -1;
        }

        public void AddLocation(JobLocation jobLocation)
        {
            // The prepared packet is queued. The JobLocationState is looked up by JobLegIndex and
            // reused when present, so locations with the same leg index share one state object,
            // the same way RefreshCurrentState attaches state.
            JobPacket.JobLocations.Enqueue(PacketFactory.Instance.PreparePacket(jobLocation));

            if (!JobLocationStates.TryGetValue(jobLocation.JobLegIndex, out JobLocationState? value))
            {
                JobLocationStates[jobLocation.JobLegIndex] = value = new JobLocationState();
            }
            jobLocation.LocationState = value;
        }

        /// <summary>
        /// Reads BookingPromotion directly from the packet.
        /// </summary>
        public string PromotionName => JobPacket.BookingPromotion.PromotionName;

        public string PromotionText(string seperator)
        {
            // Joins whatever ActiveItems yields with the given separator.
            return string.Join(seperator, JobPacket.BookingPromotion.ActiveItems());
        }

        /// <summary>
        /// Sets the <see cref="MeterTripDetails"/> for this job. This will trigger an upload to our servers.
        /// Also this job will be persisted.
        /// </summary>
        /// <param name="meterTripDetails"></param>
        public void SetMeterTripDetails(MeterTripDetails? meterTripDetails)
        {
            // The job is persisted before the upload starts, so the details survive even if the
            // background upload does not finish. The upload task is not awaited.
            MeterTripDetails = meterTripDetails;
            AppState.Jobs.PersistJob(JobNumber);
            CheckMeterTripDetailsUploadAsync().DoNotAwait();
        }

        /// <summary>
        /// This method checks if the meter details have been uploaded, if they haven't been it will attempt to upload them every minute
        /// </summary>
        /// <returns></returns>
        public async Task CheckMeterTripDetailsUploadAsync()
        {
            // Retries while IsAwaitingMeterTripDetailsAck is true, waiting 60000 ms (one minute)
            // after each failed attempt. MeterTripDetails is read into a local on each pass, so
            // setting it to null stops the loop at the next check.
            while (IsAwaitingMeterTripDetailsAck)
            {
                MeterTripDetails meterTripDetails = MeterTripDetails;

                if (meterTripDetails == null) 
                    break;

                var success = await AppState.CommsWeb.UploadMeterTripDataAsync(meterTripDetails, JobNumber);

                if (success)
                {
                    // Persisted right after success so the uploaded flag is saved with the job.
                    IsMeterTripDetailsUploaded = true;
                    AppState.Jobs.PersistJob(JobNumber);
                }
                else
                    await Task.Delay(60000);
            }
        }

        public void PopulateForeignCurrencyTotals()
        {
            // A new dictionary on each call, so currencies no longer in the vehicle rates
            // disappear. Rates that share a currency code overwrite each other, and the last one
            // wins.
            ForeignCurrencyTotals = new Dictionary<string, decimal>();
            foreach (CurrencyRate currency in AppState.Vehicle.CurrencyRates.Rates)
            {
                ForeignCurrencyTotals[currency.Currency.CurrencyCode] =
                    currency.ToForeignCurrency(TotalExTipExCardFee);
            }
        }

        /// <summary>
        /// Copies meter fare values into POC currency fields found by special id, skipping any that
        /// are missing or not CurrencyFields. On fixed-price jobs values are left alone unless
        /// overrideFixedPrice is true, but flagfall and fare still get their enabled state
        /// refreshed.
        /// </summary>
        public void SetMeterValuesOnPOC( bool overrideFixedPrice = false )
        {
            var mFare = MeterFareData;

            if ( !POCTemplate.IsEmpty && mFare != null )
            {
                if ( POCTemplate.GetFieldBySpecialID( "flagfall" ) is CurrencyField flag )
                {
                    if ( !IsFixedPrice || overrideFixedPrice )
                        flag.Value = mFare.FlagFall;
                    flag.IsRuntimeDisabled = !IsFixedPriceEditable;
                    // Tested after the optional assignment, so on a fixed-price job without
                    // override the existing flagfall value decides whether it is hidden.
                    flag.IsHidden = flag.Value == 0;
                }

                if (POCTemplate.GetFieldBySpecialID("fare") is CurrencyField fare)
                {
                    if (!IsFixedPrice || overrideFixedPrice)
                        fare.Value = mFare.Fare;
                    fare.IsRuntimeDisabled = !IsFixedPriceEditable;
                }

                if (POCTemplate.GetFieldBySpecialID("extras") is CurrencyField extras && (!IsFixedPrice || overrideFixedPrice))
                    extras.Value = mFare.Extras;

                if (POCTemplate.GetFieldBySpecialID("toll") is CurrencyField toll && (!IsFixedPrice || overrideFixedPrice))
                {
                    // A non-zero toll already in the field is kept until the meter toll has been
                    // taken once. After that the _UseMeterToll latch makes the meter value
                    // overwrite it on every call, even if it becomes non-zero.
                    if (toll.Value == 0 || _UseMeterToll)
                    {
                        toll.Value = mFare.Tolls;
                        _UseMeterToll = true;
                    }
                }

                if (POCTemplate.GetFieldBySpecialID("levy") is CurrencyField levy && (!IsFixedPrice || overrideFixedPrice))
                    levy.Value = mFare.Levies;

                if (POCTemplate.GetFieldBySpecialID("taxes") is CurrencyField taxes && (!IsFixedPrice || overrideFixedPrice))
                    taxes.Value = mFare.Tax;

                if (POCTemplate.GetFieldBySpecialID("waitingtimecharge") is CurrencyField waitingtime && (!IsFixedPrice || overrideFixedPrice))
                    waitingtime.Value = mFare.WaitingTimeContribution;

            }

            // Outside the meter block, so the tip is written even when MeterFareData is null.
            if(!POCTemplate.IsEmpty && (POCTemplate.GetFieldBySpecialID( "tip" ) is CurrencyField tipField) && (!IsFixedPrice || overrideFixedPrice))
                tipField.Value = this.TipTotal;
        }

        /// <summary>
        /// This is called from the Job State when the Job is Setup
        /// </summary>
        private void RefreshCurrentState()
        {
            //remove the location if its one less than job count, need to remove so fixed price price on completion can be updated
            foreach (int key in JobLocationStates.Keys.Where(x => x >= JobPacket.JobLocations.Count))
            {
                // For example, with 3 locations, states keyed 3 and 4 are removed while 0 to 2 are
                // kept.
                JobLocationStates.TryRemove(key);
            }

            //Call customer is always enabled if not a TAXA435 booking or if the meter has been started
            bool canCallCustomer = IsMeterStarted || AppState.ConfigModules.VehicleSettings.
                JobSettings.CanPhoneNumberBeShown(FirstPickupLocation.LocationMIF);

            //If a job has just come on we need to add JobLocationState object to all the job locations
            foreach (var jobLocation in JobPacket.JobLocations)
            {
                //Set phonebook to enabled
                jobLocation.IsCustomerPhoneNumberEnabled = canCallCustomer;
                // States that already exist are reused, so per-leg progress survives repeated
                // refreshes.
                if (!JobLocationStates.TryGetValue(jobLocation.JobLegIndex, out JobLocationState? value))
                {
                    JobLocationStates[jobLocation.JobLegIndex] = value = new JobLocationState();
                }
                jobLocation.LocationState = value;
            }

            // Only for non-TAXA435 bookings with a current access location not yet arrived;
            // IsAboutToArrive follows the distance tolerance check.
            if (!JobPacket.IsTAXA435Booking && TryGetCurrentAccessLocation(out JobLocation? currentLocation) && !currentLocation.IsArrived)
            {
                currentLocation.IsAboutToArrive = currentLocation.SatisfiesLocationEventDistanceToleranceCheck;
            }
            
            if (JobPacket.HasLocationEventMessages)
            {
                PopulateLocationEventMessages(JobPacket.LocationEventsMessageListID);
            }

            // A template is loaded only when none is set, so values already entered on an existing
            // template are kept.
            if (POCTemplate.IsEmpty)
            {
                SetPOCTemplate(JobPacket.POCTemplateID);
            }

            //Set any defaults for fields that we want on job board
            foreach (var pocDefault in JobPacket.POCTemplateDefaults)
            {
                // Defaults are matched to fields by Id against the default's Name; defaults with
                // no matching field, or matching a field of another type, are ignored.
                var field = POCTemplate.Fields.FirstOrDefault(x => x.Id == pocDefault.Name);

                if (field != null)
                {
                    if (field is OptionField optionField)
                    {
                        try
                        {
                            // Convert.ToUInt16 throws on values that are not numeric or fall
                            // outside 0 to 65535; that exception is caught and logged instead of
                            // stopping the refresh.
                            optionField.TrySelectIndex(Convert.ToUInt16(pocDefault.Value), true);
                        }
                        catch
                        {
                            Logger.LogWarning("POCTemplateDefaults", "Invalid POCTemplatDefault index value: " + pocDefault.ToString());
                        }
                    }
                    else if (field is NumberField numberField)
                    {
                        // Only a value boxed as decimal is accepted; an int or a numeric string
                        // takes the warning branch.
                        if (pocDefault.Value is decimal result)
                            numberField.Value = result;
                        else
                            Logger.LogWarning("POCTemplateDefaults", "Invalid POCTemplatDefault decimal value: " + pocDefault.ToString());
                    }
                    else if (field is ExpressionField expressionField)
                    {
                        if (pocDefault.Value is string expressionString)
                            expressionField.ExpressionText = expressionString;
                        else
                            Logger.LogWarning("POCTemplateDefaults", "Invalid POCTemplatDefault expression value: " + pocDefault.ToString());
                    }
                }
            }

            if (IsThisJobOnBoard)
            {
                if (IsPerformingJob && IsMissingAccountDetails)
                    AddAccountSwipeData(AccountNumber, AccountUserId);

                // A driver fixed price that is no longer allowed is reset to 0.
                if (IsDriverFixedPrice && !IsDriverFixedPriceAllowed)
                    DriverFixedPrice = 0;

                // The discount and promotion are reapplied because a newly loaded template starts
                // without them.
                if (JobPacket.IsDiscountOrPromotionPresent)
                {
                    SetDiscountOnPOC();
                    SetPromotionOnPOC();
                }
            }

            // Runs after the template and defaults are set up, so the fixed price overwrites any
            // default placed in the same fields.
            UpdateFixedPriceOnPOC();
            UpdateCurrentAccessJobLegIndex();
        }

        private void SetPOCTemplate(string POCTemplateID)
        {
            // When the lookup returns null, the current template is left in place. Otherwise the
            // job holds the result of CloneTemplate rather than the manager's own instance.
            var newTemplate = AppState.ConfigModules.PriceOnCompletionTemplateManager[POCTemplateID];
            if (newTemplate != null)
            {
                var template = newTemplate.CloneTemplate();
                POCTemplate = template;
            }
        }

        public void UpdateFixedPriceOnPOC()
        {
            // Only for fixed-price jobs that are not configured to use the meter fare, and only
            // once a template exists.
            if (!POCTemplate.IsEmpty && IsFixedPrice && !UseMeterFareForFixedPriceJobs )
            {
                POCTemplate.IsFixedPrice = true;
                // The fixed price goes into the fare field. Extras, levy and fare are locked
                // unless the fixed price is editable, while the toll field's enabled state is left
                // as it was.
                decimal fare = FixedPrice;
                // -we need to update as the fare fields needed to client typing override fixed price
                if (POCTemplate.GetFieldBySpecialID("extras") is CurrencyField extras)
                {
                    extras.IsRuntimeDisabled = !IsFixedPriceEditable;
                    extras.Value = Extras;
                }

                if (POCTemplate.GetFieldBySpecialID("levy") is CurrencyField levy)
                {
                    levy.IsRuntimeDisabled = !IsFixedPriceEditable;
                    levy.Value = Levies;
                }

                if (POCTemplate.GetFieldBySpecialID("fare") is CurrencyField fixedFare)
                {
                    fixedFare.IsRuntimeDisabled = !IsFixedPriceEditable;
                    fixedFare.Value = fare;
                }

                if (POCTemplate.GetFieldBySpecialID("toll") is CurrencyField toll)
                {
                    toll.Value = Toll;
                }
            }
        }

        /// <summary>
        /// Same conditions as the parameterless overload, but the values come from the given meter
        /// fares and flagfall is forced to 0. The fields' enabled state is not changed.
        /// </summary>
        public void UpdateFixedPriceOnPOC( TaxiTabletUniversal.Core.Devices.MeterFares meterfares )
        {
            if ( !POCTemplate.IsEmpty && IsFixedPrice && !UseMeterFareForFixedPriceJobs)
            {
                POCTemplate.IsFixedPrice = true;
                // -we need to update as the fare fields needed to client typing override fixed price
                if ( POCTemplate.GetFieldBySpecialID( "extras" ) is CurrencyField extras )
                {
                    extras.Value = meterfares.Extras;
                }

                if ( POCTemplate.GetFieldBySpecialID( "levy" ) is CurrencyField levy )
                {
                    levy.Value = meterfares.Levies;
                }

                if ( POCTemplate.GetFieldBySpecialID( "flagfall" ) is CurrencyField flagfall )
                {
                    flagfall.Value = 0;
                }

                if ( POCTemplate.GetFieldBySpecialID( "fare" ) is CurrencyField fixedFare )
                {
                    fixedFare.Value = meterfares.Fare;
                }

                if ( POCTemplate.GetFieldBySpecialID( "toll" ) is CurrencyField toll )
                {
                    toll.Value = meterfares.Tolls;
                }
            }
        }
    }
}
