/*
 * Keeps area statistics per fleet in a thread-safe map from fleet sequence number to that fleet's
 * stats, which are themselves looked up by area number. Incoming fleet snapshots either create a
 * fleet entry or are merged into the existing one. Raw counter arrays and plot responses only
 * update fleets that are already stored. Plot responses also label the cars ahead of this vehicle
 * and push their numbers into the vehicle's cache.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Entities;

namespace TaxiTabletUniversal.Core.State;

public class FleetAreaStatsManager
{
    private readonly ConcurrentDictionary<int, FleetAreaStats> _Stats = new();

    public bool TryGetAreaStats(int fleetSequenceNumber, int areaNumber, [NotNullWhen(true)] out AreaStats? areaStats)
    {
        // Succeeds only when both the fleet and the area within it are found.
        if (_Stats.TryGetValue(fleetSequenceNumber, out var stats) &&
            stats.TryGetValue(areaNumber, out areaStats))
        {
            return true;
        }

        areaStats = null;
        return false;
    }

    public bool TryGetFleetAreaStats(int fleetSequenceNumber, [NotNullWhen(true)] out FleetAreaStats? fleetAreaStats)
    {
        return _Stats.TryGetValue(fleetSequenceNumber, out fleetAreaStats);
    }

    public void SetFleetAreaStats(FleetAreaStats newFleetAreaStats)
    {
        // A known fleet keeps its existing object, and the new areas are handed to it. Only an
        // unknown fleet is stored as given.
        if (_Stats.TryGetValue(newFleetAreaStats.FleetSequenceNumber, out var fleetAreaStats))
        {
            fleetAreaStats.AddAreaStats(newFleetAreaStats.AreaStatsCollection.Values);
        }
        else
        {
            _Stats[newFleetAreaStats.FleetSequenceNumber] = newFleetAreaStats;
        }
    }

    /// <param name="statistics">An array of statistics where: 
    /// Index 0 = NumberOfCars, 
    /// Index 1 = AveragePosition,
    /// Index 2 = MaxPosition,
    /// Index 3 = MinPosition,
    /// Index 4 = WiatTime,
    /// Index 5 = MeterDetectorAliveCount,
    /// Index 6 = PlotDetectorAliveCount
    /// </param>
    public void UpdateStats(int fleetSequenceNumber, int areaNumber, int[] statistics)
    {
        if (TryGetAreaStats(fleetSequenceNumber, areaNumber, out var areaStats))
        {
            areaStats.AddAreaStats(statistics);
        }
        else if(_Stats.TryGetValue(fleetSequenceNumber, out var stats))
        {
            areaStats = new AreaStats(fleetSequenceNumber, false);  
            areaStats.AreaNumber = areaNumber;
            areaStats.AddAreaStats(statistics);
            stats.AddAreaStats(areaStats);
        }
    }

    public void UpdateCarsInFront(PlotResponse plotResponse)
    {
        if (TryGetAreaStats(AppState.Vehicle.PrimaryFleetSequenceNumber, plotResponse.AreaNumber, out var areaStats))
        {
            areaStats.PadPlottedCars(plotResponse.PositionForFleet);

            // Picks the slots directly ahead of this vehicle. For example, at position 5 with 2
            // cars in front, Take(4) keeps slots 0–3 and TakeLast(2) yields slots 2 and 3, which
            // are numbered in list order.
            var cars = areaStats.PlottedCars.Take(plotResponse.PositionForFleet - 1).TakeLast(plotResponse.CarsInFront.Count);
            var index = 0;
            foreach (var car in cars)
            {
                car.CarNumber = plotResponse.CarsInFront[index].CarNumber;
                index += 1;
            }

            // The query is evaluated again here, after the car numbers have been assigned.
            AppState.Vehicle.AddCarNumbersToCache(cars.Select(x => ((x.VehicleID, x.CarNumber))));
        }
    }

    public void Clear()
    {
        _Stats.Clear();
    }
}
