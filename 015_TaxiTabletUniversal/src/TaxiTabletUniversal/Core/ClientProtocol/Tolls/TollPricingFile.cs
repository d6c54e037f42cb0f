/*
 * Loads a binary toll pricing configuration into roads, gantries, triggers, schedules and schedule
 * prices, then turns vehicle movement into toll charges for the running trip. Location updates
 * come in through CheckGantryTolls for geofence gantries and through CheckEventTolls for gantries
 * tied to area events. Both mark gantries crossed and pass them to TollGantryActivated, which
 * picks the trigger keyed by the previous and current gantry and prices it through
 * UpdateTollPrice. Running totals live on the roads and in TotalPriceCents. The crossing times of
 * pending gantries are kept in two dictionaries that are written to app storage as they change and
 * read back during Parse.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Core.Analytics;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration.Interfaces;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;
using TaxiTabletUniversal.Shared;
using LocationData = TaxiTabletUniversal.Core.State.LocationData;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    /// <summary>
    /// Holds the parsed toll tables plus per-trip state: running prices, activation counts, crossed
    /// flags and crossing times. Settings, storage, speech, logging and analytics are largely
    /// reached through virtual members, so a subclass can replace them.
    /// </summary>
    public class TollPricingFile : ByteConverter, IConfigPacket
    {
        /// <summary>
        /// Event name under which ReportLogEvent writes every toll log line in this class.
        /// </summary>
        private const string EventName = "Tolls";

        public uint VersionNumber { get; protected set; }
        public string Name { get; protected set; }

        /// <summary>
        /// Sum of the prices charged on this trip, leaving out levy triggers. ResetPrices sets it
        /// to 0, UpdateTollPrice and Restore raise it, and it is cast to ushort when copied into a
        /// toll event.
        /// </summary>
        public uint TotalPriceCents { get; protected set; }

        /// <summary>
        /// Roads keyed by their ID. A road's ParentTollRoadID points to another entry here, and
        /// pricing walks that chain upward until a parent ID matches no road.
        /// </summary>
        public readonly ConcurrentDictionary<ushort, ITollRoad> TollRoads = new ConcurrentDictionary<ushort, ITollRoad>();
        /// <summary>
        /// Unordered bag, so whenever several gantries match a query, FirstOrDefault returns
        /// whichever the enumeration yields first.
        /// </summary>
        public readonly ConcurrentBag<ITollGantry> TollGantries = new ConcurrentBag<ITollGantry>();

        /// <summary>
        /// Keyed by the pair (gantry crossed before, gantry that fires the charge). A first element
        /// of 0 marks an access-road trigger with no preceding gantry; TollGantryActivated and the
        /// manual toll list find those triggers by that key.
        /// </summary>
        protected readonly ConcurrentDictionary<(ushort tollGantryID, ushort nextGantryID), ITollTrigger> TollTriggers = new ConcurrentDictionary<(ushort tollGantryID, ushort nextGantryID), ITollTrigger>();
        protected readonly ConcurrentBag<ITollSchedule> TollSchedules = new ConcurrentBag<ITollSchedule>();
        protected readonly ConcurrentBag<ITollSchedulePrice> TollSchedulePrices = new ConcurrentBag<ITollSchedulePrice>();

        /// <summary>
        /// Time of the first priced trigger on this trip. DateTime.MinValue means none yet. This is
        /// the default start time for schedule matching.
        /// </summary>
        protected DateTime _FirstTollTriggerTime = DateTime.MinValue;
        protected bool _IsFirstTollTriggered => _FirstTollTriggerTime > DateTime.MinValue;

        /// <summary>
        /// Event-based gantry IDs with the time each was first crossed. UpdateTollPrice uses a
        /// pre-trigger gantry's time from here as the schedule start and removes the pair once it
        /// has been priced.
        /// </summary>
        protected readonly ConcurrentDictionary<ushort, DateTime> _TriggeredEventTollGantries = new ConcurrentDictionary<ushort, DateTime>();
        /// <summary>
        /// Geofence gantry IDs crossed without producing a charge, with their crossing times. They
        /// are kept in storage so their crossed flags can be put back after a restart.
        /// </summary>
        protected readonly ConcurrentDictionary<ushort, DateTime> _TriggeredGeoFenceTollGantries = new ConcurrentDictionary<ushort, DateTime>();

        // needs to interrogate .LocationData
        protected virtual IEnumerable<IServiceAreaVector> TollGantryAreas => AppState.ConfigModules.ServiceAreaManager.BackToFrontAreas.Where(x => x.IsGantryTollArea);
        /// <summary>
        /// A value of 0 turns off the GPS jump check in CheckGantryTolls.
        /// </summary>
        protected virtual double TollMaximumDistanceMeters => AppState.ConfigModules.VehicleSettings.MeterSettings.TollMaximumDistance_m;
        protected virtual bool ArePassengerAnnouncementsEnabled => AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled;
        /// <summary>
        /// True when a crossed geofence on-ramp is waiting for its exit, or when the table holds
        /// any access-road trigger at all. The second test depends only on the loaded triggers, not
        /// on movement.
        /// </summary>
        public virtual bool HasPendingCrossedGantry => TollGantries.Where(gantry => gantry.Crossed && gantry.IsOnRamp && !gantry.IsEventBased && !gantry.IsTimeGuard).Any() || TollTriggers.Where(trigger => trigger.Key.tollGantryID == 0).Any();

        /// <summary>
        /// Snapshot copy, so callers can enumerate it while Parse replaces the triggers.
        /// </summary>
        public ImmutableList<ITollTrigger> AllTollTriggers => TollTriggers.Values.ToImmutableList();

        /// <summary>
        /// Empty instance. Parse must be called before any toll check, or the tables stay empty and
        /// every check finds nothing.
        /// </summary>
        public TollPricingFile()
        {
        }

        /// <summary>
        /// Parses at once. A malformed packet is reported through analytics rather than thrown, so
        /// the instance can be left with partly filled tables.
        /// </summary>
        public TollPricingFile(byte[] data)
        {
            Parse(data);
        }

        #region Parse Config Packet

        /// <summary>
        /// Reads the header (version, name, then five 16-bit record counts) and then the records in
        /// a fixed order: roads, gantries, triggers, schedules and schedule prices. The order
        /// matters because every reader consumes bytes from the same cursor, so one wrong count or
        /// record size shifts every later field.
        /// </summary>
        public void Parse(byte[] data)
        {
            try
            {
                // Cursor passed by ref through every ReadBigEndian call and every record
                // constructor. It ends just past the last schedule price.
                int byteIndex = 0;

                // Read Versions Number
                ReadBigEndian(data, ref byteIndex, out uint versionNumber);
                VersionNumber = versionNumber;

                // Read Name
                ReadBigEndian(data, ref byteIndex, out string name);
                Name = name;

                ReadBigEndian(data, ref byteIndex, out ushort numberOfRoads);
                ReadBigEndian(data, ref byteIndex, out ushort numberOfGantries);
                ReadBigEndian(data, ref byteIndex, out ushort numberOfTriggers);
                ReadBigEndian(data, ref byteIndex, out ushort numberOfSchedules);
                ReadBigEndian(data, ref byteIndex, out ushort numberOfSchedulePrices);

                // The tables are cleared only after the header has been read. An exception in the
                // header leaves the previous tables intact, while one inside the record loops
                // leaves them partly filled.
                TollRoads.Clear();
                TollGantries.Clear();
                TollTriggers.Clear();
                TollSchedules.Clear();
                TollSchedulePrices.Clear();
                // Read roads
                for (int i = 0; i < numberOfRoads; ++i)
                {
                    var tollRoad = CreateTollRoad(data, ref byteIndex);
                    // Indexer assignment, so a repeated road ID replaces the earlier record
                    // instead of throwing.
                    TollRoads[tollRoad.ID] = tollRoad;
                }

                // Read gantries
                for (int i = 0; i < numberOfGantries; ++i)
                {
                    TollGantries.Add(CreateTollGantry(data, ref byteIndex));
                }

                // Read triggers
                for (int i = 0; i < numberOfTriggers; ++i)
                {
                    var tollTrigger = CreateTollTrigger(data, ref byteIndex);
                    // Keyed by the trigger's own gantry pair. A second trigger with the same pair
                    // replaces the first.
                    TollTriggers[tollTrigger.Triggers] = tollTrigger;
                }

                // Read schedules
                for (int i = 0; i < numberOfSchedules; ++i)
                {
                    TollSchedules.Add(CreateTollSchedule(data, ref byteIndex));
                }

                for (int i = 0; i < numberOfSchedulePrices; ++i)
                {
                    TollSchedulePrices.Add(CreateTollSchedulePrice(data, ref byteIndex));
                }

                // Must run after the gantries are loaded, because recovery matches the saved IDs
                // against TollGantries and marks those gantries crossed again.
                RecoverEventGantryCrossingHistory();
                RecoverGeoFenceGantryCrossingHistory();

                var summary = $"Init: V:{VersionNumber}, Roads:{TollRoads.Count}, Gantries:{TollGantries.Count}, Triggers:{TollTriggers.Count}, Schedules:{TollSchedules.Count}, SchedulePrices:{TollSchedulePrices.Count}";
                // The summary also carries the tunnel announcement delay from fleet settings,
                // which is not part of this packet.
                ReportAnalyticsEvent(AppAnalyticsType.Info, summary, new Dictionary<string, object>()
                {
                    { "info1", new Dictionary<string, object>()
                        {
                            { "version", VersionNumber },
                            { "name", Name }
                        }
                    },

                    { "info2", new Dictionary<string, object>()
                        {
                            { "roads", TollRoads.Count },
                            { "gantries", TollGantries.Count },
                            { "triggers", TollTriggers.Count },
                            { "schedules", TollSchedules.Count },
                            { "schedulePrices", TollSchedulePrices.Count },
                        }
                    },

                    { "info3", new Dictionary<string, object>()
                        {
                            { "TunnelAnnouncement", AppState.CityFleetSettings.GpsSignalLostAnnouncementDelayInSeconds},
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Alert admin, needs to be uploaded a new Tariff
                ReportAnalyticsEvent(AppAnalyticsType.Error, $"TollPriceFile: {ex.Message}", null);
            }
        }
        #endregion

        #region General

        /// <summary>
        /// Starts a new trip. In every case it clears prices, activation counts, the first-trigger
        /// time and all gantry crossed flags. With includeGantry true, both crossing histories are
        /// emptied and the empty state is saved. With false, the histories are kept and their
        /// gantries are marked crossed again, so a pending entry survives the reset. That restore
        /// has to follow ResetGantryCrossingHistory, which has just cleared every gantry.
        /// </summary>
        public void Reset(bool includeGantry = true)
        {
            ResetPrices();
            ResetGantryCrossingHistory();
            ResetTollTriggerHistory();
            ResetTimeInfo();
            if (includeGantry)
            {
                ResetEventGantryCrossingHistory();
                ResetGeoFenceGantryCrossingHistory();
                WriteEventGantryCrossingHistoryState();
                WriteGeoFenceGantryCrossingHistoryState();
            }
            else
            {
                RestoreEventGantryCrossingHistory();
                RestoreGeoFenceGantryCrossingHistory();
            }
        }

        /// <summary>
        /// Rebuilds running totals from events saved before a restart. Each event adds to its own
        /// road and its parent roads, and levy events are left out of the total. Activation
        /// counts are not restored.
        /// </summary>
        public void Restore(List<ITollEvent> tollEvents)
        {
            // A null list leaves the totals unchanged. The first-trigger time is not restored, so
            // schedule matching later starts from the next priced trigger.
            if (tollEvents == null)
            {
                return;
            }

            foreach (var tollEvent in tollEvents)
            {
                // Disabled events add nothing to any total.
                if (tollEvent.IsEnabled)
                {
                    // A null trigger counts as not a levy, so its price still goes into
                    // TotalPriceCents.
                    if (tollEvent.TollTrigger?.IsLevy != true)
                    {
                        TotalPriceCents += tollEvent.ExtraPriceCents;
                    }

                    // Example: an event of 250 cents on road 3, whose parent is road 1 with no
                    // parent of its own, adds 250 to both roads. The loop ends when a parent ID
                    // matches no road.
                    var tollRoad = TollRoads.Values.FirstOrDefault(tr => tr.ID == tollEvent.TollRoad.ID);
                    while (tollRoad != null)
                    {
                        tollRoad.RunningPriceCents += tollEvent.ExtraPriceCents;
                        tollRoad = TollRoads.Values.FirstOrDefault(x => x.ID == tollRoad.ParentTollRoadID);
                    }
                }
            }
        }
        #endregion

        #region Geofence Toll

        /// <summary>
        /// Geofence path. If the two fixes are close enough, the first gantry whose fence is
        /// crossed by the segment between them is marked crossed and activated. Returns true when
        /// that produced a toll event or a distance compensation; distanceCompensationMeters stays
        /// 0 otherwise.
        /// </summary>
        public virtual bool CheckGantryTolls(LocationData oldLocation, LocationData newLocation, int meterFarePriceCents, DateTime currentTime, out ITollEvent? tollEvent, out int distanceCompensationMeters)
        {
            tollEvent = null;
            distanceCompensationMeters = 0;
            ushort triggeredTollGantryID = 0;  // the tollGantry activated by geofence crossing

            // Check GPS Tunnel Toll Trigger By Distance since last valid GPS

            // Check if Gantry was crossed. Yes? Access Road crossed, next gantry to cross is in TollTrigger (with booking fee)
            // Gantry crossed, check if price has been triggered. The trigger has the "next gantry to cross"
            // Access Road or Gantry can only be on 1 Trigger

            double TollMaximumDistance_m = TollMaximumDistanceMeters;
            // Skips the crossing tests when the fixes are at least the maximum distance apart.
            // With a 500 m limit, for example, two fixes 620 m apart, such as after a GPS gap,
            // cross nothing.
            if (TollMaximumDistance_m == 0 || GPSLocation.GetDistanceMeters(oldLocation.GpsLocation, newLocation.GpsLocation) < TollMaximumDistance_m)
            {
                PointI p0 = oldLocation.MifXY;
                PointI p1 = newLocation.MifXY;

                // Crossed ?
                var crossedGantries = TollGantries.Where(x => x.IsCrossed(p0, p1));

                // Where is lazy, so IsCrossed is evaluated only up to the first match, and at most
                // one gantry is processed per update.
                var tollGantry = crossedGantries.FirstOrDefault();
                if (tollGantry != null)
                {
                    triggeredTollGantryID= tollGantry.ID;
                    tollGantry.Crossed = true;

                    TollGantryActivated(tollGantry, meterFarePriceCents, currentTime, out tollEvent, out distanceCompensationMeters);
                }
            }

            // A crossing that charged nothing is remembered with its time and saved; an on-ramp
            // waiting for its exit is one such case. TryAdd keeps the earlier time if the gantry
            // is already listed.
            if (tollEvent == null && distanceCompensationMeters == 0 && triggeredTollGantryID > 0)
            {
                _TriggeredGeoFenceTollGantries.TryAdd(triggeredTollGantryID, currentTime);
                WriteGeoFenceGantryCrossingHistoryState();
            }
            else if (triggeredTollGantryID > 0)
            {
                // A charge may have just cleared the geofence history inside TollGantryActivated,
                // so that cleared state is saved as well.
                WriteGeoFenceGantryCrossingHistoryState();
            }

            return tollEvent != null || distanceCompensationMeters > 0;
        }
        #endregion

        #region Event Toll
        /// <summary>
        /// Event path: gantries fire on area events (meter on or off inside an area, or entering or
        /// leaving one) instead of on fence crossings. Each gantry that passes its event test is
        /// flagged crossed, timed and activated. The returned list holds only activations that
        /// built a toll event, and it is empty rather than null when nothing fired.
        /// </summary>
        public bool CheckEventTolls(LocationData previousLocation, LocationData currentLocation, List<TollGantryActivationEvents> activationEvents, int meterFarePriceCents, DateTime currentTime, out List<ITollEvent>? tollEvents)
        {
            bool anyCrossedGantries = false;
            tollEvents = new List<ITollEvent>();

            // Find the affected mif objects, check if one of the possible events are active ( XOR )
            IEnumerable<IServiceAreaVector> serviceAreaVectors = GetServiceAreaVectors(activationEvents, currentLocation);

            // For each ServiceAreaVector get crossed TollGantries related to the Event Activation
            // Data object, crossing lines, and online state
            foreach (ServiceAreaVector sav in serviceAreaVectors)
            {
                // A gantry is a candidate only if it is event-based, names this area as
                // ActivationEventObject1, and its activation event is among the events reported
                // now.
                var crossedGantries = TollGantries.Where(x => x.IsEventBased && x.ActivationEventObject1 == sav.Number && HasActivationEvents(activationEvents, x.ActivationEventID)).ToList();
                foreach (var gantry in crossedGantries)
                {
                    if (IsGantryCrossed(sav, previousLocation, currentLocation, gantry.ActivationEventID))
                    {
                        gantry.Crossed = true;
                        anyCrossedGantries = true;

                        // TryAdd keeps the first crossing time. UpdateTollPrice later uses that
                        // time as a schedule start when this gantry is a trigger's pre-trigger
                        // gantry.
                        _TriggeredEventTollGantries.TryAdd(gantry.ID, currentTime);

                        // Activate TollGantry toll
                        if (TollGantryActivated(gantry, meterFarePriceCents, currentTime, out ITollEvent tollEvent, out int _))
                        {
                            // An activation can succeed on distance compensation alone; this path
                            // discards that value.
                            if (tollEvent != null)
                            {
                                tollEvents.Add(tollEvent);
                            }
                        }
                    }
                }
            }


            if (anyCrossedGantries)
            {
                // Saves only when something was crossed here, since the history can change only
                // then.
                WriteEventGantryCrossingHistoryState();
            }

            // True only when at least one toll event was built.
            return tollEvents.Count > 0;
        }

        /// <summary>
        /// Lists toll events the driver could apply by hand, for exits whose trigger has not fired.
        /// Candidates are the triggers leading on from a crossed geofence on-ramp, plus every
        /// access-road trigger. Each is kept only if its road and trigger are under their
        /// activation limits, its exit passes the ramp tests and one of the exit's fences touches
        /// the boundary. Errors are logged, and whatever was built so far is returned.
        /// </summary>
        public virtual List<ITollEvent> GetAvailableManualTolls(PointI[] boundary)
        {
            List<ITollEvent> manualTolls = new List<ITollEvent>();

            try
            {
                // Identify possible Exit Toll Gantries
                var exitTriggers = TollGantries.Where(gantry => gantry.Crossed && gantry.IsOnRamp && !gantry.IsEventBased && !gantry.IsTimeGuard).SelectMany(gantry => TollTriggers.Where(trigger => !trigger.Value.IsMaxActivationsBreached && trigger.Key.tollGantryID == gantry.ID))
                    .Concat(TollTriggers.Where(trigger => trigger.Key.tollGantryID == 0));  // also, access roads can be included

                // The query is lazy, so both this Any and the foreach below run it.
                if (!exitTriggers.Any())
                {
                    return manualTolls;
                }

                // 0. Get boundary in WorldBounds
                WorldRect bounds = WorldRect.WorldBounds(boundary);

                // 1. Get triggers that contain the current GantryCrossing
                foreach (var kvp in exitTriggers)
                {
                    var trigger = kvp.Value;
                    // Access-road triggers skip the activation check in the query, so the check is
                    // repeated here for them.
                    if (trigger.IsMaxActivationsBreached)
                    {
                        continue;
                    }

                    // The second key element is the gantry that would fire the charge.
                    ushort exitGantryId = kvp.Key.nextGantryID;

                    // 2. Get all the possible gantries' trigger exit gantry list
                    ITollGantry tollGantry = TollGantries.FirstOrDefault(gantry => gantry.ID == exitGantryId);
                    if (tollGantry == null)
                    {
                        continue;
                    }

                    // Access-road triggers skip the ramp tests. Otherwise the exit must be a
                    // geofence off-ramp that has not been crossed and is neither virtual nor a
                    // time guard.
                    if (kvp.Key.tollGantryID == 0 || tollGantry.IsOffRamp && !tollGantry.Crossed && !tollGantry.IsEventBased && !tollGantry.IsTimeGuard && !tollGantry.IsVirtual)  // access roads can be included
                    {
                        // 3. If any of the possible toll gantries' entrance/exit were crossed during a movement in or out of manual tolling,
                        // then toll gantry's road can be manual tolled, since we're inside the screen.
                        // This prevents any random roads which we're not driving through from appearing in the manual tolling list.
                        if (TollRoads.TryGetValue(tollGantry.TollRoadID, out ITollRoad? tollRoad) && tollRoad != null && !tollRoad.IsMaxActivationsBreached)
                        {
                            // Either the entrance fence or the exit fence of the exit gantry may
                            // qualify.
                            if (GantryFenceInBoundary(tollGantry.Entrance.XY0, tollGantry.Entrance.XY1, bounds) || GantryFenceInBoundary(tollGantry.Exit.XY0, tollGantry.Exit.XY1, bounds))
                            {
                                // Preview total: 450 cents already charged plus a 300-cent default
                                // gives 750. For a levy it stays 450, while ExtraPriceCents is
                                // still 300. Only the trigger's flat default is used; the
                                // percentages, schedules and caps of UpdateTollPrice are not
                                // applied.
                                ushort tollCents = (ushort)TotalPriceCents;
                                if (!trigger.IsLevy)
                                {
                                    tollCents += trigger.DefaultPriceCents;
                                }

                                // IsSelected is false, so the caller decides which entries to
                                // apply. Nothing here changes totals or activation counts.
                                TollEvent tollEvent = new TollEvent()
                                {
                                    IsSelected = false,
                                    TollRoad = tollRoad,
                                    TollGantry = tollGantry,
                                    TollTrigger = trigger,
                                    TimeStamp = DateTime.Now,
                                    ExtraPriceCents = trigger.DefaultPriceCents,
                                    TotalPriceCents = tollCents,
                                    RootTollRoad = tollRoad
                                };

                                manualTolls.Add(tollEvent);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ReportLogEvent(EventName, $"Get available manual tolls encounter error {ex.Message}", LogPriority.High);
            }

            return manualTolls;

            // Counts a fence only if one of its endpoints lies inside the box, so a fence that
            // passes through the box with both ends outside is not found.
            bool GantryFenceInBoundary(PointI point0, PointI point1, WorldRect bounds)
            {
                return (bounds.Contains(point0) || bounds.Contains(point1)) ? true : false;
            }
        }

        /// <summary>
        /// For in-area and enter-area events, an area qualifies when the current point is inside
        /// it; for leave-area events, when the point is outside. Other event kinds add nothing. An
        /// area is added once for each event it matches.
        /// </summary>
        private IEnumerable<IServiceAreaVector> GetServiceAreaVectors(List<TollGantryActivationEvents> activationEvents, LocationData currentLocation)
        {
            List<IServiceAreaVector> vectors = new();
            foreach (var sav in TollGantryAreas)
            {
                foreach (var activationEvent in activationEvents)
                {
                    if (TollGantryActivationEvents.TollGantryActivationEvent_MeterOffInArea == activationEvent
                        || TollGantryActivationEvents.TollGantryActivationEvent_MeterOnInArea == activationEvent
                        || TollGantryActivationEvents.TollGantryActivationEvent_EnterAreaWithMeterOff == activationEvent
                        || TollGantryActivationEvents.TollGantryActivationEvent_EnterAreaWithMeterOn == activationEvent)
                    {
                        if (sav.IsInside(currentLocation.MifXY))
                        {
                            vectors.Add(sav);
                            continue;
                        }
                    }
                    else if (TollGantryActivationEvents.TollGantryActivationEvent_LeaveAreaWithMeterOff == activationEvent
                        || TollGantryActivationEvents.TollGantryActivationEvent_LeaveAreaWithMeterOn == activationEvent)
                    {
                        if (!sav.IsInside(currentLocation.MifXY))
                        {
                            vectors.Add(sav);
                        }
                    }
                }
            }

            return vectors;
        }

        /// <summary>
        /// Compares by the enum's byte value, since gantries store their activation event as a raw
        /// byte.
        /// </summary>
        private bool HasActivationEvents(List<TollGantryActivationEvents> activationEvents, byte activationEventID)
        {
            foreach (var activationEvent in activationEvents)
            {
                if ((byte)activationEvent == activationEventID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// In-area events need only the current point to be inside. Enter and leave events need the
        /// segment from the previous point to the current one to cross the area boundary inbound or
        /// outbound. Unknown IDs never count as crossed.
        /// </summary>
        private bool IsGantryCrossed(IServiceAreaVector serviceAreaVector, LocationData previousLocation, LocationData currentLocation, byte activationEventID)
        {
            if ((byte)TollGantryActivationEvents.TollGantryActivationEvent_MeterOnInArea == activationEventID
                || (byte)TollGantryActivationEvents.TollGantryActivationEvent_MeterOffInArea == activationEventID)
            {
                return serviceAreaVector.IsInside(currentLocation.MifXY);
            }
            else if ((byte)TollGantryActivationEvents.TollGantryActivationEvent_EnterAreaWithMeterOn == activationEventID
                || (byte)TollGantryActivationEvents.TollGantryActivationEvent_EnterAreaWithMeterOff == activationEventID)
            {
                return serviceAreaVector.Crossed(previousLocation.MifXY, currentLocation.MifXY) == ServiceAreaVector.CrossingType.Inbound;
            }
            else if ((byte)TollGantryActivationEvents.TollGantryActivationEvent_LeaveAreaWithMeterOn == activationEventID
                || (byte)TollGantryActivationEvents.TollGantryActivationEvent_LeaveAreaWithMeterOff == activationEventID)
            {
                return serviceAreaVector.Crossed(previousLocation.MifXY, currentLocation.MifXY) == ServiceAreaVector.CrossingType.Outbound;
            }
            return false;
        }

        /// <summary>
        /// Activation shared by both paths. It finds the gantry's road and picks a trigger: key (0,
        /// gantry) for an access road, or for an off-ramp the first crossed on-ramp that has a
        /// trigger to this gantry. An on-ramp gets no trigger and charges nothing. With a trigger,
        /// it handles a virtual exit, records a zero-priced return-to-boundary event, or prices the
        /// trigger. Road and trigger activation limits gate this work.
        /// </summary>
        private bool TollGantryActivated(ITollGantry gantry, int meterFarePriceCents, DateTime currentTime, out ITollEvent? tollEvent, out int distanceCompensationMeters)
        {
            ITollTrigger? trigger;
            string statusMessage = string.Empty;

            tollEvent = null;
            distanceCompensationMeters = 0;

            if (gantry != null)
            {
                // A gantry whose road is missing is ignored, with no analytics or log entry.
                if (TollRoads.TryGetValue(gantry.TollRoadID, out ITollRoad? tollRoad))
                {
                    ReportAnalyticsEvent(AppAnalyticsEvent.TollGantry, gantry);

                    // Track the number of activations for the toll road.
                    if (!tollRoad.IsMaxActivationsBreached)
                    {
                        trigger = null;
                        ITollGantry? previousGantry = null;

                        // Fire-and-forget: the announcement waits out its delay in the background,
                        // and this check continues at once.
                        if (gantry.IsTunnel && ArePassengerAnnouncementsEnabled)
                        {
                            // does not await Task
                            CreateGpsSignalLostAnnouncementAsync().ConfigureAwait(false);
                        }

                        // TollTriggers: Access roads have no preceding Gantry (TollGantryID always 0)
                        if (!gantry.IsRamp)
                        {
                            // AccessRoad
                            TollTriggers.TryGetValue((0, gantry.ID), out trigger);
                        }
                        else if (gantry.IsOffRamp)
                        {
                            // exit ramp: preceding gantry must be valid
                            previousGantry = TollGantries.Where(x => x.IsOnRamp && x.Crossed).FirstOrDefault(x => TollTriggers.TryGetValue((x.ID, gantry.ID), out trigger));
                        }

                        // For an off-ramp, TryGetValue inside the predicate writes trigger on
                        // every attempt. FirstOrDefault stops at the first match, so trigger ends
                        // up as that on-ramp's trigger, or null when no crossed on-ramp has one.
                        if (trigger != null)
                        {
                            // Track the number of activations for the trigger.
                            if (!trigger.IsMaxActivationsBreached)
                            {
                                // Geofence exit virtual trigger
                                if (previousGantry != null && gantry.IsOffRamp
                                    && (gantry.IsVirtual || previousGantry.IsVirtual))
                                {
                                    // Leaving through a virtual gantry ends the pending geofence
                                    // crossings without any charge.
                                    ResetGeoFenceGantryCrossingHistory();
                                    statusMessage = $"{tollRoad.Name}: VIRTUAL trigger activated: {previousGantry.Name} -> {gantry.Name}";
                                    ReportLogEvent(EventName, statusMessage, LogPriority.Medium);
                                }
                                else if (trigger.IsReturnToBoundary)
                                {
                                    // Records a zero-priced event; nothing is added to any total.
                                    tollEvent = CreateTollEvent(tollRoad, gantry, trigger, currentTime, 0, 0, tollRoad);
                                }
                                else
                                {
                                    // UpdateTollPrice has already added the price to the road
                                    // chain and to TotalPriceCents, so the event below only
                                    // reports it.
                                    ushort cents = UpdateTollPrice(tollRoad, gantry, trigger, currentTime, meterFarePriceCents);
                                    statusMessage = $"{tollRoad.Name}: {gantry.Name} trigger activated, price is {cents} cents";

                                    ReportLogEvent(EventName, statusMessage, LogPriority.Medium);

                                    // A price fully absorbed by a cap produces no event, though
                                    // distance compensation may still apply.
                                    if (cents > 0)
                                    {
                                        // Find the topmost parent road.
                                        ITollRoad? parentRoad = tollRoad;
                                        // Stops at a road whose ParentTollRoadID is 0 or whose
                                        // parent is not loaded. That top road becomes the event's
                                        // root.
                                        while (parentRoad.ParentTollRoadID != 0)
                                        {
                                            if (!TollRoads.TryGetValue(parentRoad.ParentTollRoadID,  out ITollRoad? newParentRoad))
                                            {
                                                break;
                                            }
                                            parentRoad = newParentRoad;
                                        }

                                        // TotalPriceCents here already includes this charge,
                                        // unless the trigger is a levy.
                                        tollEvent = CreateTollEvent(tollRoad, gantry, trigger, currentTime, cents, (ushort)TotalPriceCents, parentRoad);
                                    }

                                    if (trigger.DistanceCompensationMeters > 0)
                                    {
                                        distanceCompensationMeters = trigger.DistanceCompensationMeters;
                                    }
                                }

                                // Event-based gantries drop all remembered event crossings once
                                // their trigger has run, even if nothing was charged.
                                // CheckEventTolls saves the emptied state afterwards.
                                if (gantry.IsEventBased)
                                {
                                    ResetEventGantryCrossingHistory();
                                }
                                else if (tollEvent != null || distanceCompensationMeters > 0)
                                {
                                    // For an access-road trigger, only this gantry's crossing
                                    // flags are cleared, so it can fire again.
                                    if (trigger != null && trigger.PreTriggerGantryID == 0 && trigger.TriggerGantryID > 0)
                                    {
                                        var triggerGantryId = gantry.ID;
                                        TollGantries.FirstOrDefault(x => x.ID == triggerGantryId)?.ClearCrossingHistory();
                                    }

                                    // Any charge on a geofence gantry ends all pending geofence
                                    // crossings, including the on-ramp that led here.
                                    ResetGeoFenceGantryCrossingHistory();
                                }

                                // Keep track of the number of times the toll trigger has been activated.
                                trigger.NumActivations++;
                                // Counted for every accepted trigger, including virtual and
                                // return-to-boundary ones. The limit checks above compare against
                                // these counts.
                                tollRoad.NumTriggerActivations++;
                            }
                            else
                            {
                                statusMessage = $"Trigger {trigger.ID}: maximum number of activations ({trigger.MaxActivations}) exceeded; number of activations = {trigger.NumActivations}";
                                ReportLogEvent(EventName, statusMessage, LogPriority.Medium);
                            }
                        }
                    }
                    else
                    {
                        statusMessage = $"Road {tollRoad.ID}: maximum number of trigger activations ({tollRoad.MaxTriggerActivations}) exceeded; number of activations = {tollRoad.NumTriggerActivations}";
                        ReportLogEvent(EventName, statusMessage, LogPriority.Medium);
                    }
                }
            }

            return tollEvent != null || distanceCompensationMeters > 0;
        }

        #endregion

        #region Private

        /// <summary>
        /// Zeroes the trip total and every road's running total; the caps in UpdateTollPrice start
        /// from these.
        /// </summary>
        private void ResetPrices()
        {
            TotalPriceCents = 0;

            // Reset all the toll road tolls.
            foreach (var tollRoad in TollRoads.Values)
            {
                tollRoad.RunningPriceCents = 0;
            }
        }

        /// <summary>
        /// Clears every gantry's crossed state. The remembered histories are left for the caller to
        /// handle.
        /// </summary>
        private void ResetGantryCrossingHistory()
        {
            foreach (var gantry in TollGantries)
            {
                gantry.ClearCrossingHistory();
            }
        }

        // Reset the toll road and trigger activation history.
        private void ResetTollTriggerHistory()
        {
            // Activation limits apply per trip, so the counts restart at zero.
            foreach (var trigger in TollTriggers.Values)
            {
                trigger.NumActivations = 0;
            }

            foreach (var tollRoad in TollRoads.Values)
            {
                tollRoad.NumTriggerActivations = 0;
            }
        }

        private void ResetTimeInfo()
        {
            // The next priced trigger becomes the trip's schedule start.
            _FirstTollTriggerTime = DateTime.MinValue;
        }

        /// <summary>
        /// Clears the crossed state of each remembered non-event gantry, then forgets them all. It
        /// does not save; callers write the state themselves.
        /// </summary>
        private void ResetGeoFenceGantryCrossingHistory()
        {
            if (_TriggeredGeoFenceTollGantries.IsEmpty)
            {
                return;
            }

            foreach (ushort id in _TriggeredGeoFenceTollGantries.Keys)
            {
                TollGantries.FirstOrDefault(tg => !tg.IsEventBased && tg.ID == id)?.ClearCrossingHistory();
            }

            _TriggeredGeoFenceTollGantries.Clear();
        }

        /// <summary>
        /// Marks the entrance, the exit and the gantry itself crossed for each remembered ID. The
        /// history is kept, so these gantries stay ready for their exit trigger.
        /// </summary>
        private void RestoreGeoFenceGantryCrossingHistory()
        {
            if (_TriggeredGeoFenceTollGantries.IsEmpty)
            {
                return;
            }

            foreach (ushort id in _TriggeredGeoFenceTollGantries.Keys)
            {
                var tollGantry = TollGantries.FirstOrDefault(tg => !tg.IsEventBased && tg.ID == id);
                if (tollGantry != null)
                {
                    tollGantry.Entrance.Crossed = true;
                    tollGantry.Exit.Crossed = true;
                    tollGantry.Crossed = true;
                }
            }
        }

        /// <summary>
        /// Used after Parse: loads the saved history, then marks the gantries it names as crossed
        /// again.
        /// </summary>
        private void RecoverGeoFenceGantryCrossingHistory()
        {
            ReadGeoFenceGantryCrossingHistoryState();

            if (_TriggeredGeoFenceTollGantries.IsEmpty)
            {
                return;
            }

            RestoreGeoFenceGantryCrossingHistory();
        }

        /// <summary>
        /// Clearing first means an empty, missing or failed read leaves no history. Saved entries
        /// are copied with AddOrUpdate, so a repeated key takes the stored time.
        /// </summary>
        protected virtual void ReadGeoFenceGantryCrossingHistoryState()
        {
            try
            {
                _TriggeredGeoFenceTollGantries.Clear();

                var triggeredGeoFenceTollGantries = AppState.Storage.RetrieveGeoFenceGantryCrossingHistory();
                if (triggeredGeoFenceTollGantries == null || triggeredGeoFenceTollGantries.IsEmpty)
                {
                    return;
                }

                foreach (var item in triggeredGeoFenceTollGantries)
                {
                    _TriggeredGeoFenceTollGantries.AddOrUpdate(item.Key, item.Value, (k, v) => item.Value);
                }
            }
            catch (Exception ex)
            {
                ReportAnalyticsEvent(AppAnalyticsType.Error, $"ReadGeoFenceGantryCrossingHistoryState: {ex.Message}", null);
            }
        }

        /// <summary>
        /// Saves the whole dictionary. A storage failure is reported, and the in-memory history
        /// stays as it is.
        /// </summary>
        protected virtual void WriteGeoFenceGantryCrossingHistoryState()
        {
            try
            {
                AppState.Storage.SaveGeoFenceGantryCrossingHistory(_TriggeredGeoFenceTollGantries);
            }
            catch (Exception ex)
            {
                ReportAnalyticsEvent(AppAnalyticsType.Error, $"WriteGeoFenceGantryCrossingHistoryState: {ex.Message}", null);
            }
        }

        /// <summary>
        /// Counterpart of ResetGeoFenceGantryCrossingHistory for event-based gantries. It touches
        /// only event-based gantries and does not save.
        /// </summary>
        protected void ResetEventGantryCrossingHistory()
        {
            if (_TriggeredEventTollGantries.IsEmpty)
            {
                return;
            }

            foreach (ushort id in _TriggeredEventTollGantries.Keys)
            {
                TollGantries.FirstOrDefault(tg => tg.IsEventBased && tg.ID == id)?.ClearCrossingHistory();
            }

            _TriggeredEventTollGantries.Clear();
        }

        /// <summary>
        /// Marks the remembered event gantries crossed again without changing their stored times.
        /// </summary>
        private void RestoreEventGantryCrossingHistory()
        {
            if (_TriggeredEventTollGantries.IsEmpty)
            {
                return;
            }

            foreach (ushort id in _TriggeredEventTollGantries.Keys)
            {
                var tollGantry = TollGantries.FirstOrDefault(tg => tg.IsEventBased && tg.ID == id);
                if (tollGantry != null)
                {
                    tollGantry.Entrance.Crossed = true;
                    tollGantry.Exit.Crossed = true;
                    tollGantry.Crossed = true;
                }
            }
        }

        /// <summary>
        /// Used after Parse: loads the saved event history, then marks those gantries crossed.
        /// </summary>
        private void RecoverEventGantryCrossingHistory()
        {
            ReadEventGantryCrossingHistoryState();

            if (_TriggeredEventTollGantries.IsEmpty)
            {
                return;
            }

            RestoreEventGantryCrossingHistory();
        }

        /// <summary>
        /// Same clearing and copying rules as the geofence read, applied to the event history.
        /// </summary>
        protected virtual void ReadEventGantryCrossingHistoryState()
        {
            try
            {
                _TriggeredEventTollGantries.Clear();

                var triggeredEventTollGantries = AppState.Storage.RetrieveEventGantryCrossingHistory();
                if (triggeredEventTollGantries == null || triggeredEventTollGantries.IsEmpty)
                {
                    return;
                }

                foreach (var item in triggeredEventTollGantries)
                {
                    _TriggeredEventTollGantries.AddOrUpdate(item.Key, item.Value, (k, v) => item.Value);
                }
            }
            catch (Exception ex)
            {
                ReportAnalyticsEvent(AppAnalyticsType.Error, $"ReadEventGantryCrossingHistoryState: {ex.Message}", null);
            }
        }

        /// <summary>
        /// Saves the whole event history. A failure is reported, not thrown.
        /// </summary>
        protected virtual void WriteEventGantryCrossingHistoryState()
        {
            try
            {
                AppState.Storage.SaveEventGantryCrossingHistory(_TriggeredEventTollGantries);
            }
            catch (Exception ex)
            {
                ReportAnalyticsEvent(AppAnalyticsType.Error, $"WriteEventGantryCrossingHistoryState: {ex.Message}", null);
            }
        }

        /// <summary>
        /// Among the schedules active from firstTriggerTime to currentTriggerTime, with the
        /// time-guard flag applied, picks the one with the highest Order that has a price row for
        /// objectID. Trigger IDs and road IDs are looked up against the same ObjectID field of the
        /// price table. With equal Orders, whichever came first from the bag is kept. Returns false
        /// and a null price when no schedule qualifies.
        /// </summary>
        private bool FindBestSchedule(DateTime firstTriggerTime, DateTime currentTriggerTime, ushort objectID, bool timeGuard, [NotNullWhen(true)] out ITollSchedulePrice? tollSchedulePrice)
        {
            ITollSchedule? tollSchedule = null;
            ITollSchedulePrice? tmpTollSchedulePrice = null;

            foreach (var schedule in TollSchedules.Where(x => x.IsTimeWithinTollSchedule(firstTriggerTime, currentTriggerTime, timeGuard)))
            {
                var schedulePrice = TollSchedulePrices.FirstOrDefault(x => x.ObjectID == objectID && x.ScheduleID == schedule.ID);
                if (schedulePrice != null)
                {
                    if (tollSchedule == null || schedule.Order > tollSchedule.Order)
                    {
                        tollSchedule = schedule;
                        tmpTollSchedulePrice = schedulePrice;
                    }
                }
            }

            tollSchedulePrice = tmpTollSchedulePrice;
            return tollSchedule != null && tmpTollSchedulePrice != null;
        }

        /// <summary>
        /// Computes one trigger's price and caps it against each road up the parent chain. It then
        /// adds the price to those roads and, unless the trigger is a levy, to TotalPriceCents. For
        /// event-based gantries it also logs the charge and drops the crossings it used.
        /// </summary>
        public ushort UpdateTollPrice(ITollRoad road, ITollGantry gantry, ITollTrigger trigger, DateTime triggerTime, int meterFarePriceCents)
        {
            // Update the toll price

            // Get the default price.
            int numPriceCentsDefaultPricePercentage = (int)((long)trigger.DefaultPricePercentage * meterFarePriceCents / 100000 /* 1000 * 100 */);
            // Percentages are in thousandths of a percent of the meter fare. For example, 5000
            // (5%) of a 2000-cent fare adds 5000 × 2000 / 100000 = 100 cents, so a 300-cent
            // default becomes 400.
            ushort priceCents = (ushort)(trigger.DefaultPriceCents + numPriceCentsDefaultPricePercentage);

            // Is this the first record?
            if (_IsFirstTollTriggered == false)
            {
                // Set once per trip; ResetTimeInfo clears it.
                _FirstTollTriggerTime = triggerTime;
            }

            // Determine the start toll time.
            DateTime startDateTime;
            // An event-based charge is timed from the crossing of its pre-trigger gantry, if that
            // crossing is still remembered. Otherwise it is timed from the first priced trigger of
            // the trip.
            if (gantry.IsEventBased && _TriggeredEventTollGantries.TryGetValue(trigger.PreTriggerGantryID, out DateTime preTriggerEventGantryCrossedTime))
            {
                startDateTime = preTriggerEventGantryCrossedTime;
            }
            else
            {
                startDateTime = _FirstTollTriggerTime;
            }

            // Does any of the tolls have a price that is based on the trip elapsed time?
            if (FindBestSchedule(startDateTime, triggerTime, trigger.ID, gantry.IsTimeGuard, out var tollSchedulePrice))
            {
                numPriceCentsDefaultPricePercentage = (int)((long)tollSchedulePrice.PricePercentage * meterFarePriceCents / 100000 /* 1000 * 100 */);
                priceCents = (ushort)(tollSchedulePrice.PriceCents + numPriceCentsDefaultPricePercentage);
            }

            // Check all the toll roads to see if any of them have a cap.
            // Check all toll roads to see if any of them have a sub price to which the cap is applied,
            // process from the inner most road to outer most road
            ITollRoad? tmpTollRoad = road;
            // Walks from the road up to its top parent. At each level the cap is the road's
            // default trip cap, or its scheduled price if one applies; 0 means no cap. Example:
            // with a cap of 1000, 800 already charged and a price of 400, the 1200 total exceeds
            // 1000, so the price drops to 200. With 1000 already charged it drops to 0. The price
            // only shrinks, so the smallest remaining headroom on the chain wins.
            do
            {
                ushort roadCapCents = tmpTollRoad.DefaultTripCapCents;
                if (FindBestSchedule(startDateTime, triggerTime, tmpTollRoad.ID, gantry.IsTimeGuard, out tollSchedulePrice))
                {
                    roadCapCents = tollSchedulePrice.PriceCents;
                }

                // If RunningPriceCents already reaches the cap, no further price is added.
                if (roadCapCents != 0 && roadCapCents < (tmpTollRoad.RunningPriceCents + priceCents))
                {
                    priceCents = tmpTollRoad.RunningPriceCents >= roadCapCents ? (ushort)0 : (ushort)(roadCapCents - tmpTollRoad.RunningPriceCents);
                }

                tmpTollRoad = TollRoads.Values.FirstOrDefault(x => x.ID == tmpTollRoad.ParentTollRoadID);
            }
            while (tmpTollRoad != null);

            // Apply price after capping
            // Update the running total
            // Keep track of the total running toll cost
            tmpTollRoad = road;
            // The capped price is added to every road on the chain, levy or not.
            do
            {
                tmpTollRoad.RunningPriceCents += priceCents;
                tmpTollRoad = TollRoads.Values.FirstOrDefault(x => x.ID == tmpTollRoad.ParentTollRoadID);
            } while (tmpTollRoad != null);

            // Keep track of the total running toll cost
            if (!trigger.IsLevy)
            {
                // Levy amounts stay out of the trip total but still count toward the road caps.
                TotalPriceCents += priceCents;
            }

            // we have got the price, so we can reset the event gantry we used from history
            if (gantry.IsEventBased)
            {
                // Logs the event-based charge with the pre-trigger gantry and the time since the
                // start. That time is measured to now, not to triggerTime.
                if (trigger.PreTriggerGantryID != 0)
                {
                    // Log trigger event
                    ITollGantry? preTriggerEventGantry = null;
                    TimeSpan timeSpan = TimeSpan.Zero;

                    if (trigger.PreTriggerGantryID > 0)
                    {
                        var tmpTriggeredEventTollGantry = _TriggeredEventTollGantries.FirstOrDefault(tg => tg.Key == trigger.PreTriggerGantryID);
                        // FirstOrDefault on a dictionary yields a default pair with key 0 when
                        // nothing matches, hence the Key > 0 test.
                        preTriggerEventGantry = tmpTriggeredEventTollGantry.Key > 0 ? TollGantries.FirstOrDefault(tg => tg.ID == tmpTriggeredEventTollGantry.Key) : null;
                        timeSpan = DateTime.Now.Subtract(startDateTime);
                    }

                    ReportAnalyticsEvent(AppAnalyticsEvent.TollEvent, gantry, preTriggerEventGantry, timeSpan);
                }

                // Both gantries of the pair are forgotten, so the same crossings cannot price a
                // second charge. The new state is then saved.
                _TriggeredEventTollGantries.TryRemove(trigger.PreTriggerGantryID, out _);
                _TriggeredEventTollGantries.TryRemove(trigger.TriggerGantryID, out _);

                WriteEventGantryCrossingHistoryState();
            }
            return priceCents;
        }

        #endregion

        #region Create Packet

        /// <summary>
        /// Record readers are virtual so a subclass can supply other implementations. Each must
        /// consume exactly its own record's bytes from byteIndex, or every later record is misread.
        /// </summary>
        protected virtual ITollRoad CreateTollRoad(byte[] data, ref int byteIndex)
        {
            return new TollRoad(data, ref byteIndex);
        }

        protected virtual ITollGantry CreateTollGantry(byte[] data, ref int byteIndex)
        {
            return new TollGantry(data, ref byteIndex);
        }

        protected virtual ITollTrigger CreateTollTrigger(byte[] data, ref int byteIndex)
        {
            return new TollTrigger(data, ref byteIndex);
        }

        protected virtual ITollSchedule CreateTollSchedule(byte[] data, ref int byteIndex)
        {
            return new TollSchedule(data, ref byteIndex);
        }

        protected virtual ITollSchedulePrice CreateTollSchedulePrice(byte[] data, ref int byteIndex)
        {
            return new TollSchedulePrice(data, ref byteIndex);
        }

        #endregion

        #region Create Job Object

        /// <summary>
        /// Builds the event handed back to callers; it does not change any totals.
        /// </summary>
        protected virtual ITollEvent CreateTollEvent(ITollRoad road, ITollGantry gantry, ITollTrigger trigger, DateTime currentTime, ushort priceCents, ushort totalPriceCents, ITollRoad rootTollRoad)
        {
            return new TollEvent()
            {
                TollRoad = road,
                TollGantry = gantry,
                TollTrigger = trigger,
                TimeStamp = currentTime,
                ExtraPriceCents = priceCents,
                TotalPriceCents = totalPriceCents,
                RootTollRoad = rootTollRoad,
            };
        }

        /// <summary>
        /// Wrapped so that speech output can be replaced.
        /// </summary>
        protected virtual void SpeakText(string message)
        {
            AppState.Devices.SpeakText(message);
        }

        /// <summary>
        /// Static, so at most one announcement runs at a time across all instances.
        /// </summary>
        private static readonly SemaphoreSlim _gpsSignalLostAnnouncementLock = new(1, 1);

        /// <summary>
        /// WaitAsync(0) returns false at once when another announcement holds the lock, so
        /// overlapping calls are dropped rather than queued. After the configured delay, it speaks
        /// only if the meter is on and GPS is still invalid. With no delay configured, it speaks at
        /// once whenever the meter is on. The minimum volume is set before speaking.
        /// </summary>
        protected virtual async Task CreateGpsSignalLostAnnouncementAsync()
        {
            if (!await _gpsSignalLostAnnouncementLock.WaitAsync(0))
            {
                return;
            }
            try
            {
                // repeat a simple check of active job status 
                int announcementDelayInSeconds = AppState.CityFleetSettings.GpsSignalLostAnnouncementDelayInSeconds;
                if (announcementDelayInSeconds > 0)
                {
                    // compare returned timetick delay value and use this value for waiting
                    await Task.Delay(announcementDelayInSeconds * 1000);
                }

                if (AppState.Jobs.IsMeterOn)
                {
                    // check if the gps is not rturned valid value
                    if (!AppState.Location.IsGpsValid || announcementDelayInSeconds == 0)
                    {
                        AppState.Devices.SetMinimumVolume(AppState.CityFleetSettings.MinimumInitialVolume_percentage);
                        SpeakText(AppState.Language.Softmeter_Tunnel_Entry_Message);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportAnalyticsEvent(AppAnalyticsType.Error, $"CreateGpsSignalLostAnnouncementAsync: {ex.Message}", null);
            }
            finally
            {
                _gpsSignalLostAnnouncementLock.Release();
            }
        }

        /// <summary>
        /// Log lines go through this virtual wrapper so a subclass can capture them.
        /// </summary>
        protected virtual void ReportLogEvent(string eventName, string message, LogPriority logPriority)
        {
            Logger.LogInformation(eventName, message, logPriority);
        }

        /// <summary>
        /// Tags every message with the TollPriceFile analytics name, whatever the caller.
        /// </summary>
        protected virtual void ReportAnalyticsEvent(AppAnalyticsType eventType, string message, Dictionary<string, object> data = null)
        {
            AppState.AppAnalytics.Report(eventType, AppAnalyticsEvent.TollPriceFile.ToString(), message, data);
        }

        /// <summary>
        /// Passes typed analytics events and their data straight through.
        /// </summary>
        protected virtual void ReportAnalyticsEvent(AppAnalyticsEvent eventName, params object[] data)
        {
            AppState.AppAnalytics.Report(eventName, data);
        }

        #endregion

    }
}
