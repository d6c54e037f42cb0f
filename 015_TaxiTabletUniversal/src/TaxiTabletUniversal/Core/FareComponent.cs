/*
 * Tracks one tariff segment of a metered fare, keeping distance and time in separate buckets by
 * source: live GPS, estimates for GPS gaps, and estimates for time the app was shut down. Location
 * updates fill the buckets. The derived properties sum and clamp them and subtract the flagfall
 * allowance once CheckFlagFallType has picked one, and ComputeFare prices the result through the
 * tariff. App-shutdown estimates wait in unapplied buckets until ApplyAppShutdownEstimates moves
 * them into billing, while unreconciled lost-GPS time is billed provisionally and settled by
 * UpdateLocation_GpsWasLost. Two diagnostic methods report the same figures as text or as a
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core
{
    public class FareComponent
    {
        /// <summary>
        /// Which allowance the flagfall covers: None until CheckFlagFallType decides, then Distance
        /// or Time, after which the other quantity is billed in full.
        /// </summary>
        public enum FlagFallTypes
        { None, Distance, Time }

        /// <summary>
        /// Set only by the three-argument constructor, so it is false for a component made with the
        /// parameterless one.
        /// </summary>
        public bool WasManuallySelected { get; private set; }
        /// <summary>
        /// Number of extras charged; Extras multiplies it by the tariff's ExtraRate.
        /// </summary>
        public int ExtraCount { get; set; }

        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Billable distance from live GPS and from reconciled GPS gaps; both count toward
        /// BillableDistance.
        /// </summary>
        public decimal BillableDistance_OnGps { get; private set; }
        public decimal BillableDistance_LostGpsReconciled { get; private set; }

        public decimal BillableTime_OnGps { get; private set; }
        /// <summary>
        /// Time gathered during a GPS gap before it is known whether distance or time dominates.
        /// BillableTime already includes it, and UpdateLocation_GpsWasLost either moves it into the
        /// reconciled bucket or drops it.
        /// </summary>
        public decimal BillableTime_LostGps_Unreconciled { get; set; }
        public decimal BillableTime_LostGps_Reconciled { get; private set; }

        /// <summary>
        /// Unapplied shutdown amounts are left out of BillableTime and BillableDistance until
        /// ApplyAppShutdownEstimates moves them into the applied fields.
        /// </summary>
        public decimal BillableTime_AppShutdown_Unapplied { get; private set; }
        public decimal BillableTime_AppShutdown_Applied { get; private set; }
        public decimal BillableDistance_AppShutdown_Unapplied { get; private set; }
        public decimal BillableDistance_AppShutdown_Applied { get; private set; }

        /// <summary>
        /// Priced at WaitingTimeRate and JourneyTimeRate in ComputeFare, independently of the
        /// flagfall and the speed split.
        /// </summary>
        public decimal WaitingTime { get; set; }
        public decimal JourneyTime { get; set; }
        /// <summary>
        /// TotalDistance sums these two, and they grow even when billing is off or waiting time is
        /// on.
        /// </summary>
        public decimal TotalDistance_OnGps { get; private set; }
        public decimal TotalDistance_LostGpsEstimate { get; private set; }

        /// <summary>
        /// Original distance of GPS gaps whose average exceeded the 42 cutoff, kept only for the
        /// diagnostics output.
        /// </summary>
        public decimal _Diagnostics_LostGpsEstimate_OverspeedRejectedDistace { get; private set; }

        public SoftMeterTariff Tariff { get; set; }

        public FlagFallTypes FlagFallType { get; set; }

        /// <summary>
        /// Value FlagFallType had before the latest CheckFlagFallType call.
        /// </summary>
        public FlagFallTypes OldFlagFallType { get; set; }

        public decimal FlagFallDistance_Threshold => Tariff.FlagFallDistance;

        public decimal FlagFallTime_Threshold => Tariff.FlagFallTime;

        /// <summary>
        /// Allowance actually subtracted: the tariff threshold for the chosen type, and zero for
        /// the other. Example: Distance with a 1000 threshold gives 1000 here and 0 for time.
        /// </summary>
        public decimal FlagFallDistance_Applied => FlagFallType == FlagFallTypes.Distance ? Tariff.FlagFallDistance : 0;

        public decimal FlagFallTime_Applied => FlagFallType == FlagFallTypes.Time ? Tariff.FlagFallTime : 0;

        /// <summary>
        /// Sums clamp at zero, so negative compensation can never yield a negative total.
        /// </summary>
        public decimal TotalDistance => Math.Max(0, TotalDistance_OnGps + TotalDistance_LostGpsEstimate);

        public decimal BillableDistance => Math.Max(0,
            BillableDistance_OnGps + BillableDistance_LostGpsReconciled + BillableDistance_AppShutdown_Applied);

        /// <summary>
        /// Unlike distance, time includes the unreconciled lost-GPS bucket, so gap time is billed
        /// provisionally before reconciliation.
        /// </summary>
        public decimal BillableTime => Math.Max(0,
            BillableTime_OnGps + BillableTime_LostGps_Reconciled + BillableTime_LostGps_Unreconciled + 
            BillableTime_AppShutdown_Applied);



        /// <summary>
        /// Zero until a flagfall type exists, so nothing is billed by distance or time before the
        /// allowance is chosen. Example: BillableDistance 1500 with a Distance flagfall of 1000
        /// gives 500, and anything below 1000 clamps to 0.
        /// </summary>
        public decimal FareDistance => //accounting for flagfall
                OldFlagFallType != FlagFallTypes.None || FlagFallType != FlagFallTypes.None
                ? Math.Max(0, BillableDistance - FlagFallDistance_Applied)
                : 0;

        /// <summary>
        /// With a Distance flagfall, FlagFallTime_Applied is zero, so all billable time is charged.
        /// </summary>
        public decimal FareTime => //accounting for flagfall
            OldFlagFallType != FlagFallTypes.None || FlagFallType != FlagFallTypes.None
                ? Math.Max(0, BillableTime - FlagFallTime_Applied)
                : 0; 

        public decimal FlagFall => Tariff.FlagFall;

        public decimal Extras => ExtraCount * Tariff.ExtraRate;

        /// <summary>
        /// True when AddAppShutdownCompensation has stored estimates that ApplyAppShutdownEstimates
        /// has not yet applied.
        /// </summary>
        public bool HasUnappliedAppShutdownTime => BillableDistance_AppShutdown_Unapplied > 0 || BillableTime_AppShutdown_Unapplied > 0;

        /// <summary>
        /// Previews the charge for unapplied shutdown amounts. The difference of two
        /// ComputeDistanceFare calls prices only the extra distance on top of the current
        /// FareDistance, whatever shape the tariff's distance pricing has, and unapplied time is
        /// added at TimeRate.
        /// </summary>
        public decimal UnappliedAppShutdownFare => Tariff.ComputeDistanceFare(FareDistance + BillableDistance_AppShutdown_Unapplied) - Tariff.ComputeDistanceFare(FareDistance)
            + BillableTime_AppShutdown_Unapplied * Tariff.TimeRate;

        public byte TariffNumber { get; private set; }

        /// <summary>
        /// Uses a default tariff; StartTime and TariffNumber keep their default values.
        /// </summary>
        public FareComponent()
        {
            Tariff = new SoftMeterTariff();
        }

        public FareComponent(SoftMeterTariff tariff, bool wasManuallySelected, int tariffNumber)
        {
            Tariff = tariff;
            WasManuallySelected = wasManuallySelected;
            StartTime = DateTime.UtcNow;

            // Tariff numbers outside 0 to 255 do not fit the byte this cast produces.
            TariffNumber = (byte)tariffNumber;
        }

        /// <summary>
        /// Prices the current state. Flagfall and extras are not added here; they are exposed
        /// separately by FlagFall and Extras.
        /// </summary>
        public decimal ComputeFare()
        {
            return ComputeFare(WaitingTime, JourneyTime, FareTime, FareDistance);
        }

        /// <summary>
        /// Sums waiting, journey and post-flagfall time at their rates, plus the tariff's distance
        /// fare. Callers can pass other amounts to price a what-if state without changing the
        /// component.
        /// </summary>
        public decimal ComputeFare(decimal waitingTime, decimal journeyTime, decimal fareTime, decimal fareDistance)
        {
            return waitingTime * Tariff.WaitingTimeRate +
                journeyTime * Tariff.JourneyTimeRate +
                fareTime * Tariff.TimeRate +
                Tariff.ComputeDistanceFare(fareDistance);
        }

        /// <summary>
        /// Records the previous type, then chooses a flagfall type once; a type other than None is
        /// never changed here. A zero or negative time threshold forces Distance, and then a zero
        /// or negative distance threshold forces Time. Otherwise the first quantity to exceed its
        /// threshold wins, with distance checked first. Example: thresholds 1000 and 60 with
        /// distance 1200 and time 70 give Distance.
        /// </summary>
        public void CheckFlagFallType()
        {
            OldFlagFallType = FlagFallType;

            if (FlagFallType == FlagFallTypes.None)
            {
                if (FlagFallTime_Threshold <= 0)
                {
                    FlagFallType = FlagFallTypes.Distance;
                }
                else if (FlagFallDistance_Threshold <= 0)
                {
                    FlagFallType = FlagFallTypes.Time;
                }
                else if (BillableDistance > FlagFallDistance_Threshold)
                {
                    FlagFallType = FlagFallTypes.Distance;
                }
                else if (BillableTime > FlagFallTime_Threshold)
                {
                    FlagFallType = FlagFallTypes.Time;
                }
            }
        }


        /// <summary>
        /// Splits one GPS interval. Distance is speed times elapsed time (10 × 2 = 20) and always
        /// adds to total distance. When waiting time is off and billing is on, the interval bills
        /// as distance if time billing is off or speed is above the tariff threshold, and otherwise
        /// as its elapsed time. With threshold 5, speed 3 for 2 bills 2 of time and no distance.
        /// </summary>
        public void UpdateLocation_GpsOn(decimal speed_mps, decimal elapsedTime_s, 
            bool isTimeOff, bool isWaitingTimeOn, bool isBillingOff)
        {
            decimal elapsedDistance_m = speed_mps * elapsedTime_s;

            TotalDistance_OnGps += elapsedDistance_m;

            if (!isWaitingTimeOn && !isBillingOff)
            {
                if (isTimeOff || speed_mps > Tariff.SpeedThreshold)
                {
                    BillableDistance_OnGps += elapsedDistance_m;
                }
                else
                {
                    BillableTime_OnGps += elapsedTime_s;
                }
            }
        }

        public void UpdateLocation_GpsWasLost(decimal missingDistance_m, decimal missingTime_s, bool isWaitingTimeOn, 
            bool isBillingOff)
        {
            // A zero or negative gap duration changes nothing, and the unreconciled time stays in
            // place.
            if (missingTime_s > 0)
            {
                // A gap whose average exceeds 42 is replaced by the tariff speed threshold times
                // the gap duration. Example: 1000 over 10 gives 100, so 1000 goes to the
                // diagnostic and threshold × 10 is used instead.
                if ((double)(missingDistance_m / missingTime_s) > 42)
                {
                    _Diagnostics_LostGpsEstimate_OverspeedRejectedDistace += missingDistance_m;
                    missingDistance_m = Tariff.SpeedThreshold * missingTime_s;
                }

                TotalDistance_LostGpsEstimate += missingDistance_m;

                if (!isWaitingTimeOn && !isBillingOff)
                {
                    // The marginal distance fare of the gap, worked out as in
                    // UnappliedAppShutdownFare, is compared with what the gap duration would earn
                    // at TimeRate.
                    decimal distance_fare = Tariff.ComputeDistanceFare(FareDistance + missingDistance_m) - Tariff.ComputeDistanceFare(FareDistance);
                    decimal time_fare = missingTime_s * Tariff.TimeRate;

                    // Only one side is credited: either the gap distance, or the unreconciled time
                    // gathered during the gap rather than missingTime_s itself.
                    if (distance_fare > time_fare) //distance dominant.   This is reasonably conservative
                        BillableDistance_LostGpsReconciled += missingDistance_m;
                    else
                        BillableTime_LostGps_Reconciled += BillableTime_LostGps_Unreconciled;
                }

                // Cleared whether or not it was credited, so gap time is counted at most once.
                BillableTime_LostGps_Unreconciled = 0;
            }
        }




        /// <summary>
        /// Stores an estimate of travel while the app was not running, without billing it yet.
        /// Negative distance or non-positive time is ignored, and over-fast averages are capped as
        /// for GPS gaps. The estimate is stored as distance or as time, whichever prices higher,
        /// with ties going to time.
        /// </summary>
        public void AddAppShutdownCompensation(decimal missingDistance_m, decimal missingTime_s)
        {
            if (missingDistance_m >= 0 && missingTime_s > 0)
            {
                //sanity checks.
                if ((double)(missingDistance_m / missingTime_s) > 42)
                {
                    missingDistance_m = Tariff.SpeedThreshold * missingTime_s;
                }



                //unapplied time can add to billable distance
                //which wouldn't otherwise be billed because app was killed.
                //We take the max of both, since we believe the driver hasn't made the exertion on the journey,
                //and their actual driving would show up in distance once they drive.
                //As a hack to try keep it a little sustainable, we wont apply this logic unless the added distance would be exceed timerate cost.
                decimal distance_fare = Tariff.ComputeDistanceFare(FareDistance + missingDistance_m) - Tariff.ComputeDistanceFare(FareDistance);
                decimal time_fare = missingTime_s * Tariff.TimeRate;

                if (distance_fare > time_fare)
                {
                    BillableDistance_AppShutdown_Unapplied += missingDistance_m;
                    //Don't increment the total distance
                }
                else
                {
                    BillableTime_AppShutdown_Unapplied += missingTime_s;
                }
                
            }
        }



        /// <summary>
        /// Moves unapplied shutdown estimates into the applied buckets and zeroes them, so a second
        /// call adds nothing.
        /// </summary>
        public void ApplyAppShutdownEstimates()
        {
            BillableTime_AppShutdown_Applied += BillableTime_AppShutdown_Unapplied;
            BillableTime_AppShutdown_Unapplied = 0;

            BillableDistance_AppShutdown_Applied += BillableDistance_AppShutdown_Unapplied;
            BillableDistance_AppShutdown_Unapplied = 0;
        }




        /// <summary>
        /// Adds whole-metre compensation straight to the distance buckets. Billable distance takes
        /// it only while billing is on, and no overspeed cap applies here.
        /// </summary>
        public void AddDistanceCompensation(int distanceCompensationMeters, bool isBillingOff)
        {
            TotalDistance_LostGpsEstimate += distanceCompensationMeters; 
            //compensation is always partly distance from soft accel limiting,
            //so increment Total distance even if offline
            if (!isBillingOff)
                BillableDistance_LostGpsReconciled += distanceCompensationMeters;
        }



        /// <summary>
        /// Builds a human-readable report. Waiting and journey lines appear only when their tariff
        /// rates are positive, and every number is shown with two decimals.
        /// </summary>
        public string GetDiagnostics()
        {
            StringBuilder sb = new StringBuilder();

            // The header uses the tariff's own TariffNumber, not this component's TariffNumber
            // property.
            sb.AppendLine("----Fare Started:  " + StartTime.ToString("yyyy-MM-dd  HH:mm:ss")
                + " tariff:" + Tariff.TariffNumber + "-----");
            sb.AppendLine("");

            sb.AppendLine("Total Distance:  " + TotalDistance.ToString("F2") + " m");
            sb.AppendLine("Distance above " + Tariff.SpeedThreshold.ToString("F2") + " m/s:     " + BillableDistance_OnGps.ToString("F2") + " m");

            sb.AppendLine("Flagfall distance:    " + FlagFallDistance_Applied.ToString("F2") + " m");
            sb.AppendLine("Flagfall time:        " + FlagFallTime_Applied.ToString("F2") + " s");
            sb.AppendLine("Billable distance:    " + FareDistance.ToString("F2") + " m");
            sb.AppendLine("Billable time:        " + FareTime.ToString("F2") + " s");

            if (Tariff.WaitingTimeRate > 0)
                sb.AppendLine("Waiting time:         " + WaitingTime.ToString("F2") + " s");
            if (Tariff.JourneyTimeRate > 0)
                sb.AppendLine("Journey time:         " + JourneyTime.ToString("F2") + " s");

            sb.AppendLine("");

            // Contributions mirror the terms of ComputeFare and are labelled in cents.
            sb.AppendLine("Distance Contribution:        " + Tariff.ComputeDistanceFare(FareDistance).ToString("F2") + " cents");
            sb.AppendLine("Time Contribution:            " + (FareTime * Tariff.TimeRate).ToString("F2") + " cents");

            if (Tariff.WaitingTimeRate > 0)
                sb.AppendLine("Waiting Time Contribution:    " + (WaitingTime * Tariff.WaitingTimeRate).ToString("F2") + " cents");
            if (Tariff.JourneyTimeRate > 0)
                sb.AppendLine("Journey Time Contribution:    " + (JourneyTime * Tariff.JourneyTimeRate).ToString("F2") + " cents");
            sb.AppendLine("");

            sb.AppendLine("Lost GPS distance (estimated): " + TotalDistance_LostGpsEstimate.ToString("F2") + " m");
            sb.AppendLine("Rejected lost GPS dist (overspeed): " + _Diagnostics_LostGpsEstimate_OverspeedRejectedDistace.ToString("F2") + " m");

            sb.AppendLine("----------------------------");

            return sb.ToString();
        }
        


        /// <summary>
        /// Holds the same figures as GetDiagnostics, keyed by label. Unlike the text report, it
        /// includes the waiting and journey entries regardless of rate, and the start time becomes
        /// Unix epoch time.
        /// </summary>
        public Dictionary<string, object> GetDiagnosticsAsDictionary()
        {
            return new Dictionary<string, object>
            {
                { "Fare Started", StartTime.ToUnixEpochTime() },
                { "Tariff ID", Tariff.TariffId },
                { "Tariff Number", TariffNumber },

                { "Total Distance", TotalDistance },
                { "Distance above", Tariff.SpeedThreshold + BillableDistance_OnGps },

                { "Flagfall distance", FlagFallDistance_Applied },
                { "Flagfall time", FlagFallTime_Applied },
                { "Billable distance", FareDistance },
                { "Billable time", FareTime },
                { "Waiting time", WaitingTime },
                { "Journey time", JourneyTime },
                { "Distance Contribution", Tariff.ComputeDistanceFare(FareDistance) },
                { "Time Contribution", FareTime * Tariff.TimeRate },
                { "Waiting Time Contribution", WaitingTime * Tariff.WaitingTimeRate },
                { "Journey Time Contribution", JourneyTime * Tariff.JourneyTimeRate },

                { "Lost GPS distance (estimated)", TotalDistance_LostGpsEstimate },
                { "Rejected lost GPS dist (overspeed)", _Diagnostics_LostGpsEstimate_OverspeedRejectedDistace },
            };
        }
    }
}
