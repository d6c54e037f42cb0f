using System;
using System.Text;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// Fare totals for one tariff segment. Time and distance are kept separately for GPS-on and
    /// GPS-lost periods so estimates can be reconciled.
    /// </summary>
    public class FareComponent
    {
        public bool WasManuallySelected { get; private set; }
        public int ExtraCount { get; set; }

        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Distance billed when GPS was on (meters)
        /// </summary>
        public decimal BillableDistance_OnGps { get; private set; }

        /// <summary>
        /// Distance billed when GPS was lost, but over-speed. Reconciled only. (meters)
        /// </summary>
        public decimal BillableDistance_LostGpsReconciled { get; private set; }

        /// <summary>
        /// Time billed when GPS was on (seconds)
        /// </summary>
        public decimal BillableTime_OnGps { get; private set; }

        /// <summary>
        /// Time billed when GPS was lost, but under-speed, or over-speed and going slower than on-gps rate. Reconciled only. (seconds)
        /// </summary>
        public decimal BillableTime_LostGps_Reconciled { get; private set; }

        /// <summary>
        /// Time billed when GPS was lost and reconciliation has not taken place. This is used to calculate over-speed projection
        /// </summary>
        public decimal BillableTime_LostGps_Unreconciled { get; set; }

        /// <summary>
        /// Time where the taxi is waiting (seconds)
        /// </summary>
        public decimal WaitingTime { get; set; }

        /// <summary>
        /// Time where the taxi is engaged, journeying (seconds)
        /// </summary>
        public decimal JourneyTime { get; set; }

        /// <summary>
        /// All distance travelled when GPS was on (meters)
        /// </summary>
        public decimal TotalDistance_OnGps { get; private set; }

        /// <summary>
        /// Combined estimated distance traveled while GPS was lost (meters)
        /// </summary>
        public decimal TotalDistance_LostGpsEstimate { get; private set; }

        /// <summary>
        /// Altered estimate of distance while gps is lost == distance if gps lost only and taxi goes allowable max speed continuously through the lost period
        /// </summary>
        public decimal _Diagnostics_LostGpsEstimate_OverspeedRejectedDistace { get; private set; }

        public SoftMeterTariff Tariff { get; set; }

        public decimal FlagFallDistance => Tariff.FlagFallDistance;

        /// <summary>
        /// Clamped at 0 so that negative estimates never drive the total below zero.
        /// </summary>
        public decimal TotalDistance => Math.Max(0, TotalDistance_OnGps + TotalDistance_LostGpsEstimate);

        /// <summary>
        /// The flag-fall distance is covered by the flag fall itself, so only the distance beyond
        /// it is billed. Example: 1500 m billable with 1000 m flag-fall distance gives 500 m.
        /// </summary>
        public decimal FareDistance => Math.Max(0, BillableDistance_OnGps + BillableDistance_LostGpsReconciled - FlagFallDistance);

        /// <summary>
        /// Includes lost-GPS time not yet reconciled, so the shown fare keeps rising while GPS is
        /// down.
        /// </summary>
        public decimal FareTime => Math.Max(0, BillableTime_OnGps + BillableTime_LostGps_Reconciled + BillableTime_LostGps_Unreconciled);

        public decimal FlagFall => Tariff.FlagFall;

        public decimal Extras => ExtraCount * Tariff.ExtraRate;

        //Used for deserizlization
        public FareComponent()
        {
            Tariff = new SoftMeterTariff();
        }

        public FareComponent(SoftMeterTariff tariff, bool wasManuallySelected)
        {
            Tariff = tariff;
            WasManuallySelected = wasManuallySelected;
            StartTime = DateTime.UtcNow;
        }

        public decimal ComputeFare()
        {
            return ComputeFare(WaitingTime, JourneyTime, FareTime, FareDistance);
        }

        /// <summary>
        /// Flag fall and extras are not included here; the result covers only time and distance.
        /// Units follow the tariff rates; the diagnostics print it as cents.
        /// </summary>
        public decimal ComputeFare(decimal waitingTime, decimal journeyTime, decimal fareTime, decimal fareDistance)
        {
            return waitingTime * Tariff.WaitingTimeRate + journeyTime * Tariff.JourneyTimeRate + fareTime * Tariff.TimeRate + Tariff.ComputeDistanceFare(fareDistance);
        }

        /// <summary>
        /// Distance always counts toward the total. It is billed when time billing is off or speed
        /// exceeds the tariff threshold; otherwise the elapsed time is billed instead. Nothing is
        /// billed while waiting time is on or billing is off.
        /// </summary>
        public void UpdateLocation_GpsOn(decimal speed_mps, decimal elapsedTime_s, bool isTimeOff, bool isWaitingTimeOn, bool isBillingOff)
        {
            decimal distanceTravelled_m = speed_mps * elapsedTime_s;

            TotalDistance_OnGps += distanceTravelled_m;

            if (!isWaitingTimeOn && !isBillingOff)
            {
                // Example: 10 m/s for 2 s with a 5 m/s threshold bills 20 m; at 3 m/s it bills 2 s
                // instead.
                if (isTimeOff || speed_mps > Tariff.SpeedThreshold)
                {
                    BillableDistance_OnGps += distanceTravelled_m;
                }
                else
                {
                    BillableTime_OnGps += elapsedTime_s;
                }
            }
        }

        public void UpdateLocation_GpsWasLost(decimal missingDistance_m, decimal missingTime_s, bool isWaitingTimeOn, bool isBillingOff)
        {
            // A zero or negative gap would divide by zero below, so it is ignored.
            if (missingTime_s <= 0)
            {
                return;
            }

            decimal impliedLostTimeSpeed_mps = missingDistance_m / missingTime_s;
            //Implied speed above max speed regulations limit (42 m/s, about 150kph)
            if ((double)impliedLostTimeSpeed_mps > 42)
            {
                _Diagnostics_LostGpsEstimate_OverspeedRejectedDistace += missingDistance_m;
                missingDistance_m = Tariff.SpeedThreshold * missingTime_s; //The max conceivable distance without actually breaking the speed limit
            }

            TotalDistance_LostGpsEstimate += missingDistance_m;

            if (!isWaitingTimeOn && !isBillingOff)
            {
                // Bills whichever interpretation of the gap earns more: extra distance fare on top
                // of the current fare distance, which accounts for tiered rates, or time at the
                // time rate.
                decimal fareIncreaseAsIfDistance = Tariff.ComputeDistanceFare(FareDistance + missingDistance_m) - Tariff.ComputeDistanceFare(FareDistance);
                decimal fareIncreaseAsIfTime = missingTime_s * (Tariff.TimeRate);

                if (fareIncreaseAsIfDistance > fareIncreaseAsIfTime)
                {
                    BillableDistance_LostGpsReconciled += missingDistance_m;
                }
                else
                {
                    // The time branch moves the time already accrued as unreconciled, not
                    // missingTime_s; it is then cleared below in either case, so the distance
                    // branch drops that time.
                    BillableTime_LostGps_Reconciled += BillableTime_LostGps_Unreconciled;
                }
            }
            BillableTime_LostGps_Unreconciled = 0;
        }

        /// <summary>
        /// Adds to the lost-GPS totals regardless of waiting time; only billing off stops it being
        /// billed.
        /// </summary>
        public void AddDistanceCompensation(int distanceCompensationMeters, bool isBillingOff)
        {
            TotalDistance_LostGpsEstimate += distanceCompensationMeters;
            if (!isBillingOff)
            {
                BillableDistance_LostGpsReconciled += distanceCompensationMeters;
            }
        }

        /// <summary>
        /// Text summary of the fare for logs; the waiting and journey lines appear only when their
        /// rates are positive.
        /// </summary>
        public string GetDiagnostics()
        {
            var sb = new StringBuilder();
            sb.AppendLine("----Fare Started:  " + this.StartTime.ToString("yyyy-MM-dd  HH:mm:ss") + " tariff:" + Tariff.TariffNumber.ToString() + "-----");
            sb.AppendLine("");
            sb.AppendLine("Total Distance:  " + TotalDistance.ToString("F2") + " m");
            sb.AppendLine("Distance above " + Tariff.SpeedThreshold.ToString("F2") + " m/s:     " + BillableDistance_OnGps.ToString("F2") + " m");
            sb.AppendLine("Flagfall distance:    " + Tariff.FlagFallDistance.ToString("F2") + " m");
            sb.AppendLine("Billable distance:    " + FareDistance.ToString("F2") + " m");
            sb.AppendLine("Billable time:        " + FareTime.ToString("F2") + " s");

            if (Tariff.WaitingTimeRate > 0)
            {
                 sb.AppendLine("Waiting time:         " + WaitingTime.ToString("F2") + " s");
            }

            if (Tariff.JourneyTimeRate > 0)
            {
                sb.AppendLine("Journey time:         " + JourneyTime.ToString("F2") + " s");
            }

            sb.AppendLine("");

            sb.AppendLine("Distance Contribution:        " + Tariff.ComputeDistanceFare(FareDistance).ToString("F2") + " cents");
            sb.AppendLine("Time Contribution:            " + (FareTime * Tariff.TimeRate).ToString("F2") + " cents");

            if (Tariff.WaitingTimeRate > 0)
            {
                sb.AppendLine("Waiting Time Contribution:    " + (WaitingTime * Tariff.WaitingTimeRate).ToString("F2") + " cents");
            }

            if (Tariff.JourneyTimeRate > 0)
            {
                 sb.AppendLine("Journey Time Contribution:    " + (JourneyTime * Tariff.JourneyTimeRate).ToString("F2") + " cents");
            }

            sb.AppendLine("");

            sb.AppendLine("Lost GPS distance (estimated): " + TotalDistance_LostGpsEstimate.ToString("F2") + " m");
            sb.AppendLine("Rejected lost GPS dist (overspeed): " + _Diagnostics_LostGpsEstimate_OverspeedRejectedDistace.ToString("F2") + " m");
            sb.AppendLine("----------------------------");

            return sb.ToString();
        }
    }
}
