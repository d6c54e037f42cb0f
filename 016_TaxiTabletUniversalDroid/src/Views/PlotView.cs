using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

using Android.Content;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Replaces the content frame without a back stack entry; the map and plot behaviour live in
    /// the layout and view model. While the driver edits a destination, the view keeps the one
    /// being edited in VehicleState, which the view model's Confirm sends.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class PlotView : BaseFragmentView<PlotViewModel>
    {
        public PlotView() : base(Resource.Layout.PlotView)
        {
        }

        private SeekBar LocalDestinationSeekBar => View.FindViewById<SeekBar>(Resource.Id.seekbar);

        /// <summary>
        /// The view model's destination events are static, so they are subscribed while this view
        /// is in front and unsubscribed in OnPause.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            PlotViewModel.OnEditingDriverDestinationChanged += PlotViewModel_OnEditingDriverDestinationChanged;
            PlotViewModel.OnDriverDestinationAreaNumberEntered += PlotViewModel_OnDriverDestinationAreaNumberEntered;
            PlotViewModel.OnEditingLocalDestinationChanged += PlotViewModel_OnEditingLocalDestinationChanged;
            LocalDestinationSeekBar.ProgressChanged += LocalDestinationSeekBar_ProgressChanged;
        }

        public override void OnPause()
        {
            PlotViewModel.OnEditingDriverDestinationChanged -= PlotViewModel_OnEditingDriverDestinationChanged;
            PlotViewModel.OnDriverDestinationAreaNumberEntered -= PlotViewModel_OnDriverDestinationAreaNumberEntered;
            PlotViewModel.OnEditingLocalDestinationChanged -= PlotViewModel_OnEditingLocalDestinationChanged;
            LocalDestinationSeekBar.ProgressChanged -= LocalDestinationSeekBar_ProgressChanged;
            base.OnPause();
        }

        /// <summary>
        /// A new edit starts with no destination; the edited one stays when editing ends, as
        /// Confirm ends the edit before it sends.
        /// </summary>
        private void PlotViewModel_OnEditingDriverDestinationChanged(object sender, bool isEditing)
        {
            if (isEditing)
                AppState.Vehicle.DriverDestinationRecordEditing = null;
        }

        /// <summary>
        /// The destination is the area's centre; the record builds its outline from the car's fix.
        /// </summary>
        private void PlotViewModel_OnDriverDestinationAreaNumberEntered(object sender, short areaNumber)
        {
            if (AppState.ConfigModules.AreaManager.TryGetAreaVector(areaNumber, out var areaVector))
                AppState.Vehicle.DriverDestinationRecordEditing = new DriverDestinationRecord((ushort)areaNumber, areaVector.Centre, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        }

        /// <summary>
        /// A new edit sets the seek bar to the fleet's range at its default distance; the distance
        /// edited is the seek bar's.
        /// </summary>
        private void PlotViewModel_OnEditingLocalDestinationChanged(object sender, bool isEditing)
        {
            if (isEditing)
            {
                var settings = AppState.ConfigModules.VehicleSettings.DriverDestinationSettings;
                (LocalDestinationSeekBar.Min, LocalDestinationSeekBar.Max) = (settings.LocalDriverDestinationMinimumDistance_m, settings.LocalDriverDestinationMaximumDistance_m);
                LocalDestinationSeekBar.Progress = settings.LocalDriverDestinationDefaultDistance_m;
                AppState.Vehicle.LocalDestinationDistanceEditing_m = LocalDestinationSeekBar.Progress;
            }
        }

        private void LocalDestinationSeekBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            AppState.Vehicle.LocalDestinationDistanceEditing_m = e.Progress;
        }
    }
}
