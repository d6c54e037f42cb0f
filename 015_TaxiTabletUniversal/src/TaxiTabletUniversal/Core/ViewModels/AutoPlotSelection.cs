/*
 * Wraps one auto-plot option for display in a selectable list. Its selected state, localized
 * description and display name all come from the option value and the vehicle's currently selected
 * type. Because IsSelected reads shared app state, callers invoke UpdateDisplay after the
 * selection changes so that bindings re-read every property.
 */
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.Regionalization;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class AutoPlotSelection : MvxNotifyPropertyChanged
    {
        public AutoPlotType AutoPlotType { get; private set; }

        public bool IsSelected => AutoPlotType == AppState.Vehicle.SelectedAutoPlotType;
        public bool IsNotSelected => !IsSelected;

        /// <summary>
        /// AreaBoundary and WideOfPlotRestriction each get their own text; any other enum value
        /// falls through to the text saying no automatic action occurs.
        /// </summary>
        public string Description =>
            AutoPlotType switch
            {
                AutoPlotType.AreaBoundary => AppState.Language.Automatically_change_plotted_area_when_you_ender_a_new_area,
                AutoPlotType.WideOfPlotRestriction => AppState.Language.Automatically_plot_into_new_area_when_you_exit_your_current_plots_restriction_perimeter,
                _ => AppState.Language.No_automatic_action_will_occur_when_you_exit_your_plotted_area_boundary_or_plot_restriction_perimeter,
            };

        public string Name => Language.CamelStringLookup(AutoPlotType.ToString());

        public AutoPlotSelection(AutoPlotType autoPlotType)
        {
            AutoPlotType = autoPlotType;
        }

        public void UpdateDisplay()
        {
            RaiseAllPropertiesChanged();
        }
    }
}
