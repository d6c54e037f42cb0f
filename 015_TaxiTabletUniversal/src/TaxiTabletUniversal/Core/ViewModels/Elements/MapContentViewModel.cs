/*
 * Backs a reusable map view. It starts the visible region centred on the current GPS location and
 * raises CurrentPosition again on every location change, so bound views re-read the position from
 * app state.
 */
using TaxiTabletUniversal.Shared;
using LocationData = TaxiTabletUniversal.Core.State.LocationData;

namespace TaxiTabletUniversal.Core.ViewModels.Elements
{
    /// <summary>
    /// This is the viewmodel for the small reusable component that is a Map
    /// </summary>
    public class MapContentViewModel : MvvmCross.ViewModels.MvxViewModel
    {
        /// <summary>
        /// Raises a change on every assignment, even when the value is equal.
        /// </summary>
        private MapSpan _VisibleMapRegion;
        public MapSpan VisibleMapRegion
        {
            get => _VisibleMapRegion;
            set
            {
                _VisibleMapRegion = value;
                RaisePropertyChanged(() => VisibleMapRegion);
            }
        }

        public GPSLocation CurrentPosition => AppState.Location.Current.GpsLocation;


        public MapContentViewModel() : base()
        {
            _VisibleMapRegion = new MapSpan(AppState.Location.Current.GpsLocation.LatLong, 1, 1);
            AppState.Location.LocationChanged += Location_LocationChanged;
        }

        private void Location_LocationChanged(object? sender, LocationData e)
        {
            RaisePropertyChanged(() => CurrentPosition);
        }
    }
}
