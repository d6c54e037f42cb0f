using System;
using System.Collections.ObjectModel;
using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// One node of the vehicle-initiated message tree: a category holding child messages, or a
    /// message the driver sends by NodeID, collecting the input its ResponseType asks for (a rank
    /// within Proximity_m, an area, a number or a selection).
    /// </summary>
    public class VIMNode : MvxNotifyPropertyChanged
    {
        private bool _IsSelected;

        public int NodeID { get; set; }
        public string MessageText { get; set; } = "";
        public bool IsCategory { get; set; }
        public VIMDataType ResponseType { get; set; }
        public int Proximity_m { get; set; }
        public ReadOnlyCollection<VIMNode> ChildNodes { get; set; } = new(Array.Empty<VIMNode>());

        /// <summary>
        /// Raises change notification so a bound list shows the highlight.
        /// </summary>
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
    }
}
