/*
 * Offers the driver a list of toll triggers that the current job could have passed but did not
 * record, and lets one be picked and charged. Prepare builds the list in three steps: it takes a
 * lat/lon box around the job's recorded waypoints, pickup and current GPS position, queries the
 * toll pricing file with the box's corners, and drops triggers the job already hit. Selection
 * keeps at most one toll chosen. Add or Skip disables the page and, for Add, applies distance
 * compensation and processes the toll; both then close the view and invoke the caller's ViewClosed
 * callback. An empty list skips the page as soon as it appears.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Carries the caller's callback, which runs after the page requests its own close, whether a
    /// toll was added, skipped or failed.
    /// </summary>
    public struct TollSelectionViewParameter
    {
        public Action ViewClosed { get; private set; }

        public TollSelectionViewParameter(Action viewClosed)
        {
            ViewClosed = viewClosed;
        }
    }

    public class TollSelectionViewModel : BasePageViewModel<TollSelectionViewParameter>
    {
        /// <summary>
        /// Log event name for the add path, separate from the page's EventName used for errors in
        /// list building and selection.
        /// </summary>
        private const string ManualAddTollEventName = "ManualAddToll";

        /// <summary>
        /// The currently selected toll, or null; SelectedTollEventHandler keeps it in step with
        /// that item's IsSelected flag.
        /// </summary>
        private ITollEvent _tollEvent;
        /// <summary>
        /// Nullable, so the finally block in AddManualSelectedToll skips the callback when Prepare
        /// never supplied a parameter.
        /// </summary>
        private TollSelectionViewParameter? _parameter;

        public TollSelectionViewModel()
        {
        }

        //quoting texts
        public string ManualAddTollTitle => AppState.Language.ManualAddTollTitle;

        public string ManualAddTollSubTitle => AppState.Language.ManualAddTollSubTitle;

        public string ManualAddTollNote => AppState.Language.ManualAddTollNote;

        public string AddTollButtonText => AppState.Language.AddToll;

        public string SkipTollButtonText => AppState.Language.Skip;

        /// <summary>
        /// Starts false. PrepareData sets it true, and any Add or Skip sets it back to false, which
        /// also forces HasAvailableManualTolls and HasSelectedToll to false.
        /// </summary>
        public bool IsEnabled { get; private set; }

        /// <summary>
        /// False in four cases: the list is null (PrepareData threw before assigning it), the list
        /// is empty, or the page has been disabled by Add or Skip.
        /// </summary>
        public bool HasAvailableManualTolls => AvailableManualTolls != null && AvailableManualTolls.Count > 0 && IsEnabled;

        public bool HasSelectedToll => HasAvailableManualTolls && _tollEvent != null;

        public ObservableCollection<ITollEvent> AvailableManualTolls { get; private set; }

        public ICommand SelectTollCommand => new MvxCommand<ITollEvent>((e) => 
        {
            SelectedTollEventHandler(e);
        });

        public ICommand SkipAddManualTollCommand => new MvxCommand(() =>
        {
            AddManualSelectedToll(true);
        });

        public ICommand AddManualTollCommand => new MvxCommand(() =>
        {
            AddManualSelectedToll(false);
        });

        public override void Prepare(TollSelectionViewParameter parameter)
        {
            _parameter = parameter;
            PrepareData();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // The soft meter is collapsed while this page shows and is restored to maximized in
            // ViewDisappearing.
            AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Collapsed;

            // Re-raised so a view that binds after Prepare picks up the current values.
            RaisePropertyChanged("HasAvailableManualTolls");
            RaisePropertyChanged("IsEnabled");
            RaisePropertyChanged("HasSelectedToll");

            /* skip manual toll selection if no available manual tolls found
             * add null toll event then close the dialog
             */
            if (!HasAvailableManualTolls)
            {
                // Skip path with discard true: no toll is charged, but the view is still closed
                // and the callback still invoked.
                AddManualSelectedToll(true);
            }
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();

            AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;
        }

        private void PrepareData()
        {
            try
            {
                // retrieve available tolls for current job
                List<ITollEvent> availableTolls = AppState.Jobs.TryGetCurrentJob(out JobData job) ? GetAvailableManualTolls(job) : new List<ITollEvent>();

                // fetch into collection
                AvailableManualTolls = new ObservableCollection<ITollEvent>(availableTolls);
                RaisePropertyChanged("HasAvailableManualTolls");

                IsEnabled = true;
                RaisePropertyChanged("IsEnabled");

                // The page starts with no selection; HasSelectedToll stays false until the driver
                // taps a toll.
                _tollEvent = null;
                RaisePropertyChanged("HasSelectedToll");

            }
            catch (Exception e)
            {
                // On failure the properties keep whatever state was reached. If the list was never
                // assigned, HasAvailableManualTolls is false and the page skips itself.
                Logger.LogException(EventName, "Prepare manual toll selection encounter error " + e.Message, e);
            }
        }

        private List<ITollEvent> GetAvailableManualTolls(JobData job)
        {
            // Builds the search box. It appends the pickup point (or its fallback) to the given
            // locations, adds the current position when GPS is valid, then takes the min and max
            // latitude and longitude. The pickup point is always added, so locations is never
            // empty and Min/Max cannot throw on an empty sequence. Example: points (-33.9,151.1)
            // and (-33.8,151.2) give corners (-33.9,151.1), (-33.9,151.2), (-33.8,151.1) and
            // (-33.8,151.2).
            PointI[] GetBoundary(JobData job, List<GpsItem> locations)
            {
                /* add pickup location */
                var dropoffLatLon = LatLonOrCurrentVehiclePosition(job.PickupLocations.LastOrDefault(x => x.IsPickup));
                locations.Add(new GpsItem() { Latitude = dropoffLatLon.Lat, Longitude = dropoffLatLon.Lon });

                /* add current vehicle location */
                if (AppState.Location.IsGpsValid)
                {
                    var current = AppState.Location.Current.GpsLocation.LatLong;
                    locations.Add(new GpsItem(){ Latitude = current.Lat, Longitude = current.Lon });
                }

                /* locate boundary */
                var minLat = locations.Min(l => l.Latitude);
                var maxLat = locations.Max(l => l.Latitude);
                var minLon = locations.Min(l => l.Longitude);
                var maxLon = locations.Max(l => l.Longitude);

                // Converts a lat/lon into the local MIF frame using the app's shared reference
                // point and multipliers, so all four corners share the same reference.
                MIF CovertToLocalMif(LatLon latLong)
                {
                    return new MIF(latLong,
                        AppState.Location.RefLatLon,
                        AppState.Location.MultLatLon,
                        0, 0);
                }

                // return 4 corners of the boundary and convert into pointI(Local PlatShort points)
                return new List<MIF>()
                {
                    CovertToLocalMif(new LatLon(minLat, minLon)),
                    CovertToLocalMif(new LatLon(minLat, maxLon)),
                    CovertToLocalMif(new LatLon(maxLat, minLon)),
                    CovertToLocalMif(new LatLon(maxLat, maxLon))
                }.Select(p => p.ToPointI()).ToArray();
            }

            try
            {
                if (job == null)
                    return new List<ITollEvent>();

                /* get locations from VLR */
                var report = AppState.Storage.RetrieveVehicleLocationReport(job.TripId.ToString());

                /* try get task boundary from VLR */
                var boundary = GetBoundary(job, report?.WayPoints ?? new List<GpsItem>());

                /* retrieve list of available manual tolls */
                var list = AppState.ConfigModules.TollPricingFile.GetAvailableManualTolls(boundary);

                /* remove toll triggers already hit */
                job.TollEvents.ForEach(tollEvent => {
                    var availableTollEvent = list.Find(t => t.TollTrigger.ID == tollEvent.TollTrigger.ID);
                    if (availableTollEvent != null)
                        list.Remove(availableTollEvent);
                });

                return list;
            }
            catch (Exception e)
            {
                // Any failure here yields an empty list instead of propagating, which in turn
                // makes the page skip itself.
                Logger.LogException(EventName, "Get available manual tolls encounter error " + e.Message, e);
            }

            return new List<ITollEvent>();
        }

        /// <summary>
        /// With discard true, the method only disables the page and closes it. With discard false,
        /// it also validates the selection and the current job, applies distance compensation and
        /// processes the toll. The early returns exit through finally, so the view is closed and
        /// the callback invoked even when nothing was charged.
        /// </summary>
        private void AddManualSelectedToll(bool discard = true)
        {
            try
            {
                // Disabled first, so HasAvailableManualTolls and HasSelectedToll report false for
                // the rest of this page's life.
                IsEnabled = false;
                RaisePropertyChanged("IsEnabled");

                if (!discard)
                {
                    if (_tollEvent == null || _tollEvent.TollTrigger == null)
                    {
                        Logger.LogWarning(ManualAddTollEventName, "Invalid manual selected toll");
                        return;
                    }

                    if (!AppState.Jobs.TryGetCurrentJob(out JobData job))
                    {
                        Logger.LogWarning(ManualAddTollEventName, "Failed to retrieve current job");
                        return;
                    }

                    // Compensation applies only when the trigger defines a positive distance and
                    // the job's MeterStartMethod is 0; otherwise only the toll itself is
                    // processed.
                    if (_tollEvent.TollTrigger.DistanceCompensationMeters > 0 && job.MeterStartMethod == 0)
                    {
                        // add distance compensation to softmeter
                        ushort distanceToAdd = _tollEvent.TollTrigger.DistanceCompensationMeters;
                        // The same ushort meter count goes both to the local soft meter and,
                        // through the queued JobInfoUpdate, to the server process.
                        AppState.SoftMeter.AddDistanceCompensation(distanceToAdd);

                        // send distance compensation to server process
                        JobInfoUpdate jobInfoUpdate = PacketFactory.Instance.PreparePacket<JobInfoUpdate>(new JobInfoUpdate(AppState.ConfigModules.CompressionCodes));
                        jobInfoUpdate.DistanceCompensation = distanceToAdd;
                        // Queued on the job's inbound updates rather than sent here; the packet is
                        // prepared through the factory with the current compression codes.
                        job.InboundJobInfoUpdates.Enqueue(jobInfoUpdate);
                    }

                    AppState.Devices.SetMinimumVolume(AppState.CityFleetSettings.MinimumInitialVolume_percentage);
                    AppState.Jobs.ProcessTollEvent(job, _tollEvent as TollEvent, manual: true);
                }
            }
            catch (Exception e)
            {
                // Each field falls back to 0 or an empty string, so a null selection or trigger
                // still produces a complete log entry.
                Logger.LogException(ManualAddTollEventName, "Add manual selected toll " + _tollEvent?.TollGantryName + " encounter error " + e.Message, e, new Dictionary<string, object>
                {
                    {"Data", new Dictionary<string, object>
                    {
                        {"TriggerId", _tollEvent?.TollTrigger?.ID ?? 0 },
                        {"PreTriggerId", _tollEvent?.TollTrigger?.PreTriggerGantryID ?? 0 },
                        {"PostTriggerId", _tollEvent?.TollTrigger?.TriggerGantryID ?? 0 },
                        {"TollName", _tollEvent?.TollGantryName ?? String.Empty },
                        {"DistanceCompensationMeters", _tollEvent?.TollTrigger?.DistanceCompensationMeters ?? 0 },
                        {"DefaultPriceCents", _tollEvent?.TollTrigger?.DefaultPriceCents ?? 0 }
                    }}
                });
            }
            finally
            {
                // Runs on every path, including early returns and exceptions. The close call is
                // not awaited, so the callback runs right after the close is requested rather than
                // after it completes.
                AppState.PageNav.CloseCurrentViewAsync(this.GetType());
                _parameter?.ViewClosed?.Invoke();
            }
        }

        /// <summary>
        /// Keeps at most one toll selected. Tapping the selected toll, or any toll when none is
        /// selected, flips its flag; tapping another toll clears the old one and selects the new.
        /// Example: tap A and A is selected; tap B and A is cleared while B is selected; tap B
        /// again and nothing is selected. Always returns true, and HasSelectedToll is raised on
        /// every path.
        /// </summary>
        private bool SelectedTollEventHandler(ITollEvent e)
        {
            try
            {
                if (!HasAvailableManualTolls || e == null)
                    return true;

                /* toggle selection */
                if (_tollEvent == null || e.TollTrigger.ID == _tollEvent.TollTrigger.ID)
                {
                    /* as same toll event selected or toll event is null, toggle selection  */
                    e.IsSelected = !e.IsSelected;
                }            
                else if(e.TollTrigger.ID != _tollEvent.TollTrigger.ID)
                {
                    /* different toll event selected, unselech prev and selech curr */
                    _tollEvent.IsSelected = false;
                    e.IsSelected = true;
                }

                // Deriving the field from the flag keeps it null whenever the tapped toll ends up
                // unselected.
                _tollEvent = e.IsSelected ? e : null;
            }
            catch (Exception exception)
            {
                Logger.LogException(EventName, "Handled manual selected toll encounter error " + exception.Message, exception);
            }
            finally
            {
                RaisePropertyChanged("HasSelectedToll");
            }

            return true;
        }

        internal static LatLon LatLonOrCurrentVehiclePosition(JobLocation location)
        {
            // Falls back to the vehicle's current GPS position only when location is null; an
            // invalid result from either source becomes (0, 0).
            var latLon = location?.GetLatLon() ?? AppState.Location.Current.GpsLocation.LatLong;
            if (!latLon.IsValid)
                return new LatLon(0, 0);

            return latLon;
        }
    }
}
